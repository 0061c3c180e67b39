namespace MarkSheetReader
{
    partial class FormScoring
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSelectFolder = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.listScore = new System.Windows.Forms.ListView();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSelectRecipe = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.lblFolder = new System.Windows.Forms.Label();
            this.lblRecipe = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblStepMsg = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.btnWriting = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.cmbWritting = new System.Windows.Forms.ComboBox();
            this.lblRecipe2 = new System.Windows.Forms.Label();
            this.btnSelectRecipe2 = new System.Windows.Forms.Button();
            this.cmbWritting2 = new System.Windows.Forms.ComboBox();
            this.btnWriting2 = new System.Windows.Forms.Button();
            this.listScore2 = new System.Windows.Forms.ListView();
            this.lblOmote = new System.Windows.Forms.Label();
            this.lblUra = new System.Windows.Forms.Label();
            this.lblOmote2 = new System.Windows.Forms.Label();
            this.lblUra2 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Noto Serif Cond", 72F);
            this.label1.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(285, 131);
            this.label1.TabIndex = 0;
            this.label1.Text = "読取";
            // 
            // btnSelectFolder
            // 
            this.btnSelectFolder.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnSelectFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectFolder.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.btnSelectFolder.ForeColor = System.Drawing.Color.White;
            this.btnSelectFolder.Location = new System.Drawing.Point(90, 313);
            this.btnSelectFolder.Name = "btnSelectFolder";
            this.btnSelectFolder.Size = new System.Drawing.Size(239, 81);
            this.btnSelectFolder.TabIndex = 1;
            this.btnSelectFolder.Text = "フォルダ選択";
            this.btnSelectFolder.UseVisualStyleBackColor = false;
            this.btnSelectFolder.Click += new System.EventHandler(this.btnSelectFolder_Click);
            // 
            // btnStart
            // 
            this.btnStart.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStart.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.btnStart.ForeColor = System.Drawing.Color.White;
            this.btnStart.Location = new System.Drawing.Point(90, 416);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(239, 81);
            this.btnStart.TabIndex = 1;
            this.btnStart.Text = "読取開始";
            this.btnStart.UseVisualStyleBackColor = false;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // listScore
            // 
            this.listScore.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.listScore.Location = new System.Drawing.Point(428, 79);
            this.listScore.Name = "listScore";
            this.listScore.Size = new System.Drawing.Size(949, 358);
            this.listScore.TabIndex = 2;
            this.listScore.UseCompatibleStateImageBehavior = false;
            this.listScore.View = System.Windows.Forms.View.List;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(90, 719);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(239, 81);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "結果保存";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(1357, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(42, 39);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "X";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSelectRecipe
            // 
            this.btnSelectRecipe.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnSelectRecipe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectRecipe.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.btnSelectRecipe.ForeColor = System.Drawing.Color.White;
            this.btnSelectRecipe.Location = new System.Drawing.Point(90, 192);
            this.btnSelectRecipe.Name = "btnSelectRecipe";
            this.btnSelectRecipe.Size = new System.Drawing.Size(118, 81);
            this.btnSelectRecipe.TabIndex = 1;
            this.btnSelectRecipe.Text = "設定選択";
            this.btnSelectRecipe.UseVisualStyleBackColor = false;
            this.btnSelectRecipe.Click += new System.EventHandler(this.btnSelectRecipe_Click);
            // 
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Font = new System.Drawing.Font("Noto Serif Cond", 18F);
            this.lblFolder.ForeColor = System.Drawing.Color.White;
            this.lblFolder.Location = new System.Drawing.Point(84, 814);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(39, 33);
            this.lblFolder.TabIndex = 4;
            this.lblFolder.Text = "----";
            // 
            // lblRecipe
            // 
            this.lblRecipe.AutoSize = true;
            this.lblRecipe.Font = new System.Drawing.Font("Noto Serif Cond", 12F);
            this.lblRecipe.ForeColor = System.Drawing.Color.White;
            this.lblRecipe.Location = new System.Drawing.Point(84, 276);
            this.lblRecipe.Name = "lblRecipe";
            this.lblRecipe.Size = new System.Drawing.Size(26, 22);
            this.lblRecipe.TabIndex = 4;
            this.lblRecipe.Text = "----";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblStepMsg
            // 
            this.lblStepMsg.AutoSize = true;
            this.lblStepMsg.Font = new System.Drawing.Font("Noto Serif Cond", 12F);
            this.lblStepMsg.ForeColor = System.Drawing.Color.White;
            this.lblStepMsg.Location = new System.Drawing.Point(86, 500);
            this.lblStepMsg.Name = "lblStepMsg";
            this.lblStepMsg.Size = new System.Drawing.Size(26, 22);
            this.lblStepMsg.TabIndex = 4;
            this.lblStepMsg.Text = "----";
            // 
            // btnWriting
            // 
            this.btnWriting.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnWriting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWriting.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.btnWriting.ForeColor = System.Drawing.Color.White;
            this.btnWriting.Location = new System.Drawing.Point(90, 614);
            this.btnWriting.Name = "btnWriting";
            this.btnWriting.Size = new System.Drawing.Size(118, 81);
            this.btnWriting.TabIndex = 1;
            this.btnWriting.Text = "記述問題採点";
            this.btnWriting.UseVisualStyleBackColor = false;
            this.btnWriting.Click += new System.EventHandler(this.btnWriting_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // cmbWritting
            // 
            this.cmbWritting.Font = new System.Drawing.Font("MS UI Gothic", 18F);
            this.cmbWritting.FormattingEnabled = true;
            this.cmbWritting.Location = new System.Drawing.Point(90, 580);
            this.cmbWritting.Name = "cmbWritting";
            this.cmbWritting.Size = new System.Drawing.Size(118, 32);
            this.cmbWritting.TabIndex = 6;
            // 
            // lblRecipe2
            // 
            this.lblRecipe2.AutoSize = true;
            this.lblRecipe2.Font = new System.Drawing.Font("Noto Serif Cond", 12F);
            this.lblRecipe2.ForeColor = System.Drawing.Color.White;
            this.lblRecipe2.Location = new System.Drawing.Point(215, 276);
            this.lblRecipe2.Name = "lblRecipe2";
            this.lblRecipe2.Size = new System.Drawing.Size(26, 22);
            this.lblRecipe2.TabIndex = 4;
            this.lblRecipe2.Text = "----";
            // 
            // btnSelectRecipe2
            // 
            this.btnSelectRecipe2.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnSelectRecipe2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectRecipe2.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.btnSelectRecipe2.ForeColor = System.Drawing.Color.White;
            this.btnSelectRecipe2.Location = new System.Drawing.Point(211, 192);
            this.btnSelectRecipe2.Name = "btnSelectRecipe2";
            this.btnSelectRecipe2.Size = new System.Drawing.Size(118, 81);
            this.btnSelectRecipe2.TabIndex = 1;
            this.btnSelectRecipe2.Text = "設定選択";
            this.btnSelectRecipe2.UseVisualStyleBackColor = false;
            this.btnSelectRecipe2.Click += new System.EventHandler(this.btnSelectRecipe_Click);
            // 
            // cmbWritting2
            // 
            this.cmbWritting2.Font = new System.Drawing.Font("MS UI Gothic", 18F);
            this.cmbWritting2.FormattingEnabled = true;
            this.cmbWritting2.Location = new System.Drawing.Point(211, 580);
            this.cmbWritting2.Name = "cmbWritting2";
            this.cmbWritting2.Size = new System.Drawing.Size(118, 32);
            this.cmbWritting2.TabIndex = 6;
            // 
            // btnWriting2
            // 
            this.btnWriting2.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnWriting2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWriting2.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.btnWriting2.ForeColor = System.Drawing.Color.White;
            this.btnWriting2.Location = new System.Drawing.Point(211, 614);
            this.btnWriting2.Name = "btnWriting2";
            this.btnWriting2.Size = new System.Drawing.Size(118, 81);
            this.btnWriting2.TabIndex = 1;
            this.btnWriting2.Text = "記述問題採点";
            this.btnWriting2.UseVisualStyleBackColor = false;
            this.btnWriting2.Click += new System.EventHandler(this.btnWriting_Click);
            // 
            // listScore2
            // 
            this.listScore2.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.listScore2.Location = new System.Drawing.Point(428, 442);
            this.listScore2.Name = "listScore2";
            this.listScore2.Size = new System.Drawing.Size(949, 358);
            this.listScore2.TabIndex = 2;
            this.listScore2.UseCompatibleStateImageBehavior = false;
            this.listScore2.View = System.Windows.Forms.View.List;
            // 
            // lblOmote
            // 
            this.lblOmote.AutoSize = true;
            this.lblOmote.Font = new System.Drawing.Font("Noto Serif Cond", 18F);
            this.lblOmote.ForeColor = System.Drawing.Color.White;
            this.lblOmote.Location = new System.Drawing.Point(84, 156);
            this.lblOmote.Name = "lblOmote";
            this.lblOmote.Size = new System.Drawing.Size(73, 33);
            this.lblOmote.TabIndex = 4;
            this.lblOmote.Text = "表面";
            // 
            // lblUra
            // 
            this.lblUra.AutoSize = true;
            this.lblUra.Font = new System.Drawing.Font("Noto Serif Cond", 18F);
            this.lblUra.ForeColor = System.Drawing.Color.White;
            this.lblUra.Location = new System.Drawing.Point(205, 156);
            this.lblUra.Name = "lblUra";
            this.lblUra.Size = new System.Drawing.Size(73, 33);
            this.lblUra.TabIndex = 4;
            this.lblUra.Text = "裏面";
            // 
            // lblOmote2
            // 
            this.lblOmote2.AutoSize = true;
            this.lblOmote2.Font = new System.Drawing.Font("Noto Serif Cond", 18F);
            this.lblOmote2.ForeColor = System.Drawing.Color.White;
            this.lblOmote2.Location = new System.Drawing.Point(84, 544);
            this.lblOmote2.Name = "lblOmote2";
            this.lblOmote2.Size = new System.Drawing.Size(73, 33);
            this.lblOmote2.TabIndex = 4;
            this.lblOmote2.Text = "表面";
            // 
            // lblUra2
            // 
            this.lblUra2.AutoSize = true;
            this.lblUra2.Font = new System.Drawing.Font("Noto Serif Cond", 18F);
            this.lblUra2.ForeColor = System.Drawing.Color.White;
            this.lblUra2.Location = new System.Drawing.Point(205, 544);
            this.lblUra2.Name = "lblUra2";
            this.lblUra2.Size = new System.Drawing.Size(73, 33);
            this.lblUra2.TabIndex = 4;
            this.lblUra2.Text = "裏面";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Noto Serif Cond", 18F);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(335, 580);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 33);
            this.label2.TabIndex = 4;
            this.label2.Text = "番";
            // 
            // FormScoring
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.ClientSize = new System.Drawing.Size(1411, 856);
            this.ControlBox = false;
            this.Controls.Add(this.cmbWritting2);
            this.Controls.Add(this.cmbWritting);
            this.Controls.Add(this.lblRecipe2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblUra2);
            this.Controls.Add(this.lblUra);
            this.Controls.Add(this.lblOmote2);
            this.Controls.Add(this.lblOmote);
            this.Controls.Add(this.lblRecipe);
            this.Controls.Add(this.lblStepMsg);
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.listScore2);
            this.Controls.Add(this.listScore);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnWriting2);
            this.Controls.Add(this.btnWriting);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnSelectRecipe2);
            this.Controls.Add(this.btnSelectRecipe);
            this.Controls.Add(this.btnSelectFolder);
            this.Controls.Add(this.label1);
            this.Name = "FormScoring";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.Load += new System.EventHandler(this.FormScoring_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSelectFolder;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.ListView listScore;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSelectRecipe;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Label lblFolder;
        private System.Windows.Forms.Label lblRecipe;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lblStepMsg;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button btnWriting;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ComboBox cmbWritting;
        private System.Windows.Forms.Label lblRecipe2;
        private System.Windows.Forms.Button btnSelectRecipe2;
        private System.Windows.Forms.ComboBox cmbWritting2;
        private System.Windows.Forms.Button btnWriting2;
        private System.Windows.Forms.ListView listScore2;
        private System.Windows.Forms.Label lblOmote;
        private System.Windows.Forms.Label lblUra;
        private System.Windows.Forms.Label lblOmote2;
        private System.Windows.Forms.Label lblUra2;
        private System.Windows.Forms.Label label2;
    }
}
