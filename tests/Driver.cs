/*
 * Drives FormMain from tests by reading its private fields and invoking its private click handlers
 * through reflection, while a UI timer answers any message box or file dialog those handlers open.
 * The constructor first saves the given settings to the settings file and then wipes them from
 * memory, so a started form shows only what it loaded. Tests share the static AppliSetting.ins and
 * its file, so they run one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PreverifyAndJam.Tests
{
    // FormMainをボタン操作のとおりに動かし、開くモーダルダイアログに答える
    class Driver : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public readonly FormMain Form;
        // 表示されたメッセージボックス: "キャプション|本文"
        public readonly List<string> Messages = new List<string>();
        // ファイルダイアログへの答え (nullはキャンセル)
        public readonly Queue<string> Files = new Queue<string>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so it keeps firing inside the message loop
        /// of a modal dialog opened by a handler.
        /// </summary>
        private readonly Timer timer = new Timer();

        // 設定 (preverify, classpathの組) をconfig.xmlに保存して、フォームを起動する
        public Driver(string jam, int selected, params string[] preverifyAndClasspath)
        {
            AppliSetting.ins.FileJam = jam;
            AppliSetting.ins.SlectedPreverify = selected;
            AppliSetting.ins.FilePreverify = new List<CombData>();
            // Arguments come in pairs, preverify path then classpath; the selected index is stored
            // as given, even -1.
            for (int i = 0; i < preverifyAndClasspath.Length; i += 2)
            {
                CombData c = new CombData();
                c.preverify = preverifyAndClasspath[i];
                c.classpath = preverifyAndClasspath[i + 1];
                AppliSetting.ins.FilePreverify.Add(c);
            }
            Assert.True(AppliSetting.SaveToXmlFile());
            // 起動時の読み込みで戻ることを確かめるため、メモリ上の設定は消しておく
            AppliSetting.ins.FileJam = "";
            AppliSetting.ins.FilePreverify = new List<CombData>();

            // Started before the form exists, so dialogs shown at startup or during any later
            // Click get answered.
            timer.Interval = 50;
            timer.Tick += Answer;
            timer.Start();
            Form = new FormMain();
            Form.Show();
        }

        // 試験ごとの作業フォルダ
        public static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        public T Get<T>(string control)
        {
            return (T)typeof(FormMain).GetField(control, Private).GetValue(Form);
        }

        // ボタンのクリックと同じくハンドラを呼ぶ
        public void Click(string handler)
        {
            typeof(FormMain).GetMethod(handler, Private).Invoke(Form, new object[] { Form, EventArgs.Empty });
        }

        private void Answer(object sender, EventArgs e)
        {
            // Snapshot the open forms, since closing one changes the collection; each tick handles
            // at most one dialog.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                FieldInfo text = f.GetType().GetField("msgbox_text", Private);
                if (text != null)
                {
                    Messages.Add(f.Text + "|" + text.GetValue(f));
                    f.Close();
                    return;
                }
                List<Control> all = Descendants(f).ToList();
                // An editable drop-down combo marks a file dialog; each one needs a queued answer,
                // with null pressing Cancel and a path being typed before Open.
                ComboBox name = all.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                if (name != null)
                {
                    string file = Files.Dequeue();
                    if (file != null)
                        name.Text = file;
                    all.OfType<Button>().First(b => b.Text == (file == null ? "Cancel" : "Open")).PerformClick();
                    return;
                }
            }
        }

        private static IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in Descendants(c))
                    yield return d;
            }
        }

        public void Dispose()
        {
            // The timer goes first so no tick runs against a disposed form.
            timer.Dispose();
            Form.Dispose();
        }
    }
}
