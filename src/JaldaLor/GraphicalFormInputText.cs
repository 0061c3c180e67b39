/*
 * A modal text-entry dialog with a title caption, a text box, an on-screen keyboard and OK and
 * Cancel buttons. The caller passes a title and starting text to the constructor, shows the form,
 * then reads GetInputString after it closes. The text box holds the working text: typed keys and
 * on-screen keys both change textInput.Text, and its TextChanged handler copies that into
 * _inputString. OK or Return closes with DialogResult.OK, and Cancel or Escape closes with
 * DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JaldaLor
{
    public partial class GraphicalFormInputText : ZalratoFormBase
    {
        private GraphicalCtrlDefine.enumStyle _style;

        // public property //

        public string GetInputString() { return _inputString; }

        private string _inputString = "";                         // 入力文字列記録用
        private Color _baseColor = Color.Gray;
        private Color _textColor = Color.White;

        public GraphicalFormInputText(string title, string inputstring)
        {
            InitializeComponent();
            this.SetEventHandler(this);

            this.SetStyle();

            _inputString            = inputstring;           // 入力された文字列

            this.textInput.SelectionStart = 0;

            // Draw Control //
            stTitle.Caption= title;
            // Assigning the text box raises TextChanged, which sets _inputString to this same
            // value again.
            this.textInput.Text = inputstring;
        }

        // スタイルの設定
        public override void SetStyle()
        {
            base.SetStyle();
        }

        //
        // properties
        //
        public GraphicalCtrlDefine.enumStyle Style 
        {
            get { return _style; }
            // These setters push the value to the keyboard and both buttons, but not to the title
            // or the text box, and keep a copy for the getter.
            set
            {
                keyBoard.Style = value;
                btnOK.Style = value;
                btnCancel.Style = value;
                _style = value;
            }
        }

        public Color BaseColor
        {
            get { return _baseColor; }
            set
            {
                keyBoard.BaseColor = value;
                btnOK.BaseColor = value;
                btnCancel.BaseColor = value;
                _baseColor = value;
            }
        }

        public Color TextColor
        {
            get { return _textColor; }
            set
            {
                keyBoard.TextColor = value;
                btnOK.TextColor = value;
                btnCancel.TextColor = value;
                _textColor = value;
            }
        }


        // データを画面に表示する。
        private void DispInputString()
        {
            this.textInput.Text = _inputString;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void GraphicalFormInputText_Load(object sender, EventArgs e)
        {
            StartPosition = FormStartPosition.CenterScreen;

            // Focus goes to the text box so physical keys reach textInput_KeyDown at once.
            this.textInput.Focus();
        }

        private void textInput_TextChanged(object sender, EventArgs e)
        {
            _inputString = this.textInput.Text;
        }

        private void keyBoard_OnKeyEvent(string str)
        {
        }

        private void textInput_KeyDown(object sender, KeyEventArgs e)
        {
            // キーボードでの入力
            if (e.KeyCode == Keys.Return)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            // キャンセル
            else if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        private void keyBoard_OnKeyEvent_1(string str)
        {
            // The keyboard reports the back key as the string "Back". It removes the last
            // character wherever the caret is, and does nothing when the text is empty.
            if (str == "Back")
            {
                // テキスト削除
                if (textInput.Text.Length > 0)
                {
                    textInput.Text = textInput.Text.Substring(0, textInput.Text.Length -1 );
                }
            }
            else
            {
                int idx = textInput.SelectionStart;
                int len = textInput.SelectionLength;

                string s_ = textInput.Text;

                // Example: with text "ABCDE", SelectionStart 1, SelectionLength 2 and key "x", the
                // middle branch gives "A" + "x" + "DE" = "AxDE". With no selection, the key text
                // is appended at the end.
                if (idx >= textInput.Text.Length)
                {
                    textInput.Text += str;              // 選択されていない
                }
                else if (len > 0)
                {
                    textInput.Text = s_.Substring(0, idx) + str + s_.Substring(idx + len);       // 選択がある場合
                }
                else
                {
                    textInput.Text += str;              // 選択されていない
                }
            }
        }
    }
}
