/*
 * Runs the main button against a temporary app.jam and app.jar and checks both the shown message
 * and the files left behind. The success case expects the jar to keep its entries but change size,
 * with the AppSize line rewritten to the new byte length. Every rejected or failed run must leave
 * both files byte for byte as they were.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PreverifyAndJam.Tests
{
    // 実行: jarの解凍、preverify、jar化、jamのAppSize書き換え (cmd.exeとpreverify.exeはstubs/の代役)
    public class RunTests
    {
        /// <summary>
        /// Static initializers run in textual order, so the stubs folder is found and put on PATH
        /// before Preverify is built from it.
        /// </summary>
        private static readonly string Stubs = FindStubs();
        private static readonly string Preverify = Path.Combine(Stubs, "preverify.exe");
        private const string ClassPath = "/doja/classes.zip:/doja/doja_classes.zip";
        /// <summary>
        /// AppSize starts at 1 so the rewritten value can be told apart from it.
        /// </summary>
        private static readonly string[] JamLines = { "AppName = Test", "AppSize = 1", "AppClass = Main" };

        private readonly string dir = Driver.NewDir();
        private readonly string jam, jar;

        public RunTests()
        {
            jam = Path.Combine(dir, "app.jam");
            jar = Path.Combine(dir, "app.jar");
            File.WriteAllLines(jam, JamLines);
            using (ZipArchive zip = ZipFile.Open(jar, ZipArchiveMode.Create))
            {
                Write(zip, "Main.class", "\xCA\xFE\xBA\xBE class bytes");
                Write(zip, "res/data.txt", "resource");
            }
        }

        // stubs/を探し、cmd.exeが見つかるようにこのプロセスのPATHの先頭に置く
        private static string FindStubs()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs parent folders from the test output folder until one holds stubs.
            while (!Directory.Exists(Path.Combine(d, "stubs")))
                d = Path.GetDirectoryName(d.TrimEnd(Path.DirectorySeparatorChar));
            string stubs = Path.Combine(d, "stubs");
            // Prepending makes programs started by name resolve in stubs before any system copy.
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            return stubs;
        }

        private static void Write(ZipArchive zip, string name, string text)
        {
            using (StreamWriter w = new StreamWriter(zip.CreateEntry(name).Open()))
                w.Write(text);
        }

        private static string[] Entries(string file)
        {
            using (ZipArchive zip = ZipFile.OpenRead(file))
                return zip.Entries.Select(e => e.FullName).Where(n => !n.EndsWith("/")).OrderBy(n => n).ToArray();
        }

        private string Run(Driver d, string appli)
        {
            d.Get<TextBox>("textBoxAppli").Text = appli;
            d.Messages.Clear();
            d.Click("button1_Click");
            // Exactly one message box must appear per run; its caption and text are returned.
            return Assert.Single(d.Messages);
        }

        [Fact]
        public void RunReplacesJarAndAppSize()
        {
            long oldSize = new FileInfo(jar).Length;
            using (Driver d = new Driver(jam, 0, Preverify, ClassPath))
            {
                string message = Run(d, jam);
                long newSize = new FileInfo(jar).Length;
                // Example: if the jar was 300 bytes and became 280, the message ends with 300bytes
                // → 280bytes and the jam then reads AppSize = 280.
                Assert.NotEqual(oldSize, newSize);
                Assert.Equal("終了|preverify + jamファイルのサイズ欄修正が終了しました\n"
                    + oldSize + "bytes → " + newSize + "bytes", message);
            }
            Assert.Equal(new[] { "Main.class", "res/data.txt" }, Entries(jar));
            Assert.Equal(new[] { "AppName = Test", "AppSize = " + new FileInfo(jar).Length, "AppClass = Main" },
                File.ReadAllLines(jam));
        }

        [Fact]
        public void ChecksBeforeWorkLeaveFilesUntouched()
        {
            byte[] jarBytes = File.ReadAllBytes(jar);
            string lone = Path.Combine(Driver.NewDir(), "lone.jam");
            File.WriteAllLines(lone, JamLines);
            string gone = Path.Combine(dir, "gone", "preverify.exe");

            using (Driver d = new Driver("", 0, Preverify, ClassPath))
            {
                // Application checks report with an empty caption: nothing chosen, a missing file,
                // a non-jam file, and a jam with no jar beside it.
                Assert.Equal("|アプリ未選択", Run(d, ""));
                Assert.Equal("|" + jam + "x" + "がありません", Run(d, jam + "x"));
                Assert.Equal("|" + jar + "はjamファイルではありません", Run(d, jar));
                Assert.Equal("|jamファイルと同じディレクトリにjarファイルがありません", Run(d, lone));
            }
            // Setting checks carry the abort caption: no selection, a preverify path that does not
            // exist, and an empty classpath.
            using (Driver d = new Driver("", -1))
                Assert.Equal("中止|preverifyがありません.preverifyを追加後,選択してください.", Run(d, jam));
            using (Driver d = new Driver("", 0, gone, ClassPath))
                Assert.Equal("中止|" + gone + "がありません", Run(d, jam));
            using (Driver d = new Driver("", 0, Preverify, ""))
                Assert.Equal("中止|classpathが設定されていません", Run(d, jam));

            // None of the checks may have touched the jam or the jar.
            Assert.Equal(JamLines, File.ReadAllLines(jam));
            Assert.Equal(jarBytes, File.ReadAllBytes(jar));
        }

        [Fact]
        public void FailuresAfterWorkBeganLeaveFilesUntouched()
        {
            byte[] jarBytes = File.ReadAllBytes(jar);
            // 何も書かないpreverify
            using (Driver d = new Driver("", 0, "/bin/true", ClassPath))
                Assert.StartsWith("preverifyに失敗|", Run(d, jam));

            string[] noSize = { "AppName = Test", "AppClass = Main" };
            File.WriteAllLines(jam, noSize);
            using (Driver d = new Driver("", 0, Preverify, ClassPath))
                Assert.Equal("jamファイル修正に失敗|中止", Run(d, jam));

            Assert.Equal(noSize, File.ReadAllLines(jam));
            Assert.Equal(jarBytes, File.ReadAllBytes(jar));
        }
    }
}
