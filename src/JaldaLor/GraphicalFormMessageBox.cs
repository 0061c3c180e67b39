/*
 * A modal message dialog that shows one caption with OK and Cancel buttons. The constructor stores
 * the text, and the Load handler puts it on the caption. Callers can hide Cancel, relabel the
 * buttons Yes and No, or make the button handlers close the form themselves.
 */
using System;
using System.Windows.Forms;

namespace JaldaLor
{
    public partial class GraphicalFormMessageBox : ZalratoFormBase
    {
        string message;

        /// <summary>
        /// False unless SetOkCancelClose(true) is called. While false, the handlers only set
        /// DialogResult, which ends the dialog when it is shown with ShowDialog.
        /// </summary>
        bool bOkCancelClose;

        public GraphicalFormMessageBox(string message)
        {
            InitializeComponent();
            this.SetEventHandler(this);
            this.SetStyle();

            this.message = message;
            // Enter and Escape then click OK and Cancel.
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        // Load
        private void FormMessageBox_Load(object sender, EventArgs e)
        {
            // メッセージ表示 //
            stMessage.Caption = message;
        }

        // 終了ボタン
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;

            if (bOkCancelClose)
            {
                this.Close();
            }
        }

        // ＯＫ
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;

            if (bOkCancelClose)
            {
                this.Close();
            }

        }

        // ボタンの表示関係 //

        public void SetVisibleCancel(bool bVisible)
        {
            this.btnCancel.Visible = bVisible;
        }

        public void SetOkCancelClose(bool bUse)
        {
            bOkCancelClose = bUse;
        }

        public void SetDispYesNo()
        {
            // Only the captions change; Yes still returns OK and No still returns Cancel.
            btnOK.Caption = "Yes";
            btnCancel.Caption = "No";
        }
    }
}
