namespace JaldaLor
{
    partial class GraphicalFormWarning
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
            this.SuspendLayout();
            // 
            // stMessage
            // 
            this.stMessage.BaseColor = System.Drawing.Color.White;
            this.stMessage.Caption = "-----------";
            this.stMessage.CornerRoundSize = 10;
            this.stMessage.FontSize = 24;
            this.stMessage.Location = new System.Drawing.Point(20, 20);
            this.stMessage.Name = "stMessage";
            this.stMessage.Size = new System.Drawing.Size(560, 100);
            this.stMessage.Style = JaldaLor.GraphicalCtrlDefine.enumStyle.Illumination;
            this.stMessage.TabIndex = 0;
            this.stMessage.TextColor = System.Drawing.Color.Yellow;
            // 
            // btnOK
            // 
            this.btnOK.BaseColor = System.Drawing.Color.Gray;
            this.btnOK.Caption = "OK";
            this.btnOK.CornerRoundSize = 10;
            this.btnOK.FontSize = 14;
            this.btnOK.Location = new System.Drawing.Point(400, 135);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(180, 60);
            this.btnOK.Style = JaldaLor.GraphicalCtrlDefine.enumStyle.Illumination;
            this.btnOK.TabIndex = 1;
            this.btnOK.TextColor = System.Drawing.Color.White;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // GraphicalFormWarning
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(600, 215);
            this.ControlBox = false;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.stMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GraphicalFormWarning";
            this.ShowIcon = false;
            this.Text = "";
            this.Load += new System.EventHandler(this.FormWarning_Load);
            this.ResumeLayout(false);

        }

        private GraphicalStatic stMessage;
        private GraphicalButton btnOK;
    }
}
