/*
 * Exercises the settings side of FormMain: startup restores the saved jam path, the preverify
 * list, the selection and the selected entry's classpath. The file dialogs fill in the application
 * path or add entries, and Save and Delete write the list back to the settings file. Each test
 * starts from settings written by Driver, and each file answer is queued before the click that
 * opens a dialog.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PreverifyAndJam.Tests
{
    public class SettingTests
    {
        private static string[] Items(Driver d)
        {
            return d.Get<ComboBox>("comboBoxPreverify").Items.Cast<string>().ToArray();
        }

        [Fact]
        public void StartRestoresSavedSettings()
        {
            // Index 1 picks the second pair, so its classpath cpB must fill the classpath box.
            using (Driver d = new Driver("/x/app.jam", 1, "/a/preverify.exe", "cpA", "/b/preverify.exe", "cpB"))
            {
                Assert.StartsWith("PreverifyAndJam ver", d.Form.Text);
                Assert.Equal("/x/app.jam", d.Get<TextBox>("textBoxAppli").Text);
                Assert.Equal(new[] { "/a/preverify.exe", "/b/preverify.exe" }, Items(d));
                Assert.Equal(1, d.Get<ComboBox>("comboBoxPreverify").SelectedIndex);
                Assert.Equal("cpB", d.Get<TextBox>("textBoxClassPath").Text);
            }
        }

        [Fact]
        public void ChooseAppliOrCancel()
        {
            string jam = Path.Combine(Driver.NewDir(), "app.jam");
            File.WriteAllText(jam, "AppSize = 1\n");
            using (Driver d = new Driver("", 0))
            {
                d.Files.Enqueue(jam);
                d.Click("buttonAppli_Click");
                Assert.Equal(jam, d.Get<TextBox>("textBoxAppli").Text);

                // A null answer cancels the dialog; the previous path stays and no message is
                // shown.
                d.Files.Enqueue(null);
                d.Click("buttonAppli_Click");
                Assert.Equal(jam, d.Get<TextBox>("textBoxAppli").Text);
                Assert.Empty(d.Messages);
            }
        }

        [Fact]
        public void AppendPreverifyOnceEach()
        {
            // Both files share the name preverify.exe but sit in different folders, so duplicates
            // are judged by full path, and re-adding the first is refused.
            string first = Path.Combine(Driver.NewDir(), "preverify.exe");
            string second = Path.Combine(Driver.NewDir(), "preverify.exe");
            File.WriteAllText(first, "");
            File.WriteAllText(second, "");
            using (Driver d = new Driver("", 0))
            {
                d.Files.Enqueue(first);
                d.Click("buttonApend_Click");
                d.Files.Enqueue(second);
                d.Click("buttonApend_Click");
                Assert.Equal(new[] { first, second }, Items(d));
                Assert.Empty(d.Messages);

                d.Files.Enqueue(first);
                d.Click("buttonApend_Click");
                Assert.Equal(new[] { "|既に登録されています" }, d.Messages);
                Assert.Equal(new[] { first, second }, Items(d));
            }
        }

        [Fact]
        public void ChooseEntryAndSaveClasspath()
        {
            using (Driver d = new Driver("", 0, "/a/preverify.exe", "cpA", "/b/preverify.exe", "cpB"))
            {
                d.Get<ComboBox>("comboBoxPreverify").SelectedIndex = 1;
                Assert.Equal("cpB", d.Get<TextBox>("textBoxClassPath").Text);

                d.Get<TextBox>("textBoxClassPath").Text = "/doja/classes.zip:/doja/doja_classes.zip";
                d.Click("buttonSave_Click");
                Assert.Equal(new[] { "|保存しました" }, d.Messages);
            }
            // Reloading after the form is gone shows that only the selected entry took the new
            // classpath and that the selection index was saved too.
            Assert.True(AppliSetting.LoadFromXmlFile());
            Assert.Equal("cpA", AppliSetting.ins.FilePreverify[0].classpath);
            Assert.Equal("/doja/classes.zip:/doja/doja_classes.zip", AppliSetting.ins.FilePreverify[1].classpath);
            Assert.Equal(1, AppliSetting.ins.SlectedPreverify);
        }

        [Fact]
        public void DeleteSelectedEntryThenEmptyList()
        {
            using (Driver d = new Driver("", 1, "/a/preverify.exe", "cpA", "/b/preverify.exe", "cpB"))
            {
                // Deleting removes the selected entry, here the second, saves the shorter list,
                // and falls back to index 0 showing cpA.
                d.Click("buttonDelete_Click");
                Assert.Equal(new[] { "|「/b/preverify.exe」を削除しました" }, d.Messages);
                Assert.Equal(new[] { "/a/preverify.exe" }, Items(d));
                Assert.Equal(0, d.Get<ComboBox>("comboBoxPreverify").SelectedIndex);
                Assert.Equal("cpA", d.Get<TextBox>("textBoxClassPath").Text);
                Assert.True(AppliSetting.LoadFromXmlFile());
                Assert.Equal(new[] { "/a/preverify.exe" }, AppliSetting.ins.FilePreverify.Select(c => c.preverify));

                // Removing the last entry empties the classpath box; a further delete finds
                // nothing selected.
                d.Click("buttonDelete_Click");
                Assert.Empty(Items(d));
                Assert.Equal("", d.Get<TextBox>("textBoxClassPath").Text);
                d.Click("buttonDelete_Click");
                Assert.Equal("|登録されていません", d.Messages.Last());

                // 追加の直後は何も選択されていない
                string added = Path.Combine(Driver.NewDir(), "preverify.exe");
                File.WriteAllText(added, "");
                d.Messages.Clear();
                d.Files.Enqueue(added);
                // Delete acts only on the selection, so it refuses here and the new entry
                // survives.
                d.Click("buttonApend_Click");
                d.Click("buttonDelete_Click");
                Assert.Equal(new[] { "|登録されていません" }, d.Messages);
                Assert.Equal(new[] { added }, Items(d));
            }
        }
    }
}
