using System;
using System.Windows.Forms;

namespace JaldaLor
{
    /// <summary>
    /// A warning with one OK button, in the look of GraphicalFormMessageBox.
    /// </summary>
    public partial class GraphicalFormWarning : ZalratoFormBase
    {
        string message;

        public GraphicalFormWarning(string message)
        {
            InitializeComponent();
            this.SetEventHandler(this);
            this.SetStyle();

            this.message = message;
            // Enter and Escape both close it through OK.
            this.AcceptButton = btnOK;
            this.CancelButton = btnOK;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        private void FormWarning_Load(object sender, EventArgs e)
        {
            stMessage.Caption = message;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
