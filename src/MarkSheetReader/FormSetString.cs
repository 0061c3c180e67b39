/*
 * Shows a titled text box filled with a starting string. The string is held until Load puts it in
 * the box. OK, or Enter through AcceptButton, and Cancel both only set DialogResult and close.
 * getInputString() returns whatever the box holds, so the caller decides from the result whether
 * to use it.
 */
using System;
using System.Windows.Forms;
using JaldaLor;

namespace MarkSheetReader
{
    /// <summary>
    /// Asks for one line of text, such as the name a recipe is saved under.
    /// </summary>
    public partial class FormSetString : ZalratoFormBase
    {
        private string _text;

        public FormSetString(string title, string text)
        {
            InitializeComponent();
            this.lblTitle.Text = title;
            _text = text;
        }

        /// <summary>入力された文字列</summary>
        public string getInputString()
        {
            // Reads the box directly, so it returns the typed text after Cancel too.
            return this.txtInput.Text;
        }

        /// <summary>ダイアログが表示したきに行う処理</summary>
        private void FormSetString_Load(object sender, EventArgs e)
        {
            this.txtInput.Text = _text;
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
