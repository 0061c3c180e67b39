namespace MarkSheetReader
{
    partial class FormCheckWritting
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAllMaru;
        private System.Windows.Forms.Button btnAllBatsu;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;

     
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnAllBatsu = new System.Windows.Forms.Button();
            this.btnAllMaru = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblQuestion = new System.Windows.Forms.Label();
            this.lblAnswer = new System.Windows.Forms.Label();
            this.radSort = new JaldaLor.GraphicalRadioButtons();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.btnPreQuestion = new System.Windows.Forms.Button();
            this.btnNextQuestion = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.SelectedPath = "sie";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Location = new System.Drawing.Point(46, 242);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1112, 478);
            this.panel1.TabIndex = 15;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("メイリオ", 45F);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(422, 92);
            this.lblTitle.TabIndex = 13;
            this.lblTitle.Text = "記述問題採点";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAllBatsu
            // 
            this.btnAllBatsu.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnAllBatsu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAllBatsu.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.btnAllBatsu.ForeColor = System.Drawing.Color.White;
            this.btnAllBatsu.Location = new System.Drawing.Point(592, 12);
            this.btnAllBatsu.Name = "btnAllBatsu";
            this.btnAllBatsu.Size = new System.Drawing.Size(146, 55);
            this.btnAllBatsu.TabIndex = 11;
            this.btnAllBatsu.TabStop = false;
            this.btnAllBatsu.Text = "一括✕\r\n";
            this.btnAllBatsu.UseVisualStyleBackColor = false;
            this.btnAllBatsu.Click += new System.EventHandler(this.btnAllBatsu_Click);
            // 
            // btnAllMaru
            // 
            this.btnAllMaru.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnAllMaru.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAllMaru.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.btnAllMaru.ForeColor = System.Drawing.Color.White;
            this.btnAllMaru.Location = new System.Drawing.Point(440, 12);
            this.btnAllMaru.Name = "btnAllMaru";
            this.btnAllMaru.Size = new System.Drawing.Size(146, 55);
            this.btnAllMaru.TabIndex = 10;
            this.btnAllMaru.TabStop = false;
            this.btnAllMaru.Text = "一括〇\r\n";
            this.btnAllMaru.UseVisualStyleBackColor = false;
            this.btnAllMaru.Click += new System.EventHandler(this.btnAllMaru_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(823, 732);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(146, 81);
            this.btnOK.TabIndex = 7;
            this.btnOK.TabStop = false;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click_1);
            // 
            // lblQuestion
            // 
            this.lblQuestion.Font = new System.Drawing.Font("メイリオ", 24F);
            this.lblQuestion.ForeColor = System.Drawing.Color.White;
            this.lblQuestion.Location = new System.Drawing.Point(37, 101);
            this.lblQuestion.Name = "lblQuestion";
            this.lblQuestion.Size = new System.Drawing.Size(364, 55);
            this.lblQuestion.TabIndex = 16;
            this.lblQuestion.Text = "問題";
            this.lblQuestion.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblAnswer
            // 
            this.lblAnswer.Font = new System.Drawing.Font("メイリオ", 24F);
            this.lblAnswer.ForeColor = System.Drawing.Color.White;
            this.lblAnswer.Location = new System.Drawing.Point(36, 184);
            this.lblAnswer.Name = "lblAnswer";
            this.lblAnswer.Size = new System.Drawing.Size(701, 55);
            this.lblAnswer.TabIndex = 17;
            this.lblAnswer.Text = "問題";
            this.lblAnswer.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // radSort
            // 
            this.radSort.Animation = false;
            this.radSort.BackColor = System.Drawing.Color.Transparent;
            this.radSort.BaseColor = System.Drawing.Color.DeepSkyBlue;
            this.radSort.BrightRate = 50;
            this.radSort.Caption = "";
            this.radSort.CornerRoundSize = 10;
            this.radSort.DebugMode = false;
            this.radSort.DispData = "通常;ソート;";
            this.radSort.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.radSort.FontName = "ＭＳ ゴシック";
            this.radSort.FontSize = 14;
            this.radSort.ForeColor = System.Drawing.Color.White;
            this.radSort.GradationStyle = JaldaLor.GraphicalCtrlDefine.enumGradationStyle.enDark;
            this.radSort.HueRate = 100;
            this.radSort.ID = -1;
            this.radSort.LineColor = System.Drawing.Color.Black;
            this.radSort.LineWidth = 1;
            this.radSort.Location = new System.Drawing.Point(749, 12);
            this.radSort.Margin = new System.Windows.Forms.Padding(8);
            this.radSort.Name = "radSort";
            this.radSort.Orientation = JaldaLor.GraphicalCtrlDefine.enumOrientation.enHorizon;
            this.radSort.Selectable = true;
            this.radSort.SelectColor = System.Drawing.Color.SkyBlue;
            this.radSort.SelectNo = 0;
            this.radSort.Shadow = false;
            this.radSort.Shape = JaldaLor.GraphicalCtrlDefine.enumShape.Rectangle;
            this.radSort.Size = new System.Drawing.Size(230, 55);
            this.radSort.Style = JaldaLor.GraphicalCtrlDefine.enumStyle.Flat;
            this.radSort.TabIndex = 18;
            this.radSort.TabStop = false;
            this.radSort.TextAlign = JaldaLor.GraphicalCtrlDefine.enumTextAlign.enCenter;
            this.radSort.TextColor = System.Drawing.Color.White;
            this.radSort.TextShadow = false;
            this.radSort.TouchPanelMode = false;
            this.radSort.OnClickEvent += new JaldaLor.GraphicalRadioButtons.EventHandlerRadioButtons(this.radSort_OnClickEvent);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("メイリオ", 14F);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(985, 179);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 26);
            this.label1.TabIndex = 17;
            this.label1.Text = "並び順";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.label1.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(1011, 732);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(146, 81);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click_1);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("メイリオ", 14F);
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(16, 19);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(115, 28);
            this.label11.TabIndex = 0;
            this.label11.Text = "[F]キー：〇";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Font = new System.Drawing.Font("メイリオ", 14F);
            this.groupBox4.ForeColor = System.Drawing.Color.White;
            this.groupBox4.Location = new System.Drawing.Point(990, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(168, 164);
            this.groupBox4.TabIndex = 19;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "操作";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("メイリオ", 14F);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(16, 124);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(136, 28);
            this.label3.TabIndex = 0;
            this.label3.Text = "[C]キー：縮小";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("メイリオ", 14F);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(16, 98);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(135, 28);
            this.label2.TabIndex = 0;
            this.label2.Text = "[E]キー：拡大";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("メイリオ", 14F);
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(16, 72);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(113, 28);
            this.label7.TabIndex = 0;
            this.label7.Text = "[S]キー：✕";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("メイリオ", 14F);
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(16, 46);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(118, 28);
            this.label6.TabIndex = 0;
            this.label6.Text = "[D]キー：△";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("メイリオ", 14F);
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(463, 70);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(112, 28);
            this.label4.TabIndex = 1;
            this.label4.Text = "[Shift]+[F]";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("メイリオ", 14F);
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(605, 71);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(113, 28);
            this.label5.TabIndex = 20;
            this.label5.Text = "[Shift]+[S]";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("メイリオ", 14F);
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(871, 70);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(114, 28);
            this.label8.TabIndex = 21;
            this.label8.Text = "[Shift]+[A]";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("メイリオ", 14F);
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(744, 70);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(113, 28);
            this.label9.TabIndex = 21;
            this.label9.Text = "[Shift]+[Z]";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("メイリオ", 14F);
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(744, 121);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(181, 28);
            this.label10.TabIndex = 21;
            this.label10.Text = "[Space] ○×非表示";
            // 
            // btnPreQuestion
            // 
            this.btnPreQuestion.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnPreQuestion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPreQuestion.Font = new System.Drawing.Font("MS UI Gothic", 18F);
            this.btnPreQuestion.ForeColor = System.Drawing.Color.White;
            this.btnPreQuestion.Location = new System.Drawing.Point(440, 101);
            this.btnPreQuestion.Name = "btnPreQuestion";
            this.btnPreQuestion.Size = new System.Drawing.Size(146, 55);
            this.btnPreQuestion.TabIndex = 22;
            this.btnPreQuestion.TabStop = false;
            this.btnPreQuestion.Text = "<<前の問題";
            this.btnPreQuestion.UseVisualStyleBackColor = false;
            this.btnPreQuestion.Click += new System.EventHandler(this.btnPreQuestion_Click);
            // 
            // btnNextQuestion
            // 
            this.btnNextQuestion.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnNextQuestion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextQuestion.Font = new System.Drawing.Font("MS UI Gothic", 18F);
            this.btnNextQuestion.ForeColor = System.Drawing.Color.White;
            this.btnNextQuestion.Location = new System.Drawing.Point(592, 101);
            this.btnNextQuestion.Name = "btnNextQuestion";
            this.btnNextQuestion.Size = new System.Drawing.Size(146, 55);
            this.btnNextQuestion.TabIndex = 22;
            this.btnNextQuestion.TabStop = false;
            this.btnNextQuestion.Text = "次の問題>>";
            this.btnNextQuestion.UseVisualStyleBackColor = false;
            this.btnNextQuestion.Click += new System.EventHandler(this.btnNextQuestion_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("メイリオ", 14F);
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(463, 160);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(114, 28);
            this.label12.TabIndex = 23;
            this.label12.Text = "[Shift]+[K]";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("メイリオ", 14F);
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(605, 159);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(112, 28);
            this.label13.TabIndex = 24;
            this.label13.Text = "[Shift]+[L]";
            // 
            // FormCheckWritting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.ClientSize = new System.Drawing.Size(1193, 836);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.btnNextQuestion);
            this.Controls.Add(this.btnPreQuestion);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.radSort);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblAnswer);
            this.Controls.Add(this.lblQuestion);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnAllBatsu);
            this.Controls.Add(this.btnAllMaru);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.KeyPreview = true;
            this.Name = "FormCheckWritting";
            this.Text = "FormSetString";
            this.Load += new System.EventHandler(this.FormCheckWritting_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCheckWritting_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormCheckWritting_KeyUp);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.FormCheckWritting_PreviewKeyDown);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblQuestion;
        private System.Windows.Forms.Label lblAnswer;
        private JaldaLor.GraphicalRadioButtons radSort;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnPreQuestion;
        private System.Windows.Forms.Button btnNextQuestion;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
    }
}
