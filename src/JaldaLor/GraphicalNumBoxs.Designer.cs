namespace JaldaLor
{
	partial class GraphicalNumBoxs
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Panel panel;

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
			this.panel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// panel
			// 
			this.panel.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel.Location = new System.Drawing.Point(41, 31);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(281, 229);
			this.panel.TabIndex = 0;
			// 
			// GraphicalNumBoxs
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel);
			this.Name = "GraphicalNumBoxs";
			this.Size = new System.Drawing.Size(378, 303);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphicalNumBoxs_Paint);
			this.Resize += new System.EventHandler(this.GraphicalNumBoxs_Resize);
			this.ResumeLayout(false);
		}
	}
}
