/*
 * Provides the main window, which preverifies the classes inside a .jar and then corrects the
 * AppSize line of the matching .jam file. Settings live in AppliSetting.ins. The combo box lists
 * the registered preverify executables in list order, so a combo index is also an index into
 * FilePreverify, and SlectedPreverify follows the selection. A run checks its inputs, saves the
 * settings, and rebuilds a temp folder under the startup path. It then extracts the jar with the
 * jar command, runs the chosen preverify, repacks the output and rewrites AppSize, and only after
 * that copies both files over the originals.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

namespace PreverifyAndJam
{
    public partial class FormMain : Form
    {
        public FormMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only fills the text box; the path is stored in the settings once a run passes its
        /// checks.
        /// </summary>
        private void buttonAppli_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "実行するアプリのjamファイルを選択";
            ofd.Filter = "jamファイル|*.jam";
            ofd.InitialDirectory = @"c:\";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                textBoxAppli.Text = ofd.FileName.ToString();
            }
    

        }

        private void AddCombo()
        {
            // Rebuilds the items from the list in order, which keeps combo index i pointing at
            // FilePreverify[i]; an empty list returns before the classpath text is refreshed.
            comboBoxPreverify.Items.Clear();
            if (AppliSetting.ins.FilePreverify.Count ==0)
                return;
            for (int i = 0; i < AppliSetting.ins.FilePreverify.Count; i++)
            {
                comboBoxPreverify.Items.Add(AppliSetting.ins.FilePreverify[i].preverify);
            }
            selectText();
        }

        private void selectText()
        {
            // Guards against stale indexes: for example, SlectedPreverify 2 with only two entries
            // falls to the else branch and blanks the classpath box.
            if (AppliSetting.ins.SlectedPreverify > -1 && AppliSetting.ins.FilePreverify.Count > AppliSetting.ins.SlectedPreverify)
            {
                textBoxClassPath.Text = AppliSetting.ins.FilePreverify[AppliSetting.ins.SlectedPreverify].classpath;
            }
            else
            {
                textBoxClassPath.Text = "";
            }
        }

        private void buttonApend_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "「preverify.exe」を追加 (例)C:\\iDKDoJa3.5\\bin\\preverify.exe";
            ofd.Filter = "preverify.exe|preverify.exe";
            ofd.InitialDirectory = @"c:\";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                //既に登録されているかチェック
                if (comboBoxPreverify.Items.Contains(ofd.FileName))
                {
                    // The check above compares the chosen path with the listed paths by exact
                    // string match, so the same file spelled with different letter case is added
                    // again.
                    MessageBox.Show("既に登録されています");
                    return;
                }

                CombData f = new CombData();
                f.preverify = ofd.FileName.ToString();
                // New entries start with an empty classpath, which a run rejects until one is
                // typed and saved.
                f.classpath = "";
                AppliSetting.ins.FilePreverify.Add(f);
                AddCombo();
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (comboBoxPreverify.SelectedIndex > -1)
            {
                // Captured before removal, because the item is gone once the combo box is rebuilt.
                String li = comboBoxPreverify.SelectedItem.ToString();
                AppliSetting.ins.SlectedPreverify = comboBoxPreverify.SelectedIndex;
                if (AppliSetting.ins.FilePreverify.Count > AppliSetting.ins.SlectedPreverify)
                {
                    AppliSetting.ins.FilePreverify.RemoveAt(AppliSetting.ins.SlectedPreverify);
                }
                AddCombo();
                if (AppliSetting.ins.FilePreverify.Count > 0)
                {
                    AppliSetting.ins.SlectedPreverify = 0;
                    // Setting the index raises SelectedIndexChanged, which also updates
                    // SlectedPreverify and the classpath text. If the list is now empty,
                    // SlectedPreverify keeps the removed index, which is out of range, so
                    // selectText blanks the box.
                    comboBoxPreverify.SelectedIndex = 0;
                }
                selectText();
                // A deletion is written to disk at once; an addition is not.
                AppliSetting.SaveToXmlFile();
                MessageBox.Show("「" + li + "」を削除しました");
            }else{
                MessageBox.Show("登録されていません");
            }
                

        }

        private void button1_Click(object sender, EventArgs e)
        {
            String fileAppli, fileJar;
            // Copied before any check, so the bounds test below sees the current selection,
            // including -1 when nothing is selected.
            AppliSetting.ins.SlectedPreverify = comboBoxPreverify.SelectedIndex;
            //作業ディレクトリ
            String dir_root = Application.StartupPath.ToString() + Path.DirectorySeparatorChar + "temp";
            // All work happens under "<startup>\temp"; the original files are untouched until the
            // final copies.
            String dir_org = dir_root + Path.DirectorySeparatorChar + "org";
            String dir_clas = dir_org + Path.DirectorySeparatorChar + "class";

            if (textBoxAppli.Text == "" || textBoxAppli.Text == null)
            {
                MessageBox.Show("アプリ未選択");
                return;
            }
            if (!System.IO.File.Exists(textBoxAppli.Text))
            {
                MessageBox.Show(textBoxAppli.Text + "がありません");
                return;
            }
            if (Path.GetExtension(textBoxAppli.Text) != ".jam")
            {
                MessageBox.Show(textBoxAppli.Text + "はjamファイルではありません");
                return;
            }
            fileAppli = textBoxAppli.Text;
            // Expects the jar beside the jam with the same base name: "C:\apps\game.jam" becomes
            // "C:\apps\game.jar".
            fileJar = Path.ChangeExtension(fileAppli, "jar");
            if (!System.IO.File.Exists(fileJar))
            {
                MessageBox.Show("jamファイルと同じディレクトリにjarファイルがありません");
                return;
            }

            if (AppliSetting.ins.FilePreverify.Count == 0 || AppliSetting.ins.SlectedPreverify < 0
                || AppliSetting.ins.SlectedPreverify >= AppliSetting.ins.FilePreverify.Count)
            {
                MessageBox.Show("preverifyがありません.preverifyを追加後,選択してください."
                    , "中止", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!System.IO.File.Exists(AppliSetting.ins.FilePreverify[AppliSetting.ins.SlectedPreverify].preverify))
            {
                MessageBox.Show(AppliSetting.ins.FilePreverify[AppliSetting.ins.SlectedPreverify].preverify + "がありません"
                    , "中止", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (AppliSetting.ins.FilePreverify[AppliSetting.ins.SlectedPreverify].classpath == null
                || AppliSetting.ins.FilePreverify[AppliSetting.ins.SlectedPreverify].classpath == "")
            {
                MessageBox.Show("classpathが設定されていません"
                    , "中止", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return; 
            }

            //選択したファイルを記憶
            AppliSetting.ins.FileJam = textBoxAppli.Text;
            AppliSetting.ins.SlectedPreverify = comboBoxPreverify.SelectedIndex;
            // Saved before any file work, so the chosen jam and preverify entry are remembered
            // even if a later step stops the run.
            AppliSetting.SaveToXmlFile();

            //jarを作業ディレクトリにコピー
            String org = dir_org + Path.DirectorySeparatorChar + Path.GetFileName(fileAppli);
            // temp\org holds untouched copies of the jam and jar, and temp\org\class gets a second
            // jar copy to extract. The tool's output folder temp\org\class\output becomes
            // temp\preverify, and the repacked jar and edited jam end up directly in temp.
            String jar = dir_org + Path.DirectorySeparatorChar + Path.GetFileName(fileJar)    ;
            String po = dir_clas + Path.DirectorySeparatorChar + Path.GetFileName(fileJar);
            String preDir = dir_clas + Path.DirectorySeparatorChar + "output";
            String preDir2 = dir_root + Path.DirectorySeparatorChar + "preverify";
            String preJar = dir_root + Path.DirectorySeparatorChar + Path.GetFileName(jar);
            String preJar2 = preDir2 + Path.DirectorySeparatorChar + Path.GetFileName(jar);
            String preApp = dir_root + Path.DirectorySeparatorChar + Path.GetFileName(org);
            String com="";


            //ディレクトリ確立
            try
            {
                if (Directory.Exists(dir_root))
                {
                    // Removing the whole tree first matters: Directory.Move, File.Move and the
                    // non-overwriting File.Copy below fail if their targets exist, and a leftover
                    // output folder would pass the preverify check.
                    Directory.Delete(dir_root, true);
                }
                Directory.CreateDirectory(dir_root);
                Directory.CreateDirectory(dir_org);
                Directory.CreateDirectory(dir_clas);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "作業ディレクトの準備エラー"
                    ,MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //作業ディレクトリにコピー
            try
            {
                File.Copy(fileAppli, org, true);
                File.Copy(fileJar, jar, true);
                File.Copy(fileJar, po, true);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString() , "ファイルのコピー"
                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            //jarを解凍
            com = "/S /C \"jar -xvf \"" + Path.GetFileName(po) + "\"\"";
            // With /S, cmd strips only the outermost quote pair after /C, so the quotes around the
            // file name survive. CmdExe reports only whether the process started and ended, so
            // results are judged by the later file checks.
            if (!CmdExe("cmd.exe", dir_clas, com))
            {
                MessageBox.Show("jar -xvf", "中止", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //解凍用のjarを削除
            try
            {
                // Deleting the extraction copy leaves only the extracted contents in the folder
                // that preverify is pointed at.
                File.Delete(po);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "ファイルのコピー"
                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //preverify
            com = "/S /C \"\"" + AppliSetting.ins.FilePreverify[AppliSetting.ins.SlectedPreverify].preverify
                + "\" -classpath \"" + AppliSetting.ins.FilePreverify[AppliSetting.ins.SlectedPreverify].classpath.Replace("\"", "") + "\" .\"";
            // The executable and the classpath are each quoted, and quotes inside the stored
            // classpath are stripped so they cannot end the value early; the final "." makes
            // temp\org\class the input.
            if (!CmdExe("cmd.exe", dir_clas, com))
            {
                MessageBox.Show(com, "中止", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //pereverifyに成功したかチェック
            if (!Directory.Exists(preDir))
            {
                // The absence of the output folder is treated as a failed preverify.
                MessageBox.Show(com, "preverifyに失敗", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            //outputフォルダのpreverifyしたクラスファイルをpreverifyへ移動
            try
            {
                Directory.Move(preDir, preDir2);
            }
            catch (Exception oe)
            {
                MessageBox.Show(oe.Message.ToString());
                return;
            }
            //preverifyしたclassファイル(バイナリファイル)をjarパッケージ化
            com = "/S /C \"jar -cvMf \"" + Path.GetFileName(jar) + "\" *.*\"";
            // Runs inside temp\preverify, so archive entries are relative to it; c creates, v
            // lists, M omits the manifest and f names the archive, which lands in that same
            // folder, hence the preJar2 check.
            if (!CmdExe("cmd.exe", preDir2, com))
            {
                MessageBox.Show(com, "中止", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            //preverifyしたjarファイルを上書き
            if (!File.Exists(preJar2))
            {
                MessageBox.Show(com, "jarに失敗", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // Puts the repacked jar and a working copy of the jam side by side in temp;
                // neither call overwrites, which the freshly rebuilt temp folder allows.
                File.Move(preJar2, preJar);
                File.Copy(org, preApp);
            }
            catch (Exception oe)
            {
                MessageBox.Show("中止", oe.Message.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            //jamファイルの「AppSize」を書き換え
            long appSize = 0;
            // appSize is the repacked jar's length, which is written into the jam; jarSize is the
            // original jar's length, used only in the final message.
            long jarSize = 0;

            string[] appli = null;
            try
            {
                // ファイルのサイズを取得
                System.IO.FileInfo info = new FileInfo(preJar);
                appSize = info.Length;
                System.IO.FileInfo info2 = new FileInfo(jar);
                jarSize = info2.Length;

                appli = File.ReadAllLines(preApp, Encoding.Default);
                bool found = false;
                if (appli != null)
                {
                    for (int i = 0; i < appli.Length; i++)
                    {
                        // Each line containing "AppSize = " is replaced whole, so a 9876-byte jar
                        // turns "AppSize = 10240" into "AppSize = 9876". The spacing must match
                        // exactly; if no line matches, the run stops before any original is
                        // overwritten.
                        if (appli[i].Contains("AppSize = "))
                        {
                            appli[i] = "AppSize = " + appSize;
                            found = true;
                        }
                    }
                }
                if (!found)
                {
                    MessageBox.Show("中止", "jamファイル修正に失敗", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                File.WriteAllLines(preApp, appli, Encoding.Default);
                // These two copies are the only writes to the user's files; if the first succeeds
                // and the second throws, the jam is updated while the jar is not.
                File.Copy(preApp, fileAppli, true);
                File.Copy(preJar, fileJar, true);
                MessageBox.Show("preverify + jamファイルのサイズ欄修正が終了しました\n"
                    +jarSize +"bytes → "+appSize+"bytes", "終了", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception oe)
            {
                MessageBox.Show("中止", oe.Message.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


        }



        #region Exeファイルの実行
        /// <summary>
        /// Starts exeFile with arg in workDir and blocks the UI thread until it exits. With
        /// UseShellExecute false, WorkingDirectory becomes the child's current folder, which the
        /// relative names in each command rely on. It returns false only when starting or waiting
        /// throws.
        /// </summary>
        private bool CmdExe(String exeFile, String workDir, String arg)
        {
            bool ret = true;
            System.Diagnostics.Process p = null;
            System.Diagnostics.ProcessStartInfo psInfo
                = new System.Diagnostics.ProcessStartInfo();
            try
            {
                psInfo.FileName = exeFile;
                psInfo.Arguments = arg;
                psInfo.UseShellExecute = false;
                psInfo.WorkingDirectory = workDir;

                p = System.Diagnostics.Process.Start(psInfo);
                p.WaitForExit();
            }
            catch (Exception error)
            {
                MessageBox.Show(error.ToString());
                ret = false;
            }
            finally
            {
                try
                {
                    // When Start threw, p is null and Close throws; the empty catch absorbs that.
                    p.Close();
                    p.Dispose();
                }
                catch { }
            }
            return ret;
        }
        #endregion


        private void FormMain_Load(object sender, EventArgs e)
        {
            // 属性をすべて取得する
            try
            {
                object[] attrs = Assembly.GetExecutingAssembly().GetCustomAttributes(false);
                // 出力
                foreach (Attribute attr in attrs)
                {
                    if (attr is AssemblyTitleAttribute)
                    {
                        AssemblyTitleAttribute aTitle = (AssemblyTitleAttribute)attr;
                        System.Diagnostics.FileVersionInfo fi
                            = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                        this.Text = aTitle.Title.ToString() + " ver" + fi.FileVersion.ToString();
                    }
                }
            }
            catch { }

            // A missing or unreadable file leaves the default settings in place.
            AppliSetting.LoadFromXmlFile();

            // 最後に使用していたファイルのパスをテキストボックスにセットします
            textBoxAppli.Text = AppliSetting.ins.FileJam;
            if (AppliSetting.ins.FilePreverify.Count > 0)
            {
                // The list must be filled before the stored index is applied, because
                // SelectedIndex has to fall within the items just added.
                AddCombo();
                // 前回選択したのリストを表示します。
                comboBoxPreverify.SelectedIndex = AppliSetting.ins.SlectedPreverify;
                selectText();
            }
                
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // The entry is updated only when the selection points into the list; the settings are
            // written either way.
            if (AppliSetting.ins.FilePreverify.Count > 0 && comboBoxPreverify.SelectedIndex > -1
                && AppliSetting.ins.FilePreverify.Count > comboBoxPreverify.SelectedIndex)
            {
                AppliSetting.ins.SlectedPreverify = comboBoxPreverify.SelectedIndex;
                CombData t = AppliSetting.ins.FilePreverify[comboBoxPreverify.SelectedIndex];
                t.classpath = textBoxClassPath.Text;
                // Writing the modified value back keeps the list correct whether CombData is a
                // class or a struct.
                AppliSetting.ins.FilePreverify[comboBoxPreverify.SelectedIndex]=t;
            }
                

            if (AppliSetting.SaveToXmlFile())
            {
                MessageBox.Show("保存しました");
            }
            else
            {
                MessageBox.Show("保存できませんでした");
            }
        }

        private void comboBoxPreverify_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching entries replaces the classpath box with the stored value, so unsaved edits
            // to it are discarded.
            AppliSetting.ins.SlectedPreverify = comboBoxPreverify.SelectedIndex;
            selectText();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the address with the shell's default handler.
            System.Diagnostics.Process.Start("http://www.toolsite.example/software/");
        }
    }
}
