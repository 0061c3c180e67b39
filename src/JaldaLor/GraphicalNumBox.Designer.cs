namespace JaldaLor
{
	partial class GraphicalNumBox
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.ColorDialog colorDialog;

		private void InitializeComponent()
		{
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.SuspendLayout();
			// 
			// GraphicalNumBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "GraphicalNumBox";
			this.Size = new System.Drawing.Size(336, 48);
			this.Load += new System.EventHandler(this.GraphicalNumBox_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphicalNumBox_Paint);
			this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.GraphicalNumBox_MouseDoubleClick);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GraphicalNumBox_MouseDown);
			this.MouseEnter += new System.EventHandler(this.GraphicalNumBox_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.GraphicalNumBox_MouseLeave);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GraphicalNumBox_MouseUp);
			this.ResumeLayout(false);
		}
	}
}
