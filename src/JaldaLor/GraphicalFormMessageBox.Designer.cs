namespace JaldaLor
{
    partial class GraphicalFormMessageBox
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
            this.stMessage = new JaldaLor.GraphicalStatic();
            this.btnOK = new JaldaLor.GraphicalButton();
            this.btnCancel = new JaldaLor.GraphicalButton();
            this.SuspendLayout();
            // 
            // stMessage
            // 
            this.stMessage.BackColor = System.Drawing.Color.Transparent;
            this.stMessage.BaseColor = System.Drawing.Color.White;
            this.stMessage.Blink = false;
            this.stMessage.BrightRate = 50;
            this.stMessage.Caption = "-----------";
            this.stMessage.CornerRoundSize = 10;
            this.stMessage.Emboss = false;
            this.stMessage.Font = new System.Drawing.Font("MS UI Gothic", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.stMessage.FontSize = 36;
            this.stMessage.ForeColor = System.Drawing.Color.Black;
            this.stMessage.GradationStyle = JaldaLor.GraphicalCtrlDefine.enumGradationStyle.enDark;
            this.stMessage.Header = false;
            this.stMessage.HueRate = 100;
            this.stMessage.Image = null;
            this.stMessage.LineColor = System.Drawing.Color.White;
            this.stMessage.LineWidth = 1;
            this.stMessage.Location = new System.Drawing.Point(23, 25);
            this.stMessage.Margin = new System.Windows.Forms.Padding(14);
            this.stMessage.Name = "stMessage";
            this.stMessage.Orientation = JaldaLor.GraphicalCtrlDefine.enumOrientation.enHorizon;
            this.stMessage.SelectColor = System.Drawing.Color.SkyBlue;
            this.stMessage.Shadow = false;
            this.stMessage.Shape = JaldaLor.GraphicalCtrlDefine.enumShape.Rectangle;
            this.stMessage.Size = new System.Drawing.Size(1027, 141);
            this.stMessage.Style = JaldaLor.GraphicalCtrlDefine.enumStyle.Illumination;
            this.stMessage.TabIndex = 15;
            this.stMessage.TextAlign = JaldaLor.GraphicalCtrlDefine.enumTextAlign.enCenter;
            this.stMessage.TextColor = System.Drawing.Color.Yellow;
            this.stMessage.TextShadow = true;
            this.stMessage.TouchPanelMode = false;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.BaseColor = System.Drawing.Color.Gray;
            this.btnOK.BrightRate = 50;
            this.btnOK.Caption = "OK";
            this.btnOK.CornerRoundSize = 10;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.btnOK.FontSize = 14;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.GradationStyle = JaldaLor.GraphicalCtrlDefine.enumGradationStyle.enDark;
            this.btnOK.HueRate = 100;
            this.btnOK.Image = null;
            this.btnOK.LineColor = System.Drawing.Color.Black;
            this.btnOK.LineWidth = 1;
            this.btnOK.Location = new System.Drawing.Point(579, 182);
            this.btnOK.Margin = new System.Windows.Forms.Padding(8, 8, 8, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Orientation = JaldaLor.GraphicalCtrlDefine.enumOrientation.enHorizon;
            this.btnOK.SelectColor = System.Drawing.Color.SkyBlue;
            this.btnOK.Shadow = false;
            this.btnOK.Shape = JaldaLor.GraphicalCtrlDefine.enumShape.Rectangle;
            this.btnOK.Size = new System.Drawing.Size(226, 79);
            this.btnOK.Style = JaldaLor.GraphicalCtrlDefine.enumStyle.Illumination;
            this.btnOK.TabIndex = 16;
            this.btnOK.TextAlign = JaldaLor.GraphicalCtrlDefine.enumTextAlign.enCenter;
            this.btnOK.TextColor = System.Drawing.Color.White;
            this.btnOK.TextShadow = true;
            this.btnOK.TouchPanelMode = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BaseColor = System.Drawing.Color.Gray;
            this.btnCancel.BrightRate = 50;
            this.btnCancel.Caption = "Cancel";
            this.btnCancel.CornerRoundSize = 10;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.btnCancel.FontSize = 14;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.GradationStyle = JaldaLor.GraphicalCtrlDefine.enumGradationStyle.enDark;
            this.btnCancel.HueRate = 100;
            this.btnCancel.Image = null;
            this.btnCancel.LineColor = System.Drawing.Color.Black;
            this.btnCancel.LineWidth = 1;
            this.btnCancel.Location = new System.Drawing.Point(823, 182);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(8, 8, 8, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Orientation = JaldaLor.GraphicalCtrlDefine.enumOrientation.enHorizon;
            this.btnCancel.SelectColor = System.Drawing.Color.SkyBlue;
            this.btnCancel.Shadow = false;
            this.btnCancel.Shape = JaldaLor.GraphicalCtrlDefine.enumShape.Rectangle;
            this.btnCancel.Size = new System.Drawing.Size(226, 79);
            this.btnCancel.Style = JaldaLor.GraphicalCtrlDefine.enumStyle.Illumination;
            this.btnCancel.TabIndex = 16;
            this.btnCancel.TextAlign = JaldaLor.GraphicalCtrlDefine.enumTextAlign.enCenter;
            this.btnCancel.TextColor = System.Drawing.Color.White;
            this.btnCancel.TextShadow = true;
            this.btnCancel.TouchPanelMode = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // GraphicalFormMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1073, 289);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.stMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMessageBox";
            this.Opacity = 0.95D;
            this.ShowIcon = false;
            this.Text = "";
            this.Load += new System.EventHandler(this.FormMessageBox_Load);
            this.ResumeLayout(false);

        }

        private GraphicalStatic stMessage;
        private GraphicalButton btnOK;
        private GraphicalButton btnCancel;
    }
}
