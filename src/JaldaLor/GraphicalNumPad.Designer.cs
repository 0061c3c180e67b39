namespace JaldaLor
{
	partial class GraphicalNumPad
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
			this.SuspendLayout();
			// 
			// GraphicalNumPad
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "GraphicalNumPad";
			this.Size = new System.Drawing.Size(505, 458);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphicalNumPad_Paint);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GraphicalNumPad_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GraphicalNumPad_MouseUp);
			this.ResumeLayout(false);
		}
	}
}
