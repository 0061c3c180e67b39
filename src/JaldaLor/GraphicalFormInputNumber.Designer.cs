namespace JaldaLor
{
    partial class GraphicalFormInputNumber 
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
            this.textNumber = new System.Windows.Forms.TextBox();
            this.numPad = new GraphicalNumPad();
            this.btnCancel = new GraphicalButton();
            this.btnOK = new GraphicalButton();
            this.btnBackSpace = new GraphicalButton();
            this.stTitle = new GraphicalStatic();
            this.stRange = new GraphicalStatic();
            this.btnDel = new GraphicalButton();
            this.SuspendLayout();
            // 
            // textNumber
            // 
            this.textNumber.BackColor = System.Drawing.Color.Black;
            this.textNumber.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textNumber.Font = new System.Drawing.Font("MS UI Gothic", 48F);
            this.textNumber.ForeColor = System.Drawing.Color.White;
            this.textNumber.Location = new System.Drawing.Point(36, 88);
            this.textNumber.Name = "textNumber";
            this.textNumber.Size = new System.Drawing.Size(437, 64);
            this.textNumber.TabIndex = 1;
            this.textNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textNumber.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textNumber_KeyUp);
            // 
            // numPad
            // 
            this.numPad.Animation = false;
            this.numPad.BackColor = System.Drawing.Color.Transparent;
            this.numPad.BaseColor = System.Drawing.Color.Gray;
            this.numPad.BrightRate = 50;
            this.numPad.Caption = "";
            this.numPad.CornerRoundSize = 10;
            this.numPad.DebugMode = false;
            this.numPad.FontName = "ＭＳ ゴシック";
            this.numPad.FontSize = 14;
            this.numPad.GradationStyle = GraphicalCtrlDefine.enumGradationStyle.enDark;
            this.numPad.HueRate = 100;
            this.numPad.ID = -1;
            this.numPad.LineColor = System.Drawing.Color.Black;
            this.numPad.LineWidth = 1;
            this.numPad.Location = new System.Drawing.Point(36, 217);
            this.numPad.Name = "numPad";
            this.numPad.Orientation = GraphicalCtrlDefine.enumOrientation.enHorizon;
            this.numPad.SelectColor = System.Drawing.Color.SkyBlue;
            this.numPad.Shadow = false;
            this.numPad.Shape = GraphicalCtrlDefine.enumShape.Rectangle;
            this.numPad.Size = new System.Drawing.Size(437, 367);
            this.numPad.Style = GraphicalCtrlDefine.enumStyle.Illumination;
            this.numPad.TabIndex = 6;
            this.numPad.TextAlign = GraphicalCtrlDefine.enumTextAlign.enCenter;
            this.numPad.TextColor = System.Drawing.Color.White;
            this.numPad.TextShadow = true;
            this.numPad.TouchPanelMode = false;
            this.numPad.OnKeyEvent += new JaldaLor.GraphicalNumPad.GraphicalNumPad_KeyEventHandler(this.numPad_OnKeyEvent);
            this.numPad.Load += new System.EventHandler(this.numPad_Load);
            // 
            // btnCancel
            // 
            this.btnCancel.Animation = false;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BaseColor = System.Drawing.Color.Gray;
            this.btnCancel.BrightRate = 50;
            this.btnCancel.Caption = "Cancel";
            this.btnCancel.CornerRoundSize = 10;
            this.btnCancel.DebugMode = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.btnCancel.FontName = "HGCｺﾞｼｯｸE";
            this.btnCancel.FontSize = 14;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.GradationStyle = GraphicalCtrlDefine.enumGradationStyle.enDark;
            this.btnCancel.HueRate = 100;
            this.btnCancel.ID = -1;
            this.btnCancel.Image = null;
            this.btnCancel.LineColor = System.Drawing.Color.Black;
            this.btnCancel.LineWidth = 1;
            this.btnCancel.Location = new System.Drawing.Point(305, 627);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(8, 8, 8, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Orientation = GraphicalCtrlDefine.enumOrientation.enVertical;
            this.btnCancel.SelectColor = System.Drawing.Color.SkyBlue;
            this.btnCancel.Shadow = false;
            this.btnCancel.Shape = GraphicalCtrlDefine.enumShape.Rectangle;
            this.btnCancel.Size = new System.Drawing.Size(255, 79);
            this.btnCancel.Style = GraphicalCtrlDefine.enumStyle.Illumination;
            this.btnCancel.TabIndex = 5;
            this.btnCancel.TextAlign = GraphicalCtrlDefine.enumTextAlign.enCenter;
            this.btnCancel.TextColor = System.Drawing.Color.White;
            this.btnCancel.TextShadow = true;
            this.btnCancel.TouchPanelMode = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Animation = false;
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.BaseColor = System.Drawing.Color.Gray;
            this.btnOK.BrightRate = 50;
            this.btnOK.Caption = "OK";
            this.btnOK.CornerRoundSize = 10;
            this.btnOK.DebugMode = false;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.btnOK.FontName = "HGCｺﾞｼｯｸE";
            this.btnOK.FontSize = 14;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.GradationStyle = GraphicalCtrlDefine.enumGradationStyle.enDark;
            this.btnOK.HueRate = 100;
            this.btnOK.ID = -1;
            this.btnOK.Image = null;
            this.btnOK.LineColor = System.Drawing.Color.Black;
            this.btnOK.LineWidth = 1;
            this.btnOK.Location = new System.Drawing.Point(36, 627);
            this.btnOK.Margin = new System.Windows.Forms.Padding(8, 8, 8, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Orientation = GraphicalCtrlDefine.enumOrientation.enVertical;
            this.btnOK.SelectColor = System.Drawing.Color.SkyBlue;
            this.btnOK.Shadow = false;
            this.btnOK.Shape = GraphicalCtrlDefine.enumShape.Rectangle;
            this.btnOK.Size = new System.Drawing.Size(253, 79);
            this.btnOK.Style = GraphicalCtrlDefine.enumStyle.Illumination;
            this.btnOK.TabIndex = 4;
            this.btnOK.TextAlign = GraphicalCtrlDefine.enumTextAlign.enCenter;
            this.btnOK.TextColor = System.Drawing.Color.White;
            this.btnOK.TextShadow = true;
            this.btnOK.TouchPanelMode = false;
            this.btnOK.OnClickEvent += new JaldaLor.GraphicalButton.EventHandlerButton(this.btnOK_OnClickEvent);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnBackSpace
            // 
            this.btnBackSpace.Animation = false;
            this.btnBackSpace.BackColor = System.Drawing.Color.Transparent;
            this.btnBackSpace.BaseColor = System.Drawing.Color.Gray;
            this.btnBackSpace.BrightRate = 50;
            this.btnBackSpace.Caption = "←";
            this.btnBackSpace.CornerRoundSize = 10;
            this.btnBackSpace.DebugMode = false;
            this.btnBackSpace.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnBackSpace.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.btnBackSpace.FontName = "HGCｺﾞｼｯｸE";
            this.btnBackSpace.FontSize = 14;
            this.btnBackSpace.ForeColor = System.Drawing.Color.White;
            this.btnBackSpace.GradationStyle = GraphicalCtrlDefine.enumGradationStyle.enDark;
            this.btnBackSpace.HueRate = 100;
            this.btnBackSpace.ID = -1;
            this.btnBackSpace.Image = null;
            this.btnBackSpace.LineColor = System.Drawing.Color.Black;
            this.btnBackSpace.LineWidth = 1;
            this.btnBackSpace.Location = new System.Drawing.Point(484, 217);
            this.btnBackSpace.Margin = new System.Windows.Forms.Padding(8, 8, 8, 8);
            this.btnBackSpace.Name = "btnBackSpace";
            this.btnBackSpace.Orientation = GraphicalCtrlDefine.enumOrientation.enVertical;
            this.btnBackSpace.SelectColor = System.Drawing.Color.SkyBlue;
            this.btnBackSpace.Shadow = false;
            this.btnBackSpace.Shape = GraphicalCtrlDefine.enumShape.Rectangle;
            this.btnBackSpace.Size = new System.Drawing.Size(98, 84);
            this.btnBackSpace.Style = GraphicalCtrlDefine.enumStyle.Illumination;
            this.btnBackSpace.TabIndex = 4;
            this.btnBackSpace.TextAlign = GraphicalCtrlDefine.enumTextAlign.enCenter;
            this.btnBackSpace.TextColor = System.Drawing.Color.White;
            this.btnBackSpace.TextShadow = true;
            this.btnBackSpace.TouchPanelMode = false;
            this.btnBackSpace.Click += new System.EventHandler(this.btnBackSpace_Click);
            // 
            // stTitle
            // 
            this.stTitle.Animation = false;
            this.stTitle.BackColor = System.Drawing.Color.Transparent;
            this.stTitle.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.stTitle.Blink = false;
            this.stTitle.BrightRate = 50;
            this.stTitle.Caption = "Emerency";
            this.stTitle.CornerRoundSize = 0;
            this.stTitle.DebugMode = false;
            this.stTitle.Emboss = false;
            this.stTitle.Font = new System.Drawing.Font("MS UI Gothic", 39.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.stTitle.FontName = "HGCｺﾞｼｯｸE";
            this.stTitle.FontSize = 28;
            this.stTitle.ForeColor = System.Drawing.Color.LightSalmon;
            this.stTitle.GradationStyle = GraphicalCtrlDefine.enumGradationStyle.enDark;
            this.stTitle.Header = false;
            this.stTitle.HueRate = 100;
            this.stTitle.ID = -1;
            this.stTitle.Image = null;
            this.stTitle.LineColor = System.Drawing.Color.Black;
            this.stTitle.LineWidth = 1;
            this.stTitle.Location = new System.Drawing.Point(36, 21);
            this.stTitle.Margin = new System.Windows.Forms.Padding(11);
            this.stTitle.Name = "stTitle";
            this.stTitle.Orientation = GraphicalCtrlDefine.enumOrientation.enHorizon;
            this.stTitle.SelectColor = System.Drawing.Color.SkyBlue;
            this.stTitle.Shadow = false;
            this.stTitle.Shape = GraphicalCtrlDefine.enumShape.Rectangle;
            this.stTitle.Size = new System.Drawing.Size(546, 53);
            this.stTitle.Style = GraphicalCtrlDefine.enumStyle.Flat;
            this.stTitle.TabIndex = 15;
            this.stTitle.TextAlign = GraphicalCtrlDefine.enumTextAlign.enLeft;
            this.stTitle.TextColor = System.Drawing.Color.White;
            this.stTitle.TextShadow = false;
            this.stTitle.TouchPanelMode = false;
            // 
            // stRange
            // 
            this.stRange.Animation = false;
            this.stRange.BackColor = System.Drawing.Color.Transparent;
            this.stRange.BaseColor = System.Drawing.Color.Transparent;
            this.stRange.Blink = false;
            this.stRange.BrightRate = 50;
            this.stRange.Caption = "0--120";
            this.stRange.CornerRoundSize = 0;
            this.stRange.DebugMode = false;
            this.stRange.Emboss = false;
            this.stRange.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.stRange.FontName = "HGCｺﾞｼｯｸE";
            this.stRange.FontSize = 18;
            this.stRange.ForeColor = System.Drawing.Color.Silver;
            this.stRange.GradationStyle = GraphicalCtrlDefine.enumGradationStyle.enDark;
            this.stRange.Header = false;
            this.stRange.HueRate = 100;
            this.stRange.ID = -1;
            this.stRange.Image = null;
            this.stRange.LineColor = System.Drawing.Color.Black;
            this.stRange.LineWidth = 1;
            this.stRange.Location = new System.Drawing.Point(148, 166);
            this.stRange.Margin = new System.Windows.Forms.Padding(11);
            this.stRange.Name = "stRange";
            this.stRange.Orientation = GraphicalCtrlDefine.enumOrientation.enHorizon;
            this.stRange.SelectColor = System.Drawing.Color.SkyBlue;
            this.stRange.Shadow = false;
            this.stRange.Shape = GraphicalCtrlDefine.enumShape.Rectangle;
            this.stRange.Size = new System.Drawing.Size(325, 31);
            this.stRange.Style = GraphicalCtrlDefine.enumStyle.Metalick;
            this.stRange.TabIndex = 15;
            this.stRange.TextAlign = GraphicalCtrlDefine.enumTextAlign.enRight;
            this.stRange.TextColor = System.Drawing.Color.White;
            this.stRange.TextShadow = false;
            this.stRange.TouchPanelMode = false;
            // 
            // btnDel
            // 
            this.btnDel.Animation = false;
            this.btnDel.BackColor = System.Drawing.Color.Transparent;
            this.btnDel.BaseColor = System.Drawing.Color.Gray;
            this.btnDel.BrightRate = 50;
            this.btnDel.Caption = "Del";
            this.btnDel.CornerRoundSize = 10;
            this.btnDel.DebugMode = false;
            this.btnDel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDel.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.btnDel.FontName = "HGCｺﾞｼｯｸE";
            this.btnDel.FontSize = 14;
            this.btnDel.ForeColor = System.Drawing.Color.White;
            this.btnDel.GradationStyle = GraphicalCtrlDefine.enumGradationStyle.enDark;
            this.btnDel.HueRate = 100;
            this.btnDel.ID = -1;
            this.btnDel.Image = null;
            this.btnDel.LineColor = System.Drawing.Color.Black;
            this.btnDel.LineWidth = 1;
            this.btnDel.Location = new System.Drawing.Point(484, 317);
            this.btnDel.Margin = new System.Windows.Forms.Padding(8, 8, 8, 8);
            this.btnDel.Name = "btnDel";
            this.btnDel.Orientation = GraphicalCtrlDefine.enumOrientation.enVertical;
            this.btnDel.SelectColor = System.Drawing.Color.SkyBlue;
            this.btnDel.Shadow = false;
            this.btnDel.Shape = GraphicalCtrlDefine.enumShape.Rectangle;
            this.btnDel.Size = new System.Drawing.Size(98, 84);
            this.btnDel.Style = GraphicalCtrlDefine.enumStyle.Illumination;
            this.btnDel.TabIndex = 4;
            this.btnDel.TextAlign = GraphicalCtrlDefine.enumTextAlign.enCenter;
            this.btnDel.TextColor = System.Drawing.Color.White;
            this.btnDel.TextShadow = true;
            this.btnDel.TouchPanelMode = false;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // GraphicalFormInputNumber 
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(610, 741);
            this.ControlBox = false;
            this.Controls.Add(this.stRange);
            this.Controls.Add(this.stTitle);
            this.Controls.Add(this.numPad);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnBackSpace);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.textNumber);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GraphicalFormInputNumber";
            this.Opacity = 0.9;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormInputNumber_KeyUp);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.TextBox textNumber;

        private GraphicalButton btnCancel;
        private GraphicalButton btnOK;
        private GraphicalNumPad numPad;
        private GraphicalButton btnBackSpace;
        private GraphicalStatic stTitle;
        private GraphicalStatic stRange;
        private GraphicalButton btnDel;

    }
}
