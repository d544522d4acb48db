namespace PreverifyAndJam
{
    partial class FormMain
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxAppli = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonAppli = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxPreverify = new System.Windows.Forms.ComboBox();
            this.buttonApend = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.textBoxClassPath = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxAppli
            // 
            this.textBoxAppli.Location = new System.Drawing.Point(14, 28);
            this.textBoxAppli.Name = "textBoxAppli";
            this.textBoxAppli.Size = new System.Drawing.Size(409, 19);
            this.textBoxAppli.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(270, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "iアプリ jamファイル指定　(同ディレクトリにjarファイル必要)";
            // 
            // buttonAppli
            // 
            this.buttonAppli.Location = new System.Drawing.Point(429, 28);
            this.buttonAppli.Name = "buttonAppli";
            this.buttonAppli.Size = new System.Drawing.Size(94, 23);
            this.buttonAppli.TabIndex = 2;
            this.buttonAppli.Text = "アプリ選択";
            this.buttonAppli.UseVisualStyleBackColor = true;
            this.buttonAppli.Click += new System.EventHandler(this.buttonAppli_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(468, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "preverify選択 （アプリのDojaバージョンのpreverfy.exe (例)「C:\\iDKDoJa3.5\\bin\\preverify.exe」）";
            // 
            // comboBoxPreverify
            // 
            this.comboBoxPreverify.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPreverify.FormattingEnabled = true;
            this.comboBoxPreverify.Location = new System.Drawing.Point(9, 37);
            this.comboBoxPreverify.Name = "comboBoxPreverify";
            this.comboBoxPreverify.Size = new System.Drawing.Size(409, 20);
            this.comboBoxPreverify.TabIndex = 4;
            this.comboBoxPreverify.SelectedIndexChanged += new System.EventHandler(this.comboBoxPreverify_SelectedIndexChanged);
            // 
            // buttonApend
            // 
            this.buttonApend.Location = new System.Drawing.Point(424, 35);
            this.buttonApend.Name = "buttonApend";
            this.buttonApend.Size = new System.Drawing.Size(44, 23);
            this.buttonApend.TabIndex = 5;
            this.buttonApend.Text = "追加";
            this.buttonApend.UseVisualStyleBackColor = true;
            this.buttonApend.Click += new System.EventHandler(this.buttonApend_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(429, 60);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(95, 44);
            this.button1.TabIndex = 6;
            this.button1.Text = "実行";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(123, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(279, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "preverify後、jamファイルのサイズ欄を修正します（上書き）";
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(474, 35);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(44, 23);
            this.buttonDelete.TabIndex = 9;
            this.buttonDelete.Text = "削除";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // textBoxClassPath
            // 
            this.textBoxClassPath.Location = new System.Drawing.Point(9, 112);
            this.textBoxClassPath.Name = "textBoxClassPath";
            this.textBoxClassPath.Size = new System.Drawing.Size(407, 19);
            this.textBoxClassPath.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 68);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(272, 12);
            this.label4.TabIndex = 12;
            this.label4.Text = "classpath指定 (preverifyと一緒に保存/ロードされます)";
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Control;
            this.textBox1.Location = new System.Drawing.Point(44, 87);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(372, 19);
            this.textBox1.TabIndex = 14;
            this.textBox1.Text = ".;C:\\iDKDoJa3.5\\lib\\classes.zip;C:\\iDKDoJa3.5\\lib\\doja_classes.zip";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 90);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 13;
            this.label5.Text = "（例）";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonSave);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.comboBoxPreverify);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.buttonApend);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.buttonDelete);
            this.groupBox1.Controls.Add(this.textBoxClassPath);
            this.groupBox1.Location = new System.Drawing.Point(3, 115);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(529, 145);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "設定";
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(426, 110);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(92, 23);
            this.buttonSave.TabIndex = 15;
            this.buttonSave.Text = "設定保存";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(121, 76);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(295, 12);
            this.label6.TabIndex = 16;
            this.label6.Text = "＊コマンドブロンプトを開いている場合、一度全て閉じてください";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(121, 92);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(212, 12);
            this.label7.TabIndex = 17;
            this.label7.Text = "＊関係するファイルは一度全て閉じてください";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(333, 269);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(191, 12);
            this.linkLabel1.TabIndex = 18;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "http://www.toolsite.example/software/";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(303, 269);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 19;
            this.label8.Text = "ＨＰ：";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(535, 293);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.buttonAppli);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxAppli);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxAppli;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonAppli;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxPreverify;
        private System.Windows.Forms.Button buttonApend;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.TextBox textBoxClassPath;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label label8;
    }
}
