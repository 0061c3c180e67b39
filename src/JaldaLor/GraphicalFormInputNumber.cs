/*
 * A modal number-entry dialog. It edits a display string through the number pad, the backspace and
 * clear buttons, or typing in the text box. On OK or Enter it parses that string by the wrapped
 * value's type and stores it; if parsing fails or SetValue returns false, it shows a warning and
 * stays open. Each constructor gets or builds a ZalratoValueBase, fills the title and range
 * captions from it, and seeds dispStr. Every edit path changes dispStr and then calls DipsNumber
 * to copy it into the text box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace JaldaLor
{
    public partial class GraphicalFormInputNumber : ZalratoFormBase
    {
        /// <summary>
        /// The value being edited; DataSet hands the accepted input to its SetValue, and the first
        /// constructor keeps the caller's object here.
        /// </summary>
        private ZalratoValueBase _value;
        /// <summary>
        /// The working text that all handlers change; GetValue and DataSet parse this, not the text
        /// box directly.
        /// </summary>
        private string dispStr = "";
        /// <summary>
        /// True until the first number-pad key, so that a first number key replaces the preset
        /// value instead of being appended to it.
        /// </summary>
        private bool _firstInput = true;
        

        public GraphicalFormInputNumber(ZalratoValueBase value)
        {
            // InitializeComponent has to run first because it creates stTitle, stRange and
            // textNumber, which the lines below fill.
            InitializeComponent();
            SetEventHandler(this);
            SetStyle();
 
            _value = value;
            
            stTitle.Caption = _value.GetTitle();
            stRange.Caption = _value.GetRangeString();
            dispStr = _value.ToString();
            DipsNumber();
        }

         public GraphicalFormInputNumber(double param, double max, double min, string description = "")
        {
            InitializeComponent();
            SetEventHandler(this);
            SetStyle();

            // Wraps the raw numbers in a ZalratoValueDouble so that DataSet later takes its double
            // branch; max is passed ahead of min.
            _value = new ZalratoValueDouble(description, "value", "key", max, min, param);

            stTitle.Caption = _value.GetTitle();
            stRange.Caption = _value.GetRangeString();
            dispStr = _value.ToString();
            DipsNumber();
        }


        public GraphicalFormInputNumber(int param, int max, int min, string description = "")
        {
            InitializeComponent();
            SetEventHandler(this);
            SetStyle();

            // Same as the double overload, but DataSet will take its int branch, so decimal input
            // fails on OK.
            _value= new ZalratoValueInt(description, "value", "key", max, min, param);


            stTitle.Caption = _value.GetTitle();
            stRange.Caption = _value.GetRangeString();
            dispStr = _value.ToString();
            DipsNumber();
        }

         public override void SetStyle()
        {
            base.SetStyle();
        }

        /// <summary>
        /// Returns 0 with the parsed number, or -1 with 0.0 if dispStr does not parse, such as
        /// "1+2"; unlike DataSet it neither checks a range nor touches _value.
        /// </summary>
        public int GetValue(out double value)
        {
            value = 0.0;

            try
            {
                value = double.Parse(dispStr);
            }
            catch (Exception)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Integer variant: "12" gives 12 and 0, while "12.5" gives -1 and 0.
        /// </summary>
        public int GetValue(out int value)
        {
            value = 0;

            try
            {
                value = int.Parse(dispStr);
            }
            catch (Exception)
            {
                return -1;
            }
            return 0;
        }



        //--------------------------------------------------------------
        //外部からボタンタイプを変更したいときに

        public GraphicalCtrlDefine.enumStyle Style
        {
            set
            {
                numPad.Style = value;

                btnBackSpace.Style = value;
                
                btnDel.Style = value;

                btnOK.Style = value;
                btnCancel.Style = value;
            }
        }

        public Color BaseColor
        {
            // Write-only; like Style and TextColor it reaches the pad and the four buttons but not
            // the captions or the text box.
            set
            {
                numPad.BaseColor = value;
                btnBackSpace.BaseColor = value;
                btnDel.BaseColor = value;

                btnOK.BaseColor = value;
                btnCancel.BaseColor = value;
            }
        }

        public Color TextColor
        {
            set
            {
                numPad.TextColor = value;
                btnBackSpace.TextColor = value;
                btnDel.TextColor = value;

                btnOK.TextColor = value;
                btnCancel.TextColor = value;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            FinalProc();
        }

        /// <summary>
        /// Shared by the OK button and both Enter-key handlers; on failure dispStr is left as it
        /// was so the user can correct it.
        /// </summary>
        private void FinalProc()
        {
            bool result = DataSet();

            if (!result)
            {
                using (GraphicalFormWarning warn = new GraphicalFormWarning("値が範囲外です"))
                {
                    warn.ShowDialog();
                }
                return;
            }

            //OKボタンが押されたときはダイアログの戻り値をOKにする
            DialogResult = DialogResult.OK;
            Close();
        }

        private bool DataSet()
        {
            bool returnVal = false;

            // Only int, double and byte are handled; any other type leaves returnVal false, so
            // FinalProc warns. For byte, "300" fails TryParse and also warns.
            Type valueType = _value.GetValueType();
            if (valueType == typeof(int))
            {
                int param = 0;
                bool isOK = int.TryParse(dispStr, out param);
                if (isOK)
                {
                    returnVal = _value.SetValue(param);
                }
            }
            else if (valueType == typeof(double ))
            {
                double param = 0.0;
                bool isOK = double.TryParse(dispStr, out param);
                if (isOK)
                {
                    returnVal = _value.SetValue(param);
                }
            }
            else if (valueType == typeof(byte))
            {
                byte param = 0;
                bool isOK = byte.TryParse(dispStr, out param);
                if (isOK)
                {
                    returnVal = _value.SetValue(param);
                }

            }


            return returnVal;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            //Cancelボタンを押されたときはダイアログの戻り値をCancelにする
            DialogResult = DialogResult.Cancel;

            Close();
        }


        /// <summary>
        /// "DEL" drops the last character and can leave an empty string. "=" evaluates dispStr only
        /// if it is not a plain number but passes CheckCulcString, so "2+3" becomes "5". A display
        /// of "0", or a first key that CheckNum accepts other than "-", replaces the text: with a
        /// preset of "45", first key "7" gives "7". Any other key is appended, so "7" then "+"
        /// gives "7+".
        /// </summary>
        private void numPad_OnKeyEvent(string str)
        {
            if (str == "DEL")
            {
                if (dispStr.Length > 0)
                    dispStr = dispStr.Substring(0, dispStr.Length - 1);
            }
            else if (str == "=")
            {
                if (!ZalratoStringManager.CheckNum(dispStr) && ZalratoStringManager.CheckCulcString(dispStr))
                {
                    double sum = ZalratoStringManager.Calculate(dispStr);
                    dispStr = sum.ToString();
                }
            }
            else if (dispStr == "0" || (_firstInput && ZalratoStringManager.CheckNum(str) && str != "-" ) )
            {
                dispStr = str;
            }
            else
            {
                dispStr += str;
            }
            DipsNumber();
            // Cleared after any key, including "DEL" and "=", so only the very first press can
            // replace.
            _firstInput = false;

        }

        private void DipsNumber()
        {
            textNumber.Text = dispStr;
        }


        /// <summary>
        /// Never empties the display: "12" becomes "1" and "5" becomes "0"; an already empty string
        /// stays empty.
        /// </summary>
        private void btnBackSpace_Click(object sender, EventArgs e)
        {
            if (dispStr.Length > 1)
            {
                dispStr = dispStr.Substring(0, dispStr.Length - 1);
            }
            else if (dispStr.Length == 1)
            {
                dispStr = "0";
            }
            DipsNumber();

        }

        /// <summary>
        /// Clears to "0", which the number pad then overwrites on its next key rather than
        /// appending to.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            dispStr = "0";
            DipsNumber();

        }

        private void FormInputNumber_KeyUp(object sender, KeyEventArgs e)
        {
            // Enterキーが押された場合の処理-----
            if (e.KeyCode == Keys.Return)
            {
                FinalProc();
            }
            //-----------------------------------
        }

        private void textNumber_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter submits whatever dispStr holds at that moment.
            if (e.KeyCode == Keys.Return)
            {
                FinalProc();
                return;
            }
            else if (ZalratoStringManager.CheckCulcString(textNumber.Text))
            {
                dispStr = textNumber.Text;
            }
            else
            {
                e.Handled = true;
                return;
            }
        }

        private void numPad_Load(object sender, EventArgs e)
        {

        }

        private void btnOK_OnClickEvent(object sender, GraphicalButton.EventArgsButton e)
        {


        }

        }
}
