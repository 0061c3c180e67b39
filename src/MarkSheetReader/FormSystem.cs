using System;
using System.Windows.Forms;
using JaldaLor;

namespace MarkSheetReader
{
    /// <summary>
    /// Edits the values of GlobalObject.Instance.SystemData in place; the caller writes the ini
    /// on OK and reads it back on Cancel.
    /// </summary>
    public partial class FormSystem : ZalratoFormBase
    {
        public FormSystem()
        {
            InitializeComponent();
        }

        private void FormSystem_Load(object sender, EventArgs e)
        {
            var list = GlobalObject.Instance.SystemData.ParamList;
            this.numBoxs.Set(1, list.Count, list);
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
    }
}
