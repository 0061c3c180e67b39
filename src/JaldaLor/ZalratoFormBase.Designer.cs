namespace JaldaLor {
    partial class ZalratoFormBase {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を、破棄しない場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // ZalratoFormBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 410);
            this.Name = "ZalratoFormBase";
            this.Text = "ZalratoFormBase";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ZalratoFormBase_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ZalratoFormBase_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ZalratoFormBase_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ZalratoFormBase_MouseUp);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
