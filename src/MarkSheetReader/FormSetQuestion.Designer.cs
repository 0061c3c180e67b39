namespace MarkSheetReader
{
    partial class FormSetQuestion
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblNumber = new System.Windows.Forms.Label();
            this.numNumber = new System.Windows.Forms.NumericUpDown();
            this.lblQTitle = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblWritting = new System.Windows.Forms.Label();
            this.ckWritting = new System.Windows.Forms.CheckBox();
            this.lblRowCount = new System.Windows.Forms.Label();
            this.numRowCount = new System.Windows.Forms.NumericUpDown();
            this.lblAnswer = new System.Windows.Forms.Label();
            this.txtAnswer = new System.Windows.Forms.TextBox();
            this.lblMaru = new System.Windows.Forms.Label();
            this.numMaru = new System.Windows.Forms.NumericUpDown();
            this.lblSankaku1 = new System.Windows.Forms.Label();
            this.numSankaku1 = new System.Windows.Forms.NumericUpDown();
            this.lblSankaku2 = new System.Windows.Forms.Label();
            this.numSankaku2 = new System.Windows.Forms.NumericUpDown();
            this.lblSankaku3 = new System.Windows.Forms.Label();
            this.numSankaku3 = new System.Windows.Forms.NumericUpDown();
            this.lblBatsu = new System.Windows.Forms.Label();
            this.numBatsu = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRowCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaru)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSankaku1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSankaku2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSankaku3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBatsu)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.White;
            this.lblTitle.Font = new System.Drawing.Font("Noto Serif Cond", 24F);
            this.lblTitle.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(476, 50);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "問題設定";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblNumber
            // 
            this.lblNumber.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.lblNumber.ForeColor = System.Drawing.Color.White;
            this.lblNumber.Location = new System.Drawing.Point(12, 70);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(200, 36);
            this.lblNumber.Text = "問題番号";
            this.lblNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numNumber
            // 
            this.numNumber.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.numNumber.Location = new System.Drawing.Point(220, 74);
            this.numNumber.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numNumber.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numNumber.Name = "numNumber";
            this.numNumber.Size = new System.Drawing.Size(150, 26);
            this.numNumber.TabIndex = 1;
            // 
            // lblQTitle
            // 
            this.lblQTitle.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.lblQTitle.ForeColor = System.Drawing.Color.White;
            this.lblQTitle.Location = new System.Drawing.Point(12, 106);
            this.lblQTitle.Name = "lblQTitle";
            this.lblQTitle.Size = new System.Drawing.Size(200, 36);
            this.lblQTitle.Text = "問題名称";
            this.lblQTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTitle
            // 
            this.txtTitle.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.txtTitle.Location = new System.Drawing.Point(220, 110);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(250, 26);
            this.txtTitle.TabIndex = 2;
            // 
            // lblWritting
            // 
            this.lblWritting.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.lblWritting.ForeColor = System.Drawing.Color.White;
            this.lblWritting.Location = new System.Drawing.Point(12, 142);
            this.lblWritting.Name = "lblWritting";
            this.lblWritting.Size = new System.Drawing.Size(200, 36);
            this.lblWritting.Text = "記述";
            this.lblWritting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ckWritting
            // 
            this.ckWritting.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.ckWritting.ForeColor = System.Drawing.Color.White;
            this.ckWritting.Location = new System.Drawing.Point(220, 144);
            this.ckWritting.Name = "ckWritting";
            this.ckWritting.Size = new System.Drawing.Size(250, 30);
            this.ckWritting.TabIndex = 3;
            this.ckWritting.Text = "記述あり";
            // 
            // lblRowCount
            // 
            this.lblRowCount.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.lblRowCount.ForeColor = System.Drawing.Color.White;
            this.lblRowCount.Location = new System.Drawing.Point(12, 178);
            this.lblRowCount.Name = "lblRowCount";
            this.lblRowCount.Size = new System.Drawing.Size(200, 36);
            this.lblRowCount.Text = "行数";
            this.lblRowCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numRowCount
            // 
            this.numRowCount.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.numRowCount.Location = new System.Drawing.Point(220, 182);
            this.numRowCount.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numRowCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numRowCount.Name = "numRowCount";
            this.numRowCount.Size = new System.Drawing.Size(150, 26);
            this.numRowCount.TabIndex = 4;
            // 
            // lblAnswer
            // 
            this.lblAnswer.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.lblAnswer.ForeColor = System.Drawing.Color.White;
            this.lblAnswer.Location = new System.Drawing.Point(12, 214);
            this.lblAnswer.Name = "lblAnswer";
            this.lblAnswer.Size = new System.Drawing.Size(200, 36);
            this.lblAnswer.Text = "正解";
            this.lblAnswer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtAnswer
            // 
            this.txtAnswer.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.txtAnswer.Location = new System.Drawing.Point(220, 218);
            this.txtAnswer.Name = "txtAnswer";
            this.txtAnswer.Size = new System.Drawing.Size(250, 26);
            this.txtAnswer.TabIndex = 5;
            // 
            // lblMaru
            // 
            this.lblMaru.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.lblMaru.ForeColor = System.Drawing.Color.White;
            this.lblMaru.Location = new System.Drawing.Point(12, 250);
            this.lblMaru.Name = "lblMaru";
            this.lblMaru.Size = new System.Drawing.Size(200, 36);
            this.lblMaru.Text = "〇の得点";
            this.lblMaru.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numMaru
            // 
            this.numMaru.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.numMaru.Location = new System.Drawing.Point(220, 254);
            this.numMaru.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numMaru.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numMaru.Name = "numMaru";
            this.numMaru.Size = new System.Drawing.Size(150, 26);
            this.numMaru.TabIndex = 6;
            // 
            // lblSankaku1
            // 
            this.lblSankaku1.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.lblSankaku1.ForeColor = System.Drawing.Color.White;
            this.lblSankaku1.Location = new System.Drawing.Point(12, 286);
            this.lblSankaku1.Name = "lblSankaku1";
            this.lblSankaku1.Size = new System.Drawing.Size(200, 36);
            this.lblSankaku1.Text = "△1の得点";
            this.lblSankaku1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numSankaku1
            // 
            this.numSankaku1.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.numSankaku1.Location = new System.Drawing.Point(220, 290);
            this.numSankaku1.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numSankaku1.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numSankaku1.Name = "numSankaku1";
            this.numSankaku1.Size = new System.Drawing.Size(150, 26);
            this.numSankaku1.TabIndex = 7;
            // 
            // lblSankaku2
            // 
            this.lblSankaku2.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.lblSankaku2.ForeColor = System.Drawing.Color.White;
            this.lblSankaku2.Location = new System.Drawing.Point(12, 322);
            this.lblSankaku2.Name = "lblSankaku2";
            this.lblSankaku2.Size = new System.Drawing.Size(200, 36);
            this.lblSankaku2.Text = "△2の得点";
            this.lblSankaku2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numSankaku2
            // 
            this.numSankaku2.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.numSankaku2.Location = new System.Drawing.Point(220, 326);
            this.numSankaku2.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numSankaku2.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numSankaku2.Name = "numSankaku2";
            this.numSankaku2.Size = new System.Drawing.Size(150, 26);
            this.numSankaku2.TabIndex = 8;
            // 
            // lblSankaku3
            // 
            this.lblSankaku3.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.lblSankaku3.ForeColor = System.Drawing.Color.White;
            this.lblSankaku3.Location = new System.Drawing.Point(12, 358);
            this.lblSankaku3.Name = "lblSankaku3";
            this.lblSankaku3.Size = new System.Drawing.Size(200, 36);
            this.lblSankaku3.Text = "△3の得点";
            this.lblSankaku3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numSankaku3
            // 
            this.numSankaku3.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.numSankaku3.Location = new System.Drawing.Point(220, 362);
            this.numSankaku3.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numSankaku3.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numSankaku3.Name = "numSankaku3";
            this.numSankaku3.Size = new System.Drawing.Size(150, 26);
            this.numSankaku3.TabIndex = 9;
            // 
            // lblBatsu
            // 
            this.lblBatsu.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.lblBatsu.ForeColor = System.Drawing.Color.White;
            this.lblBatsu.Location = new System.Drawing.Point(12, 394);
            this.lblBatsu.Name = "lblBatsu";
            this.lblBatsu.Size = new System.Drawing.Size(200, 36);
            this.lblBatsu.Text = "×の得点";
            this.lblBatsu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numBatsu
            // 
            this.numBatsu.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.numBatsu.Location = new System.Drawing.Point(220, 398);
            this.numBatsu.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numBatsu.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numBatsu.Name = "numBatsu";
            this.numBatsu.Size = new System.Drawing.Size(150, 26);
            this.numBatsu.TabIndex = 10;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(190, 440);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(146, 60);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(342, 440);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(146, 60);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormSetQuestion
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.ClientSize = new System.Drawing.Size(500, 512);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.numBatsu);
            this.Controls.Add(this.lblBatsu);
            this.Controls.Add(this.numSankaku3);
            this.Controls.Add(this.lblSankaku3);
            this.Controls.Add(this.numSankaku2);
            this.Controls.Add(this.lblSankaku2);
            this.Controls.Add(this.numSankaku1);
            this.Controls.Add(this.lblSankaku1);
            this.Controls.Add(this.numMaru);
            this.Controls.Add(this.lblMaru);
            this.Controls.Add(this.txtAnswer);
            this.Controls.Add(this.lblAnswer);
            this.Controls.Add(this.numRowCount);
            this.Controls.Add(this.lblRowCount);
            this.Controls.Add(this.ckWritting);
            this.Controls.Add(this.lblWritting);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.lblQTitle);
            this.Controls.Add(this.numNumber);
            this.Controls.Add(this.lblNumber);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSetQuestion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.Load += new System.EventHandler(this.FormSetQuestion_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRowCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaru)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSankaku1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSankaku2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSankaku3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBatsu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblNumber;
        private System.Windows.Forms.NumericUpDown numNumber;
        private System.Windows.Forms.Label lblQTitle;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label lblWritting;
        private System.Windows.Forms.CheckBox ckWritting;
        private System.Windows.Forms.Label lblRowCount;
        private System.Windows.Forms.NumericUpDown numRowCount;
        private System.Windows.Forms.Label lblAnswer;
        private System.Windows.Forms.TextBox txtAnswer;
        private System.Windows.Forms.Label lblMaru;
        private System.Windows.Forms.NumericUpDown numMaru;
        private System.Windows.Forms.Label lblSankaku1;
        private System.Windows.Forms.NumericUpDown numSankaku1;
        private System.Windows.Forms.Label lblSankaku2;
        private System.Windows.Forms.NumericUpDown numSankaku2;
        private System.Windows.Forms.Label lblSankaku3;
        private System.Windows.Forms.NumericUpDown numSankaku3;
        private System.Windows.Forms.Label lblBatsu;
        private System.Windows.Forms.NumericUpDown numBatsu;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
