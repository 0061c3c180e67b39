/*
 * Runs a scoring screen. The user picks a folder, either through the dialog or by dropping it on
 * the folder button, and picks one setting, or a front and a back setting when the form is built
 * for two-sided sheets. Start hands these to a ThreadScoring worker. A 200 ms timer then polls the
 * worker to grey out the buttons and show its step message. Once EndFlag is raised, the timer
 * builds the headers and fills the lists from GlobalObject's result list; in two-sided mode, even
 * entries are fronts and odd entries are backs. The results can then be saved as CSV or passed to
 * the written-question check form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using JaldaLor;

namespace MarkSheetReader
{
    public partial class FormScoring : ZalratoFormBase
    {
        private Bitmap _bmp = null;
        private Setting _setting = null;
        private Setting _setting2 = null;
        /// <summary>
        /// Set once by the constructor. True shows the second setting, combo, button and list, and
        /// makes the result list hold two entries per sheet.
        /// </summary>
        private bool _bBoth = false;

        /// <summary>
        /// Stays empty until a folder is chosen or dropped; btnStart_Click checks that it exists
        /// before any run.
        /// </summary>
        private string _folder = "";
        /// <summary>
        /// An empty name means no setting has been picked for that side; btnStart_Click uses this,
        /// not a null check, to refuse to start.
        /// </summary>
        private string _settingName = "";
        private string _settingName2 = "";

        /// <summary>
        /// The form never waits on this worker; it only reads its status, StepMsg and EndFlag from
        /// timer1_Tick.
        /// </summary>
        ThreadScoring _thread = new ThreadScoring();


        ZalratoMemoryColor memColor = new ZalratoMemoryColor(10, 10, 24);
        ZalratoMemoryGray memGray = new ZalratoMemoryGray(10, 10);
        ZalratoMemoryGray memMono = new ZalratoMemoryGray(10, 10);

        public FormScoring(bool both)
        {
            InitializeComponent();
            _thread.SetParent(this);
            _bBoth = both;
            dispControl();
        }

        private void dispControl()
        {
            this.btnSelectRecipe2.Visible = _bBoth;
            this.cmbWritting2.Visible = _bBoth;
            this.btnWriting2.Visible = _bBoth;
            this.lblRecipe2.Visible = _bBoth;
            this.listScore2.Visible = _bBoth;

            // In the one-sided layout the second column is hidden. The first column's buttons take
            // the folder button's width (239 in the designer), and listScore doubles from 358 to
            // 716 pixels to cover the space listScore2 would use.
            if (!_bBoth)
            {
                int width = this.btnSelectFolder.Width;
                this.btnSelectRecipe.Width = width;
                this.cmbWritting.Width = width;
                this.btnWriting.Width = width;

                this.listScore.Height *= 2;
            }


            this.lblOmote.Visible = _bBoth;
            this.lblUra.Visible = _bBoth;
            this.lblOmote2.Visible = _bBoth;
            this.lblUra2.Visible = _bBoth;

        }

        private void FormScoring_Load(object sender, EventArgs e)
        {
            this.btnSelectFolder.AllowDrop = true;
            // Dropping a folder on the button works as an alternative to the dialog.
            this.btnSelectFolder.DragEnter += new DragEventHandler(btnSelectFolder_DragEnter);
            this.btnSelectFolder.DragDrop += new DragEventHandler(btnSelectFolder_DragDrop);
        }

        private void btnSelectFolder_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            // Only a single dropped item is taken, and more than one is ignored. The path is not
            // checked here, so a dropped file is stored and later refused by btnStart_Click's
            // Directory.Exists test.
            if (files.Length == 1)
            {
                _folder = files[0];
                disp();
            }
        }


        private void btnSelectFolder_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Any file-drop payload shows the drop cursor; the number of items is checked only
                // on drop.
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }



        private void makeHeader()
        {
            // Front columns come from the result at index 0 and back columns from index 1;
            // listScore2 is touched only when a back setting exists.
            makeHeader(this.listScore, _setting, 0);

            if (_setting2 != null)
            {
                makeHeader(this.listScore2, _setting2, 1);
            }
        }

        /// <summary>
        /// The column layout comes from the result at index ansNo: 0 is the first sheet's front and
        /// 1 is its back. A failed sheet has no answers, so the next sheet of the same side is taken.
        /// Each part gets as many columns as that result has answers. If no such result exists,
        /// such as the back of a folder of one image, the method returns and the existing columns
        /// stay unchanged.
        /// </summary>
        private void makeHeader(ListView listView, Setting setting, int ansNo)
        {
            // For example, in two-sided mode with the first two back sheets failed, ansNo goes 1,
            // 3, 5 and stays on back sheets.
            while (ansNo < GlobalObject.Instance.ResultList.Count && GlobalObject.Instance.ResultList[ansNo].Fail)
            {
                ansNo += _bBoth ? 2 : 1;
            }
            if (GlobalObject.Instance.ResultList.Count <= ansNo)
            {
                return;
            }

            Result result = GlobalObject.Instance.ResultList[ansNo];

            listView.FullRowSelect = true;
            listView.GridLines = true;
            listView.Sorting = System.Windows.Forms.SortOrder.None;
            listView.View = System.Windows.Forms.View.Details;
            // Columns are rebuilt from scratch after each run, so a setting with a different
            // layout never keeps old headers.
            listView.Columns.Clear();

            List<ColumnHeader> listHd = new List<ColumnHeader>();

            ColumnHeader chFileName = new ColumnHeader();
            chFileName.Text = "名前";
            chFileName.Width = 250;
            listHd.Add(chFileName);

            ColumnHeader chFail = new ColumnHeader();
            chFail.Text = "失敗";
            chFail.Width = 100;
            listHd.Add(chFail);


            for (int secNo = 0; secNo < setting.SectionList.Count; secNo++)
            {
                Section sec = setting.SectionList[secNo];

                for (int partNo = 0; partNo < sec.PartRectList.Count; partNo++)
                {
                    // The answer count is read from the result, not the setting, while the
                    // result's sections and parts are indexed by the setting's positions, so both
                    // must have the same shape.
                    for (int ansNo1 = 0; ansNo1 < result.SectionList[secNo].PartList[partNo].AnswerList.Count; ansNo1++)
                    {
                        // The label is one-based section-part-answer: secNo 0, partNo 1, ansNo1 2
                        // gives "1-2-3".
                        string txt = string.Format("{0}-{1}-{2}", secNo + 1, partNo + 1, ansNo1 + 1);
                        ColumnHeader ch = new ColumnHeader();
                        ch.Text = txt;
                        ch.Width = 80;


                        listHd.Add(ch);

                    }
                }
            }




            listView.Columns.AddRange(listHd.ToArray());
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSelectFolder_Click(object sender, EventArgs e)
        {
            SystemData sysData = GlobalObject.Instance.SystemData;
            this.openFileDialog1.Title = "フォルダを選択してください。";
            // OpenFileDialog serves as a folder picker. The dummy name SelectFolder, with
            // CheckFileExists off, lets OK be pressed in any folder, and GetDirectoryName then
            // drops that name to leave the folder path.
            this.openFileDialog1.InitialDirectory = sysData.SavePath.String;
            this.openFileDialog1.FileName = "SelectFolder";
            this.openFileDialog1.Filter = "Folder|.";
            this.openFileDialog1.CheckFileExists = false;
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                _folder = System.IO.Path.GetDirectoryName(this.openFileDialog1.FileName);
                this.disp();
                // Stored back so the next dialog opens in the same folder.
                sysData.SavePath.String = _folder;
                
            }
        }

        private void disp()
        {
            this.lblFolder.Text = _folder;
            this.lblRecipe.Text = _settingName;
            this.lblRecipe2.Text = _settingName2;
        }

        private void btnSelectRecipe_Click(object sender, EventArgs e)
        {
            using (FormSelectSetting form = new FormSelectSetting())
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // A negative index means nothing was selected in the dialog, so nothing
                    // changes.
                    int index = form.getSelectSetting();
                    if (index >= 0)
                    {
                        // The selected index is taken as a position in SettingManager's recipe
                        // list.
                        string name = SettingManager.getRecipeList()[index];
                        Image outImg = null;
                        // Both recipe buttons share this handler, and the sender decides whether
                        // the front or the back slot is filled. Load also replaces memColor
                        // through its out parameter; the image it returns is not used here.
                        if (sender == this.btnSelectRecipe)
                        {
                            _setting = SettingManager.Load(name, out outImg, out this.memColor);
                            _settingName = name;
                            setCmb(0);
                        }
                        else
                        {
                            _setting2 = SettingManager.Load(name, out outImg, out this.memColor);
                            _settingName2 = name;
                            setCmb(1);
                        }
                        disp();
                    }
                }
            }
        }


        private ComboBox getCombo(int no)
        {
            if (no == 0)
            {
                return this.cmbWritting;
            }
            else
            {
                return this.cmbWritting2;
            }
        }

        private Setting getSetting(int no)
        {
            if (no == 0)
            {
                return _setting;
            }
            else
            {
                return _setting2;
            }
        }

        /// <summary>
        /// Combo entries follow QuestionList order, so the selected combo index is also the
        /// question's position, which btnWriting_Click passes on to FormCheckWritting.
        /// </summary>
        private void setCmb(int no)
        {
            ComboBox cmb = this.getCombo(no);
            cmb.Items.Clear();

            Setting setting = this.getSetting(no);

            foreach (var item in setting.QuestionList)
            {
                string qNo = item.Number.ToString();
                cmb.Items.Add(qNo);
            }
            if (cmb.Items.Count > 0)
            {
                // Preselects the first question so a usable index exists; an empty list leaves
                // SelectedIndex at -1.
                cmb.SelectedIndex = 0;
            }
        }


        private void btnStart_Click(object sender, EventArgs e)
        {
            if (Directory.Exists(_folder) == false)
            {
                using (FormMessage form = new FormMessage("エラー", "フォルダを選択してください"))
                {
                    form.ShowDialog();
                }
                return;
            }

            // Two-sided reading needs the back setting too; one-sided reading passes a null
            // _setting2 on as it is.
            if (_settingName == "" || (_bBoth && _settingName2 == ""))
            {
                using (FormMessage form = new FormMessage("エラー", "設定を選択してください"))
                {
                    form.ShowDialog();
                }
                return;
            }

            _thread.setParam(_folder, _setting, _setting2);
            _thread.ThreadStart();
            // Called at once so the buttons follow the worker's new status without waiting for the
            // next timer tick.
            this.enableButton();

        }

        private void enableButton()
        {
            // Each action that changes the folder, the settings or the results is allowed only
            // while the worker is in its initial state; the close button stays enabled throughout.
            this.btnSelectFolder.Enabled = _thread.IsStatusInit();
            this.btnSelectRecipe.Enabled = _thread.IsStatusInit();
            this.btnSelectRecipe2.Enabled = _thread.IsStatusInit();
            this.btnStart.Enabled = _thread.IsStatusInit();
            this.btnSave.Enabled = _thread.IsStatusInit();
            this.btnWriting.Enabled = _thread.IsStatusInit();
            this.btnWriting2.Enabled = _thread.IsStatusInit();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            enableButton();
            dispStepMsg();

            // EndFlag is cleared after the lists are rebuilt, so one finished run fills them once
            // rather than on every tick.
            if (_thread.EndFlag)
            {
                makeHeader();
                dispList();
                _thread.EndFlag = false;
            }
        }

        private void dispStepMsg()
        {
            lblStepMsg.Text = _thread.StepMsg;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.saveFileDialog1.FileName = "*.csv";
            this.saveFileDialog1.Filter = "CSV File|*.csv";
            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string path = this.saveFileDialog1.FileName;
                int iRet = 0;
                if (_bBoth)
                {
                    iRet = GlobalObject.Instance.WriteResult(path, _setting, _setting2);
                }
                else
                {
                    // One-sided saving passes null as the back setting.
                    iRet = GlobalObject.Instance.WriteResult(path, _setting, null);
                }
                
                // WriteResult reports success with 0; any other value shows a failure message.
                if (iRet != 0)
                {
                    MessageBox.Show("保存失敗");
                }
            }
            // Runs whether or not the dialog was confirmed.
            dispList();

        }
        public void dispList()
        {
            if (_bBoth)
            {
                this.listScore.Items.Clear();
                this.listScore2.Items.Clear();

                // With five results, indices 0, 2 and 4 fill listScore and indices 1 and 3 fill
                // listScore2, each formatted with its own side's setting and output mode.
                for (int i = 0; i < GlobalObject.Instance.ResultList.Count; i++)
                {
                    Result result = GlobalObject.Instance.ResultList.RawData[i];

                    if (i % 2 == 0)
                    {
                        string[] data = result.ToStringArray(_setting.WrittingOutputMode, _setting);
                        this.listScore.Items.Add(new ListViewItem(data));
                    }
                    else
                    {
                        string[] data = result.ToStringArray(_setting2.WrittingOutputMode, _setting2);
                        this.listScore2.Items.Add(new ListViewItem(data));

                    }
                }

                this.listScore.Invalidate();
                this.listScore2.Invalidate();
            }
            else
            {
                this.listScore.Items.Clear();
                foreach (var result in GlobalObject.Instance.ResultList.RawData)
                {
                    string[] data = result.ToStringArray(_setting.WrittingOutputMode, _setting);
                    this.listScore.Items.Add(new ListViewItem(data));
                }
                this.listScore.Invalidate();

            }
        }

        private void btnWriting_Click(object sender, EventArgs e)
        {
            int iSetting = 0;
            // Type 1 means one-sided and type 2 two-sided reading for FormCheckWritting. iSetting
            // becomes 1 only for the second button, which selects the back setting and combo.
            int iWrittingType = 1;
            if (sender == this.btnWriting2)
            {
                iSetting = 1;
            }
            if (_bBoth)
            {
                iWrittingType = 2;
            }

            ComboBox cmb = this.getCombo(iSetting);
            // A setting not chosen yet, or one with no written questions, stops here, before the
            // combo index is used.
            if (this.getSetting(iSetting) == null || this.getSetting(iSetting).QuestionList.Count == 0)
            {
                using (GraphicalFormMessageBox form = new GraphicalFormMessageBox("記述問題はありません"))
                {
                    form.ShowDialog();
                }

                return;
            }

            int index = cmb.SelectedIndex;

            // An index of -1, meaning nothing is selected, opens no form.
            if (index >= 0)
            {
                using (FormCheckWritting form = new FormCheckWritting(this.getSetting(iSetting), index, iSetting, iWrittingType))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // A cancelled check form leaves the lists as they are.
                        dispList();
                    }
                }
            }

        }
    }
}
