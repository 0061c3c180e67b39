namespace MarkSheetReader
{
    partial class FormSetQuestionList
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.listQuestion = new System.Windows.Forms.ListView();
            this.lblFirstNumber = new System.Windows.Forms.Label();
            this.numFirstNumber = new System.Windows.Forms.NumericUpDown();
            this.lblIdentityColumn = new System.Windows.Forms.Label();
            this.numIdentityColumn = new System.Windows.Forms.NumericUpDown();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numFirstNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIdentityColumn)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.White;
            this.lblTitle.Font = new System.Drawing.Font("Noto Serif Cond", 24F);
            this.lblTitle.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(776, 50);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "記述問題";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // listQuestion
            // 
            this.listQuestion.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.listQuestion.FullRowSelect = true;
            this.listQuestion.GridLines = true;
            this.listQuestion.HideSelection = false;
            this.listQuestion.Location = new System.Drawing.Point(12, 70);
            this.listQuestion.MultiSelect = false;
            this.listQuestion.Name = "listQuestion";
            this.listQuestion.Size = new System.Drawing.Size(620, 340);
            this.listQuestion.TabIndex = 1;
            this.listQuestion.UseCompatibleStateImageBehavior = false;
            this.listQuestion.View = System.Windows.Forms.View.Details;
            this.listQuestion.Columns.Add("番号", 60);
            this.listQuestion.Columns.Add("記述", 70);
            this.listQuestion.Columns.Add("行数", 60);
            this.listQuestion.Columns.Add("正解", 160);
            this.listQuestion.Columns.Add("〇", 60);
            this.listQuestion.Columns.Add("△1", 60);
            this.listQuestion.Columns.Add("△2", 60);
            this.listQuestion.Columns.Add("△3", 60);
            this.listQuestion.Columns.Add("×", 60);
            this.listQuestion.DoubleClick += new System.EventHandler(this.btnEdit_Click);
            // 
            // lblFirstNumber
            // 
            this.lblFirstNumber.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.lblFirstNumber.ForeColor = System.Drawing.Color.White;
            this.lblFirstNumber.Location = new System.Drawing.Point(12, 420);
            this.lblFirstNumber.Name = "lblFirstNumber";
            this.lblFirstNumber.Size = new System.Drawing.Size(200, 36);
            this.lblFirstNumber.Text = "先頭の問題番号";
            this.lblFirstNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numFirstNumber
            // 
            this.numFirstNumber.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.numFirstNumber.Location = new System.Drawing.Point(220, 424);
            this.numFirstNumber.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numFirstNumber.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numFirstNumber.Name = "numFirstNumber";
            this.numFirstNumber.Size = new System.Drawing.Size(150, 26);
            this.numFirstNumber.TabIndex = 2;
            // 
            // lblIdentityColumn
            // 
            this.lblIdentityColumn.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.lblIdentityColumn.ForeColor = System.Drawing.Color.White;
            this.lblIdentityColumn.Location = new System.Drawing.Point(12, 456);
            this.lblIdentityColumn.Name = "lblIdentityColumn";
            this.lblIdentityColumn.Size = new System.Drawing.Size(200, 36);
            this.lblIdentityColumn.Text = "先頭の問題の列";
            this.lblIdentityColumn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numIdentityColumn
            // 
            this.numIdentityColumn.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.numIdentityColumn.Location = new System.Drawing.Point(220, 460);
            this.numIdentityColumn.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numIdentityColumn.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numIdentityColumn.Name = "numIdentityColumn";
            this.numIdentityColumn.Size = new System.Drawing.Size(150, 26);
            this.numIdentityColumn.TabIndex = 3;
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.btnAdd.ForeColor = System.Drawing.Color.White;
            this.btnAdd.Location = new System.Drawing.Point(642, 70);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(146, 60);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "追加";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEdit.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.btnEdit.ForeColor = System.Drawing.Color.White;
            this.btnEdit.Location = new System.Drawing.Point(642, 140);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(146, 60);
            this.btnEdit.TabIndex = 5;
            this.btnEdit.Text = "編集";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.btnDelete.ForeColor = System.Drawing.Color.White;
            this.btnDelete.Location = new System.Drawing.Point(642, 210);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(146, 60);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "削除";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(490, 500);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(146, 60);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(642, 500);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(146, 60);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormSetQuestionList
            // 
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.ClientSize = new System.Drawing.Size(800, 572);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.numIdentityColumn);
            this.Controls.Add(this.lblIdentityColumn);
            this.Controls.Add(this.numFirstNumber);
            this.Controls.Add(this.lblFirstNumber);
            this.Controls.Add(this.listQuestion);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSetQuestionList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.Load += new System.EventHandler(this.FormSetQuestionList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numFirstNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIdentityColumn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ListView listQuestion;
        private System.Windows.Forms.Label lblFirstNumber;
        private System.Windows.Forms.NumericUpDown numFirstNumber;
        private System.Windows.Forms.Label lblIdentityColumn;
        private System.Windows.Forms.NumericUpDown numIdentityColumn;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
