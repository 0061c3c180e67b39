using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace MarkSheetReader
{
    public partial class FormMain : JaldaLor.ZalratoFormBase
    {
        private IContainer components = null;
        private Label lblTitle;
        private Button btnSetting;
        private Button btnReading;
        private Button btnExit;
        private PictureBox pictureBox1;
        private Label lblVersion;
        private Button btnReading2;
        private Label lblLink;
        private Label lblLinkQualaren;
        private ToolTip toolTip1;
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
                this.components = new Container();
                this.pictureBox1 = new PictureBox();
                this.btnExit = new Button();
                this.btnReading2 = new Button();
                this.btnReading = new Button();
                this.btnSetting = new Button();
                this.lblVersion = new Label();
                this.lblLinkQualaren = new Label();
                this.lblLink = new Label();
                this.lblTitle = new Label();
                this.toolTip1 = new ToolTip(this.components);
                ((ISupportInitialize)this.pictureBox1).BeginInit();
                base.SuspendLayout();
                this.pictureBox1.Image = Properties.Resources.メイン画像;
                this.pictureBox1.Location = new Point(398, 113);
                this.pictureBox1.Name = "pictureBox1";
                this.pictureBox1.Size = new Size(232, 220);
                this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
                this.pictureBox1.TabIndex = 2;
                this.pictureBox1.TabStop = false;
                this.btnExit.BackColor = Color.FromArgb(51, 188, 255);
                this.btnExit.FlatStyle = FlatStyle.Flat;
                this.btnExit.Font = new Font("MS UI Gothic", 24f);
                this.btnExit.ForeColor = Color.White;
                this.btnExit.Location = new Point(772, 425);
                this.btnExit.Name = "btnExit";
                this.btnExit.Size = new Size(187, 81);
                this.btnExit.TabIndex = 1;
                this.btnExit.Text = "終了";
                this.btnExit.UseVisualStyleBackColor = false;
                this.btnExit.Click += new EventHandler(this.btnExit_Click);
                this.btnReading2.BackColor = Color.FromArgb(51, 188, 255);
                this.btnReading2.FlatStyle = FlatStyle.Flat;
                this.btnReading2.Font = new Font("MS UI Gothic", 24f);
                this.btnReading2.ForeColor = Color.White;
                this.btnReading2.Location = new Point(530, 425);
                this.btnReading2.Name = "btnReading2";
                this.btnReading2.Size = new Size(197, 81);
                this.btnReading2.TabIndex = 1;
                this.btnReading2.Text = "読取(両面)";
                this.btnReading2.UseVisualStyleBackColor = false;
                this.btnReading2.Click += new EventHandler(this.btnReading_Click);
                this.btnReading.BackColor = Color.FromArgb(51, 188, 255);
                this.btnReading.FlatStyle = FlatStyle.Flat;
                this.btnReading.Font = new Font("MS UI Gothic", 24f);
                this.btnReading.ForeColor = Color.White;
                this.btnReading.Location = new Point(308, 425);
                this.btnReading.Name = "btnReading";
                this.btnReading.Size = new Size(197, 81);
                this.btnReading.TabIndex = 1;
                this.btnReading.Text = "読取(片面)";
                this.btnReading.UseVisualStyleBackColor = false;
                this.btnReading.Click += new EventHandler(this.btnReading_Click);
                this.btnSetting.BackColor = Color.FromArgb(51, 188, 255);
                this.btnSetting.FlatStyle = FlatStyle.Flat;
                this.btnSetting.Font = new Font("MS UI Gothic", 24f);
                this.btnSetting.ForeColor = Color.White;
                this.btnSetting.Location = new Point(90, 425);
                this.btnSetting.Name = "btnSetting";
                this.btnSetting.Size = new Size(196, 81);
                this.btnSetting.TabIndex = 1;
                this.btnSetting.Text = "設定";
                this.btnSetting.UseVisualStyleBackColor = false;
                this.btnSetting.Click += new EventHandler(this.btnSetting_Click);
                this.lblVersion.Font = new Font("Noto Serif Cond", 24f);
                this.lblVersion.ForeColor = Color.White;
                this.lblVersion.Location = new Point(418, 336);
                this.lblVersion.Name = "lblVersion";
                this.lblVersion.Size = new Size(185, 43);
                this.lblVersion.TabIndex = 0;
                this.lblVersion.Text = "Version";
                this.lblVersion.TextAlign = ContentAlignment.MiddleCenter;
                this.lblLinkQualaren.Font = new Font("Comic Sans MS", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
                this.lblLinkQualaren.ForeColor = Color.White;
                this.lblLinkQualaren.Location = new Point(824, 549);
                this.lblLinkQualaren.Name = "lblLinkQualaren";
                this.lblLinkQualaren.Size = new Size(204, 33);
                this.lblLinkQualaren.TabIndex = 0;
                this.lblLinkQualaren.Text = "Producted by Example Works";
                this.lblLinkQualaren.TextAlign = ContentAlignment.MiddleCenter;
                this.toolTip1.SetToolTip(this.lblLinkQualaren, ".");
                this.lblLinkQualaren.Click += new EventHandler(this.lblLinkQualaren_Click);
                this.lblLinkQualaren.MouseLeave += new EventHandler(this.lblLink_MouseLeave);
                this.lblLinkQualaren.MouseHover += new EventHandler(this.lblLink_MouseHover);
                this.lblLink.Font = new Font("メイリオ", 18f, FontStyle.Regular, GraphicsUnit.Point, 128);
                this.lblLink.ForeColor = Color.White;
                this.lblLink.Location = new Point(843, 20);
                this.lblLink.Name = "lblLink";
                this.lblLink.Size = new Size(185, 51);
                this.lblLink.TabIndex = 0;
                this.lblLink.Text = "OGSSについて";
                this.lblLink.TextAlign = ContentAlignment.MiddleCenter;
                this.toolTip1.SetToolTip(this.lblLink, "OGSSのサイトを開きます");
                this.lblLink.Click += new EventHandler(this.lblLink_Click);
                this.lblLink.MouseLeave += new EventHandler(this.lblLink_MouseLeave);
                this.lblLink.MouseHover += new EventHandler(this.lblLink_MouseHover);
                this.lblTitle.Font = new Font("Noto Serif Cond", 50f);
                this.lblTitle.ForeColor = Color.White;
                this.lblTitle.Location = new Point(12, 20);
                this.lblTitle.Name = "lblTitle";
                this.lblTitle.Size = new Size(185, 92);
                this.lblTitle.TabIndex = 0;
                this.lblTitle.Text = "OGSS";
                this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
                this.lblTitle.Visible = false;
                this.toolTip1.Popup += new PopupEventHandler(this.toolTip1_Popup);
                base.AutoScaleDimensions = new SizeF(6f, 12f);
                base.AutoScaleMode = AutoScaleMode.Font;
                this.BackColor = Color.FromArgb(51, 188, 255);
                base.ClientSize = new Size(1055, 591);
                base.ControlBox = false;
                base.Controls.Add(this.pictureBox1);
                base.Controls.Add(this.btnExit);
                base.Controls.Add(this.btnReading2);
                base.Controls.Add(this.btnReading);
                base.Controls.Add(this.btnSetting);
                base.Controls.Add(this.lblVersion);
                base.Controls.Add(this.lblLinkQualaren);
                base.Controls.Add(this.lblLink);
                base.Controls.Add(this.lblTitle);
                base.FormBorderStyle = FormBorderStyle.FixedSingle;
                base.Name = "FormMain";
                base.StartPosition = FormStartPosition.CenterScreen;
                this.Text = "";
                base.Load += new EventHandler(this.FormMain_Load);
                ((ISupportInitialize)this.pictureBox1).EndInit();
                base.ResumeLayout(false);
        }
    }
}
