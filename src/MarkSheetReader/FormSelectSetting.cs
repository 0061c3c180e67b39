/*
 * Fills a list with recipe names on Load and reports which one the user picked by its zero-based
 * position. OK, or a double-click on the list, closes with DialogResult.OK, and Cancel closes with
 * DialogResult.Cancel.
 */
using System;
using System.Windows.Forms;
using JaldaLor;

namespace MarkSheetReader
{
    /// <summary>
    /// Lists the recipes of SettingManager.getRecipeList() to choose one.
    /// </summary>
    public partial class FormSelectSetting : ZalratoFormBase
    {
        public FormSelectSetting()
        {
            InitializeComponent();
        }

        /// <summary>選択したレシピの番号（未選択は-1）</summary>
        public int getSelectSetting()
        {
            return this.listRecipe.SelectedIndex;
        }

        private void FormSelectSetting_Load(object sender, EventArgs e)
        {
            int no = 0;
            foreach (var name in SettingManager.getRecipeList())
            {
                // The number shown is one more than the index, so the first recipe appears as
                // "1:name" but getSelectSetting returns 0 for it.
                this.listRecipe.Items.Add((no + 1) + ":" + name);
                no++;
            }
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
