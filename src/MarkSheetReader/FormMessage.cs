using System;
using System.Windows.Forms;
using JaldaLor;

namespace MarkSheetReader
{
    /// <summary>
    /// A message with OK and Cancel; ShowDialog returns OK only when OK is pressed.
    /// </summary>
    public partial class FormMessage : ZalratoFormBase
    {
        public FormMessage(string title, string message)
        {
            InitializeComponent();
            this.lblTitle.Text = title;
            this.lblMessage.Text = message;
        }

        /// <summary>OKボタンのクリックイベント</summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>キャンセルボタンのクリックイベント</summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
