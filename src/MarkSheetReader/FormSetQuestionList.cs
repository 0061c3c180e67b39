/*
 * Keeps a private list of cloned questions that the add, edit and delete buttons change, redrawing
 * the ListView after each change. Add and edit run FormSetQuestion modally and keep its result
 * only on OK. OK also writes the two numbers into the caller's Setting; Cancel leaves Setting
 * alone. The list is changed before either button is pressed, so callers must check DialogResult
 * before taking getData().
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JaldaLor;

namespace MarkSheetReader
{
    /// <summary>
    /// The written-answer questions of a recipe: add, edit and delete them on a copy of the list,
    /// which getData() returns, and set where question numbers start among the answer columns.
    /// The setting changes only on OK.
    /// </summary>
    public partial class FormSetQuestionList : ZalratoFormBase
    {
        /// <summary>
        /// Owns clones of the caller's questions, so edits never reach the caller's objects.
        /// </summary>
        private List<Question> _list = new List<Question>();
        /// <summary>
        /// The caller's own object, not a copy; btnOK_Click writes into it directly.
        /// </summary>
        private Setting _setting;

        public FormSetQuestionList(List<Question> list, Setting setting)
        {
            InitializeComponent();
            foreach (var item in list)
            {
                // A null list argument would throw here before the form is shown.
                _list.Add((Question)item.Clone());
            }
            _setting = setting;
        }

        /// <summary>編集後の問題リスト</summary>
        public List<Question> getData()
        {
            // Returns the live working list, not a copy, and it holds the edits even after Cancel.
            return _list;
        }

        private void FormSetQuestionList_Load(object sender, EventArgs e)
        {
            // Both spin boxes accept 0 to 1000, so a stored value outside that range throws here.
            numFirstNumber.Value = _setting.QuestionFirstNumber;
            numIdentityColumn.Value = _setting.IdentityColumnNum;
            dispList();
        }

        private void dispList()
        {
            // Rebuilding every row keeps ListView row i matching _list[i], which selectedIndex()
            // and the edit and delete handlers depend on.
            listQuestion.Items.Clear();
            foreach (var item in _list)
            {
                listQuestion.Items.Add(new ListViewItem(item.ToStringArray()));
            }
        }

        private int selectedIndex()
        {
            // MultiSelect is off, so at most one index is selected; -1 means nothing is selected.
            return (listQuestion.SelectedIndices.Count > 0) ? listQuestion.SelectedIndices[0] : -1;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog only after f.Question has been read.
            using (FormSetQuestion f = new FormSetQuestion(null))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    _list.Add(f.Question);
                    dispList();
                }
            }
        }

        /// <summary>
        /// Also runs on a double-click of the list.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            int index = selectedIndex();
            if (index < 0)
            {
                return;
            }
            // The dialog clones this entry, so _list is unchanged unless OK replaces it below.
            using (FormSetQuestion f = new FormSetQuestion(_list[index]))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    _list[index] = f.Question;
                    dispList();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            int index = selectedIndex();
            if (index >= 0)
            {
                // Deletes at once, with no confirmation.
                _list.RemoveAt(index);
                dispList();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The only place the Setting is written.
            _setting.QuestionFirstNumber = (int)numFirstNumber.Value;
            _setting.IdentityColumnNum = (int)numIdentityColumn.Value;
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
