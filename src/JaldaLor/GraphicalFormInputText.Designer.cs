namespace JaldaLor
{
    partial class GraphicalFormInputText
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
            this.stTitle = new JaldaLor.GraphicalStatic();
            this.btnCancel = new JaldaLor.GraphicalButton();
            this.btnOK = new JaldaLor.GraphicalButton();
            this.textInput = new System.Windows.Forms.TextBox();
            this.keyBoard = new JaldaLor.GraphicalKeyBoard();
            this.SuspendLayout();
            // 
            // stTitle
            // 
            this.stTitle.BackColor = System.Drawing.Color.Transparent;
            this.stTitle.BaseColor = System.Drawing.Color.Gray;
            this.stTitle.Blink = false;
            this.stTitle.BrightRate = 50;
            this.stTitle.Caption = "レシピ名";
            this.stTitle.CornerRoundSize = 10;
            this.stTitle.Emboss = false;
            this.stTitle.Font = new System.Drawing.Font("MS UI Gothic", 39.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.stTitle.FontSize = 28;
            this.stTitle.ForeColor = System.Drawing.Color.LightSalmon;
            this.stTitle.GradationStyle = JaldaLor.GraphicalCtrlDefine.enumGradationStyle.enDark;
            this.stTitle.Header = false;
            this.stTitle.HueRate = 100;
            this.stTitle.Image = null;
            this.stTitle.LineColor = System.Drawing.Color.Empty;
            this.stTitle.LineWidth = 0;
            this.stTitle.Location = new System.Drawing.Point(32, 25);
            this.stTitle.Margin = new System.Windows.Forms.Padding(11);
            this.stTitle.Name = "stTitle";
            this.stTitle.Orientation = JaldaLor.GraphicalCtrlDefine.enumOrientation.enHorizon;
            this.stTitle.SelectColor = System.Drawing.Color.SkyBlue;
            this.stTitle.Shadow = true;
            this.stTitle.Shape = JaldaLor.GraphicalCtrlDefine.enumShape.Rectangle;
            this.stTitle.Size = new System.Drawing.Size(866, 60);
            this.stTitle.Style = JaldaLor.GraphicalCtrlDefine.enumStyle.Illumination;
            this.stTitle.TabIndex = 15;
            this.stTitle.TextAlign = JaldaLor.GraphicalCtrlDefine.enumTextAlign.enLeft;
            this.stTitle.TextColor = System.Drawing.Color.White;
            this.stTitle.TextShadow = true;
            this.stTitle.TouchPanelMode = false;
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
            this.btnCancel.Location = new System.Drawing.Point(672, 468);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(8, 8, 8, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Orientation = JaldaLor.GraphicalCtrlDefine.enumOrientation.enHorizon;
            this.btnCancel.SelectColor = System.Drawing.Color.SkyBlue;
            this.btnCancel.Shadow = false;
            this.btnCancel.Shape = JaldaLor.GraphicalCtrlDefine.enumShape.Rectangle;
            this.btnCancel.Size = new System.Drawing.Size(226, 79);
            this.btnCancel.Style = JaldaLor.GraphicalCtrlDefine.enumStyle.Illumination;
            this.btnCancel.TabIndex = 3;
            this.btnCancel.TextAlign = JaldaLor.GraphicalCtrlDefine.enumTextAlign.enCenter;
            this.btnCancel.TextColor = System.Drawing.Color.White;
            this.btnCancel.TextShadow = true;
            this.btnCancel.TouchPanelMode = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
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
            this.btnOK.Location = new System.Drawing.Point(412, 468);
            this.btnOK.Margin = new System.Windows.Forms.Padding(8, 8, 8, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Orientation = JaldaLor.GraphicalCtrlDefine.enumOrientation.enHorizon;
            this.btnOK.SelectColor = System.Drawing.Color.SkyBlue;
            this.btnOK.Shadow = false;
            this.btnOK.Shape = JaldaLor.GraphicalCtrlDefine.enumShape.Rectangle;
            this.btnOK.Size = new System.Drawing.Size(226, 79);
            this.btnOK.Style = JaldaLor.GraphicalCtrlDefine.enumStyle.Illumination;
            this.btnOK.TabIndex = 2;
            this.btnOK.TextAlign = JaldaLor.GraphicalCtrlDefine.enumTextAlign.enCenter;
            this.btnOK.TextColor = System.Drawing.Color.White;
            this.btnOK.TextShadow = true;
            this.btnOK.TouchPanelMode = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // textInput
            // 
            this.textInput.Font = new System.Drawing.Font("MS UI Gothic", 32F);
            this.textInput.Location = new System.Drawing.Point(32, 99);
            this.textInput.Name = "textInput";
            this.textInput.Size = new System.Drawing.Size(866, 50);
            this.textInput.TabIndex = 0;
            this.textInput.TextChanged += new System.EventHandler(this.textInput_TextChanged);
            this.textInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textInput_KeyDown);
            // 
            // keyBoard
            // 
            this.keyBoard.BaseColor = System.Drawing.Color.Gray;
            this.keyBoard.BrightRate = 50;
            this.keyBoard.Caption = "";
            this.keyBoard.CornerRoundSize = 5;
            this.keyBoard.FontSize = 14;
            this.keyBoard.GradationStyle = JaldaLor.GraphicalCtrlDefine.enumGradationStyle.enDark;
            this.keyBoard.HueRate = 100;
            this.keyBoard.LineColor = System.Drawing.Color.Black;
            this.keyBoard.LineWidth = 1;
            this.keyBoard.Location = new System.Drawing.Point(32, 172);
            this.keyBoard.Name = "keyBoard";
            this.keyBoard.Orientation = JaldaLor.GraphicalCtrlDefine.enumOrientation.enHorizon;
            this.keyBoard.SelectColor = System.Drawing.Color.SkyBlue;
            this.keyBoard.Shadow = false;
            this.keyBoard.Shape = JaldaLor.GraphicalCtrlDefine.enumShape.Rectangle;
            this.keyBoard.Size = new System.Drawing.Size(874, 274);
            this.keyBoard.Style = JaldaLor.GraphicalCtrlDefine.enumStyle.Illumination;
            this.keyBoard.TabIndex = 1;
            this.keyBoard.TextAlign = JaldaLor.GraphicalCtrlDefine.enumTextAlign.enCenter;
            this.keyBoard.TextColor = System.Drawing.Color.White;
            this.keyBoard.TextShadow = true;
            this.keyBoard.TouchPanelMode = false;
            this.keyBoard.OnKeyEvent += new JaldaLor.GraphicalKeyBoard.GraphicalKeyBoard_OnKeyDown(this.keyBoard_OnKeyEvent_1);
            // 
            // GraphicalFormInputText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(948, 577);
            this.ControlBox = false;
            this.Controls.Add(this.stTitle);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.textInput);
            this.Controls.Add(this.keyBoard);
            this.Name = "FormInputText";
            this.Opacity = 0.9D;
            this.Text = "";
            this.Load += new System.EventHandler(this.GraphicalFormInputText_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private GraphicalKeyBoard keyBoard;
        private System.Windows.Forms.TextBox textInput;
        private GraphicalButton btnOK;
        private GraphicalButton btnCancel;
        private GraphicalStatic stTitle;
    }
}
