/*
 * Copies the fields of a cloned Question into the controls when the form loads. On OK it writes
 * the controls back into that clone and closes with DialogResult.OK. On Cancel it closes without
 * writing, so the clone keeps its loaded values and the caller should read Question only after OK.
 */
using System;
using System.Windows.Forms;
using JaldaLor;

namespace MarkSheetReader
{
    /// <summary>
    /// Edits one written-answer question. The question passed in is copied, so it changes only
    /// when the caller takes Question after OK; null starts from a new question.
    /// </summary>
    public partial class FormSetQuestion : ZalratoFormBase
    {
        public Question Question { get; private set; }

        public FormSetQuestion(Question question)
        {
            InitializeComponent();
            // The clone must exist before Load runs, because the Load handler reads every field
            // from Question; FormSetQuestionList relies on it to replace its list entry only when
            // OK comes back.
            this.Question = (question == null) ? new Question() : (Question)question.Clone();
        }

        private void FormSetQuestion_Load(object sender, EventArgs e)
        {
            // NumericUpDown.Value throws ArgumentOutOfRangeException if a stored number lies
            // outside that control's Minimum to Maximum range.
            numNumber.Value = Question.Number;
            txtTitle.Text = Question.Title;
            ckWritting.Checked = Question.Writting;
            numRowCount.Value = Question.RowCount;
            txtAnswer.Text = Question.Answer;
            numMaru.Value = Question.ScoreMaru;
            numSankaku1.Value = Question.ScoreSankaku1;
            numSankaku2.Value = Question.ScoreSankaku2;
            numSankaku3.Value = Question.ScoreSankaku3;
            numBatsu.Value = Question.ScoreBatsu;
        }

        /// <summary>OKボタンのクリックイベント</summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Each decimal from the spin boxes is cast to int, dropping any fraction.
            Question.Number = (int)numNumber.Value;
            Question.Title = txtTitle.Text;
            Question.Writting = ckWritting.Checked;
            Question.RowCount = (int)numRowCount.Value;
            Question.Answer = txtAnswer.Text;
            Question.ScoreMaru = (int)numMaru.Value;
            Question.ScoreSankaku1 = (int)numSankaku1.Value;
            Question.ScoreSankaku2 = (int)numSankaku2.Value;
            Question.ScoreSankaku3 = (int)numSankaku3.Value;
            Question.ScoreBatsu = (int)numBatsu.Value;
            // DialogResult is set before Close so that ShowDialog returns OK to the caller.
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
