/*
 * Lets the user grade handwritten answers one question at a time. It picks a stride of scanned
 * result sheets, crops and binarizes each sheet's answer area for the question, and lays the crops
 * out as a grid of tiles in panel1. Each tile's state is a WrittingData item held in two lists:
 * _list in sheet order, and _listSort holding the same objects ordered by writing pixel count.
 * Clicks and keys change Judge and Select on those items, and panel1_Paint copies them onto the
 * tile controls. toSetting writes the judges back into the sheet answers before each question
 * change and on OK, and OK also copies the cloned questions back into the setting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JaldaLor;

namespace MarkSheetReader
{
    public partial class FormCheckWritting : ZalratoFormBase
    {
        /// <summary>
        /// 拡大率（＋）最大
        /// </summary>
        private const double MaxMag = 8;
        /// <summary>
        /// 拡大率（ー）最大
        /// </summary>
        private const double MinMag = 0.25;

        /// <summary>
        /// Bounds for _imageNum, the number of tiles per row. The E and C keys step it between
        /// these values.
        /// </summary>
        private const int MinImageNum = 1;
        private const int MaxImageNum = 4;


        /// <summary>
        /// 基本
        /// </summary>
        private Setting _setting;
        /// <summary>
        /// 拡大率
        /// </summary>
        private double _mag = 1.0;
        /// <summary>
        /// 一行の表示数
        /// </summary>
        private int _imageNum = 2;
        /// <summary>
        /// 現在選択中
        /// </summary>
        private int _selIndex = -1;

        /// <summary>
        /// id is the index into the question list to grade first. no is the first result index to
        /// take, and step is the stride between taken results.
        /// </summary>
        public FormCheckWritting(Setting setting, int id, int no, int step = 1)
        {
            InitializeComponent();

            _setting = setting;
            _currentID = id;
            _no = no;

            //フォーム上の全てのコントロールにハンドラをセット
            SetEventHandler(this);

            //メイン画面の上にコントロール画像を重ねたり、キーイベントを登録したりするには
            //このプロパティをTrueにしておく必要がある
            this.KeyPreview = true;
            // Refresh reads _step when it selects results, so it must be set before the Load event
            // runs.
            _step = step;

            // Questions are cloned so the form works on copies. btnOK_Click_1 copies them back
            // into setting.QuestionList only when the user confirms with OK.
            Question q;
            foreach (var item in setting.QuestionList)
            {
                q = (Question)item.Clone();
                _questionListTmp.Add(q);
            }
        }

        /// <summary>ダイアログが表示したきに行う処理</summary>
        private void FormCheckWritting_Load(object sender, EventArgs e)
        {
            // This calls the data-rebuilding Refresh declared below, not Control.Refresh.
            Refresh();
            enableButton();
        }

        private List<Result> resultListChoice = new List<Result>();

        private List<WrittingData> _list = new List<WrittingData>();
        private List<WrittingData> _listSort = new List<WrittingData>();
        private int _no;

        /// <summary>
        /// 全体操作データの初期化
        /// </summary>
        private new void Refresh()
        {
            resultListChoice.Clear();
            foreach (var item in _list)
            {
                item.Bitmap?.Dispose();
            }
            _list.Clear();
            _listSort.Clear();
            // The loop walks a copied list, so it never iterates the live collection while
            // disposing its members.
            foreach (Control item in panel1.Controls.Cast<Control>().ToList())
            {
                item.Dispose();
            }
            panel1.Controls.Clear();

            List<Result> resultList = GlobalObject.Instance.ResultList.RawData;

            // _currentID must be a valid index into the cloned question list.
            Question q = _questionListTmp[_currentID];

            double sizeY = _setting.PaperSizeY[(int)_setting.PaperType];

            int max = resultList.Count;
            // This picks results no, no+step, no+2*step and so on. For example, no=1 and step=3
            // over 10 results picks indices 1, 4 and 7. A failed sheet has no answers to grade.
            for (int idx = _no; idx < max; idx += _step)
            {
                if (!resultList[idx].Fail)
                {
                    resultListChoice.Add(resultList[idx]);
                }
            }
            // i counts the controls as they are created. The control with ID i is always paired
            // with item i of whichever list getDataList returns.
            int i = 0;
            for (int idx = 0; idx < resultListChoice.Count; idx++)
            {
                Result res = resultListChoice[idx];
                WrittingData wdata = new WrittingData();
                // The tile title joins the first two answers of parts 0 and 1 in section 0, as
                // "a/b c/d". The pixel count is appended further down.
                string s = res.SectionList[0].PartList[0].AnswerList[0].ToString() + "/" + res.SectionList[0].PartList[0].AnswerList[1].ToString() + " " + res.SectionList[0].PartList[1].AnswerList[0].ToString() + "/" + res.SectionList[0].PartList[1].AnswerList[1].ToString();

                // Maps the question number to an answer column. For example, with question 12,
                // first number 1 and 5 identity columns, this is getAnswer(16).
                ResultAnswer ans = res.getAnswer(q.Number - _setting.QuestionFirstNumber + _setting.IdentityColumnNum);
                Rectangle rect = ans.Rect;
                // mag is paper size divided by image size. The crop height is
                // ColumnHeight*RowCount scaled to pixels and centred on the detected rect.
                // Example: 300/3000 gives mag 0.1, so 10*2/0.1 = 200 pixels. With Y=1000 and
                // Height=50, the new Y is 1000+25-100 = 925.
                double mag = sizeY / res.Memory.GetSizeY();
                int sizeH = (int)(_setting.ColumnHeight * ans.RowCount / mag);
                rect.Y = ans.Rect.Y + ans.Rect.Height / 2 - sizeH / 2;
                rect.Height = sizeH;

                wdata.Title = s + " " + ans.WrittingPix.ToString() + "[pix]";
                wdata.Rect = rect;

                // A rect with no area gets no crop. That item keeps a null Bitmap and Pix stays at
                // its default.
                if (rect.Width > 0 && rect.Height > 0)
                {
                    ZalratoMemoryGray mem1 = new ZalratoMemoryGray(rect.Width, rect.Height);
                    mem1.CopyFrom(res.Memory, rect);

                    ZalratoMemoryFilterGray filter = new ZalratoMemoryFilterGray();
                    filter.Binary(mem1, mem1.GetRect(), (byte)_setting.Threshold, true);
                    // The bitmap is stored as a clone of what GetBitmap returns, and Refresh
                    // disposes it on the next rebuild.
                    wdata.Bitmap = (Bitmap)mem1.GetBitmap().Clone();
                    wdata.Pix = (int)ans.WrittingPix;
                }
                _list.Add(wdata);

                CheckWrittingCtrl ctrl = new CheckWrittingCtrl();
                ctrl.OnClickEvent += new CheckWrittingCtrl.EventHandlerCheckWritting(ctrl_OnClickEvent);
                ctrl.ID = i;

                panel1.Controls.Add(ctrl);
                i++;
            }

            
            // Saved judges are loaded in a second pass, in the same order as resultListChoice.
            // Index idx in _list therefore always matches resultListChoice[idx], which toSetting
            // relies on.
            for (int idx = 0; idx<resultListChoice.Count;idx++)
            {
                Result res = resultListChoice[idx];
                ResultAnswer ans = res.getAnswer(q.Number - _setting.QuestionFirstNumber + _setting.IdentityColumnNum);
                _list[idx].Judge = (CheckWrittingCtrl.enJudge)ans.Judge;
            }
            foreach (var item in _list)
            {
                // _listSort holds the same objects as _list, not copies. Judge and Select changes
                // made in either view show in both.
                _listSort.Add(item);
            }

            // Sorts by Pix, largest first; for example, 30, 120 and 75 become 120, 75, 30.
            // List.Sort is not stable, so the order of equal counts is not fixed.
            _listSort.Sort((WrittingData a, WrittingData b) => { return b.Pix - a.Pix; });

            dispList();
            firstSelect();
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

        /// <summary>キーダウンイベント</summary>
        private void FormCheckWritting_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }

        /// <summary>
        /// The new question goes into _setting.QuestionList, not into _questionListTmp.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (FormSetQuestion f = new FormSetQuestion(null))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    _setting.QuestionList.Add(f.Question);
                    dispList();
                }
            }
        }

        // display the picture in the image box. 
        public void dispList()
        {
            if (panel1.Controls.Count == 0)
            {
                return;
            }
            CheckWrittingCtrl ctrl = (CheckWrittingCtrl)panel1.Controls[0];
            PictureBox ptr = ctrl.PictureBox;
            ptr.Focus();
            lblQuestion.Text = "問題：" + _questionListTmp[_currentID].Number.ToString() + "番";
            lblAnswer.Text = "正解：" + _questionListTmp[_currentID].Answer;


            List<WrittingData> list = getDataList();

            if(list.Count == 0)
            {
                return;
            }
            // The first bitmap sets the tile size for all tiles; an empty crop has none. Its scale
            // is width-driven: on a 1112-wide panel with 2 per row, each tile is 1112/2-10 = 546 wide.
            Bitmap bitmap = list.Select(item => item.Bitmap).FirstOrDefault(item => item != null);
            if (bitmap == null)
            {
                return;
            }
            int sizeX = panel1.Width / _imageNum - 10;
            double mag = (double)sizeX / bitmap.Width;
            int sizeY = (int)(mag * bitmap.Height);

            // _colNum records the tiles per row for the Up and Down keys.
            int row = _imageNum;
            if (row == 0)
            {
                row = 1;
                sizeX = panel1.Width;
            }
            _colNum = row;
            int i = 0;
            
            foreach (var item in list)
            {
                ctrl = (CheckWrittingCtrl)panel1.Controls[i];
                // Tiles fill rows left to right. With 2 per row, item 5 goes to column 1 and row
                // 2, at X = sizeX and Y = 2*sizeY. Shrinking each side by 3 leaves a 6-pixel gap
                // between tiles.
                int c = i % row;
                int r = i / row;
                Rectangle rect = new Rectangle(sizeX * c, sizeY * r, sizeX, sizeY);
                rect.Inflate(-3, -3);
                Console.WriteLine(rect.X.ToString() + "," + rect.Y.ToString() + "," + rect.Width.ToString() + "," + rect.Height.ToString());
                ctrl.Title = item.Title;
                ctrl.Judge = item.Judge;
                ctrl.Width = rect.Width;
                ctrl.Height = rect.Height;
                ctrl.Location = rect.Location;
                ctrl.setBitmap(item.Bitmap);
                ctrl.Invalidate();
                i++;
            }



            // Gives focus back to the selected tile after the relayout, so key handling stays with
            // the same position.
            if (_selIndex >= 0)
            {
                ctrl = (CheckWrittingCtrl)panel1.Controls[_selIndex];
                ptr = ctrl.PictureBox;
                ptr.Focus();
            }
            panel1.Refresh();
        }

        /// <summary>
        /// e.ID is the tile's position in the current view. Clicking an unselected tile selects it
        /// without changing its judge. Clicking a selected tile advances its judge to the next enum
        /// value, wrapping to 0 after the last one. Without Shift every other tile is deselected,
        /// so Shift-click adds tiles to the selection.
        /// </summary>
        private void ctrl_OnClickEvent(object sender, CheckWrittingCtrl.EventArgsCheckWritting e)
        {
            List<WrittingData> list = getDataList();

            int i = 0;
            foreach (var item in list)
            {
                if (e.ID == i)
                {
                    if (item.Select)
                    {
                        int n = (int)item.Judge;
                        n = (n + 1) % ZalratoEnumTool<CheckWrittingCtrl.enJudge>.GetEnumLength();
                        item.Judge = (CheckWrittingCtrl.enJudge)n;
                    }
                    else
                    {
                        item.Select = true;
                        _selIndex = i;
                    }
                }
                else
                {
                    if (!e.Shift)
                    {
                        item.Select = false;
                    }
                }
                i++;
            }
            // Invalidating the panel runs panel1_Paint, which is where the changed Judge and
            // Select values reach the controls.
            panel1.Invalidate();
            this.Invalidate();
            
        }



        /// <summary>
        /// Writes each tile's judge back to its sheet's answer for the current question. It reads
        /// _list, whose order matches resultListChoice. It must run before _currentID changes or
        /// Refresh clears the lists, or the edits are lost.
        /// </summary>
        private void toSetting()
        {
            List<Result> resultList = resultListChoice;

            Question q = _questionListTmp[_currentID];

            for (int idx = 0; idx < resultList.Count; idx++)
            {
                int n =(int) _list[idx].Judge;

                ResultAnswer ans = resultList[idx].getAnswer(q.Number - _setting.QuestionFirstNumber + _setting.IdentityColumnNum);
                ans.Judge = n;
            }          
        }

        private List<Question> _questionListTmp = new List<Question>();

      
      
        private int _step = 1;
        private int _colNum = 1;

        private void btnOK_Click_1(object sender, EventArgs e)
        {
            toSetting();

            // Copies the clone at each index back onto the setting's question at the same index.
            // It depends on both lists keeping the same order.
            for (int idx = 0; idx < _questionListTmp.Count; idx++)
            {
                Question q1 = _setting.QuestionList[idx];
                Question q2 = _questionListTmp[idx];

                q2.CopyTo(q1);
            }

            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Sets every item in both views, because the two lists hold the same objects.
        /// </summary>
        private void btnAllMaru_Click(object sender, EventArgs e)
        {
            foreach (var item in _list)
            {
                item.Judge = CheckWrittingCtrl.enJudge.Maru;
            }
            panel1.Invalidate();
        }

        private void btnAllBatsu_Click(object sender, EventArgs e)
        {
            foreach (var item in _list)
            {
                item.Judge = CheckWrittingCtrl.enJudge.Batsu;
            }
            panel1.Invalidate();
        }

        private void radSort_OnClickEvent(object sender, GraphicalRadioButtons.EventArgsRadioButtons e)
        {
            dispList();
            firstSelect();
        }

        /// <summary>
        /// Clears Select on every item, then selects the first tile of the current view. On an
        /// empty list nothing ends up selected.
        /// </summary>
        private void firstSelect()
        {
            List<WrittingData> list = getDataList();

            foreach (var item in list)
            {
                item.Select = false;
            }
            if (list.Count == 0)
            {
                return;
            }
            list[0].Select = true;
            _selIndex = 0;
            panel1.Invalidate();
        }

        /// <summary>
        /// Draws a 4-pixel red frame, 2 pixels outside each selected tile. It also copies Title,
        /// Judge and Select from item i onto the i-th tile control, and it assumes the panel holds
        /// one CheckWrittingCtrl per list item, in list order.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            ZalratoDC dc = new ZalratoDC(ref g);
            List<WrittingData> list = getDataList();

            int i = 0;
            foreach (Control item in panel1.Controls)
            {
                if (item is CheckWrittingCtrl)
                {
                    CheckWrittingCtrl ctrl = (CheckWrittingCtrl)item;
                    Rectangle rect = item.Bounds;
                    rect.Inflate(2, 2);
                    if (list[i].Select)
                    {
                        dc.FrameRect(rect, Color.Red, 4);

                    }
                    ctrl.Title = list[i].Title;
                    ctrl.Judge = list[i].Judge;
                    ctrl.Select = list[i].Select;
                    i++;
                }
            }
        }
        /// <summary>
        /// SelectNo 0 is the sheet-order view; any other value is the view sorted by pixel count.
        /// </summary>
        private List<WrittingData> getDataList()
        {
            if (radSort.SelectNo == 0)
            {
                return _list;
            }
            else
            {
                return _listSort;
            }

        }

        /// <summary>
        /// 問題変更で使用
        /// </summary>
        private void enableButton()
        {
            // Previous is enabled only when a question comes before this one, and Next only when
            // one comes after it.
            btnPreQuestion.Enabled = _currentID > 0;
            btnNextQuestion.Enabled = _currentID < _questionListTmp.Count - 1;
        }

        private void FormCheckWritting_KeyDown(object sender, KeyEventArgs e)
        {
            
            // Holding Space hides all judge marks, and KeyUp shows them again. panel1.Refresh
            // repaints at once instead of waiting.
            if(e.KeyCode == Keys.Space)
            {
                VisibleJudge(false);
                Console.WriteLine("Space ON");
                panel1.Refresh();
            }
            
        }

        private void FormCheckWritting_KeyUp(object sender, KeyEventArgs e)
        {
            // selMinIdx and selMaxIdx are the first and last selected positions, or -1 when
            // nothing is selected. The arrow keys move from these positions.
            List<WrittingData> list = getDataList();

            int selMinIdx = -1;
            int selMaxIdx = -1;
            for (int idx =0; idx < list.Count;idx++)
            {
                WrittingData data = list[idx];

                if (data.Select)
                {
                    selMinIdx = idx;
                    break;
                }
            }
            for (int idx = list.Count-1; idx>= 0; idx--)
            {
                WrittingData data = list[idx];

                if (data.Select)
                {
                    selMaxIdx = idx;
                    break;
                }
            }

            // Shift+Left deselects the last selected tile and selects the one before it. A range
            // 2..5 becomes 2..4, and a single tile at 3 moves to 2. _selIndex is not updated.
            if (e.Shift && e.KeyCode == Keys.Left)
            {
                if (selMaxIdx-1 >= 0)
                {
                    list[selMaxIdx].Select = false;
                    list[selMaxIdx-1].Select = true;
                }
            }
            else if (e.Shift && e.KeyCode == Keys.Right)
            {
                // Shift+Right extends the selection past its end. With nothing selected,
                // selMaxIdx+1 is 0, so this selects the first tile.
                if (selMaxIdx + 1 < list.Count)
                {
                    list[selMaxIdx + 1].Select = true;
                }
            }

            else if(e.Shift && e.KeyCode == Keys.F)
            {
                btnAllMaru_Click(this, null);
            }
            else if (e.Shift && e.KeyCode == Keys.S)
            {
                btnAllBatsu_Click(this, null);
            }

            else if (e.Shift && e.KeyCode == Keys.K)
            {
                btnPreQuestion_Click(this, null);
            }
            else if (e.Shift && e.KeyCode == Keys.L)
            {
                btnNextQuestion_Click(this, null);
            }

            else if (e.KeyCode == Keys.Space)
            {
                VisibleJudge(true);
                Console.WriteLine("Space OFF");
            }
            else if (e.Shift && e.KeyCode == Keys.Z)
            {
                radSort.SelectNo = 0;
                dispList();
                firstSelect();                
            }
            else if (e.Shift && e.KeyCode == Keys.A)
            {
                radSort.SelectNo = 1;
                dispList();
                firstSelect();
            }
            else
            {
                // A plain arrow key leaves a single tile selected. Control index equals list index
                // because tiles are laid out in list order. With nothing selected, Right selects
                // tile 0 and Left does nothing.
                if (e.KeyCode == Keys.Left)
                {
                    if (selMinIdx - 1 >= 0)
                    {
                        foreach (var item in list)
                        {
                            item.Select = false;
                        }
                        list[selMinIdx - 1].Select = true;
                        CheckWrittingCtrl ctrl = (CheckWrittingCtrl)panel1.Controls[selMinIdx - 1];
                        _selIndex = selMinIdx - 1;
                        ctrl.PictureBox.Focus();
                        panel1.Invalidate();
                    }
                }

                else if (e.KeyCode == Keys.Right)
                {
                    if (selMaxIdx+ 1 < list.Count)
                    {
                        foreach (var item in list)
                        {
                            item.Select = false;
                        }
                        list[selMaxIdx + 1].Select = true;
                        CheckWrittingCtrl ctrl = (CheckWrittingCtrl)panel1.Controls[selMaxIdx + 1];
                        _selIndex = selMaxIdx + 1;
                        ctrl.PictureBox.Focus();
                    }
                }

                if (e.KeyCode == Keys.Up)
                {
                    // Up and Down move one row. For example, with _colNum 3, tile 4 moves up to 1,
                    // and down to 7 only if the list has more than 7 items.
                    if (selMinIdx - _colNum >= 0)
                    {
                        foreach (var item in list)
                        {
                            item.Select = false;
                        }
                        list[selMinIdx - _colNum].Select = true;
                        CheckWrittingCtrl ctrl = (CheckWrittingCtrl)panel1.Controls[selMinIdx - _colNum];
                        _selIndex = selMinIdx - _colNum;
                        ctrl.PictureBox.Focus();
                    }
                }

                else if (e.KeyCode == Keys.Down)
                {
                    if (selMaxIdx + _colNum < list.Count)
                    {
                        foreach (var item in list)
                        {
                            item.Select = false;
                        }
                        list[selMaxIdx + _colNum].Select = true;
                        CheckWrittingCtrl ctrl = (CheckWrittingCtrl)panel1.Controls[selMaxIdx + _colNum];
                        _selIndex = selMaxIdx + _colNum;
                        ctrl.PictureBox.Focus();
                    }
                }
                else if (e.KeyCode == Keys.F)
                {
                    for (int idx = 0; idx < list.Count; idx++)
                    {
                        WrittingData data = list[idx];

                        if (data.Select)
                        {
                            data.Judge = CheckWrittingCtrl.enJudge.Maru;
                        }
                    }                   
                }
                else if (e.KeyCode == Keys.S)
                {
                    for (int idx = 0; idx < list.Count; idx++)
                    {
                        WrittingData data = list[idx];

                        if (data.Select)
                        {
                            data.Judge = CheckWrittingCtrl.enJudge.Batsu;
                        }
                    }                  
                }
                else if (e.KeyCode == Keys.D)
                {
                    // The next triangle grade comes from the first selected item and is applied to
                    // every selected item. Maru or Batsu becomes Sankaku1, then Sankaku2, then
                    // Sankaku3, and any other value becomes Sankaku1.
                    if (selMinIdx >= 0)
                    {
                        WrittingData data = list[selMinIdx];
                        var judge = data.Judge;
                        if (judge == CheckWrittingCtrl.enJudge.Batsu || judge == CheckWrittingCtrl.enJudge.Maru)
                        {
                            judge = CheckWrittingCtrl.enJudge.Sankaku1;
                        }
                        else if (judge == CheckWrittingCtrl.enJudge.Sankaku1)
                        {
                            judge = CheckWrittingCtrl.enJudge.Sankaku2;
                        }
                        else if (judge == CheckWrittingCtrl.enJudge.Sankaku2)
                        {
                            judge = CheckWrittingCtrl.enJudge.Sankaku3;
                        }
                        else
                        {
                            judge = CheckWrittingCtrl.enJudge.Sankaku1;
                        }
                        for (int idx = 0; idx < list.Count; idx++)
                        {
                            WrittingData data1 = list[idx];

                            if (data1.Select)
                            {
                                data1.Judge = judge;
                            }
                        }
                    }
                }
                else if (e.KeyCode == Keys.E)
                {
                    // Fewer tiles per row make each tile wider and taller, because dispList
                    // derives tile size from the panel width.
                    if (_imageNum > MinImageNum)
                    {
                        _imageNum --;
                        dispList();
                    }
                }
                else if (e.KeyCode == Keys.C)
                {
                    if(_imageNum < MaxImageNum)
                    {
                        _imageNum ++;
                        dispList();
                    }
                }
            }
            // This repaint copies every key-driven change onto the tile controls.
            panel1.Invalidate();
        }

        private void VisibleJudge(bool b)
        {
            // The cast succeeds because Refresh puts only CheckWrittingCtrl tiles into panel1.
            foreach (CheckWrittingCtrl item in panel1.Controls)
            {
                item.VisibleJudge = b;
            }
        }

        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        void changeScroll()
        {
           
        }

        private int _currentID;
        private void btnPreQuestion_Click(object sender, EventArgs e)
        {
            if (_currentID > 0)
            {
                // Saves the current question's judges before _currentID moves, then rebuilds the
                // tiles for the new question.
                toSetting();
                _currentID--;
                Refresh();
            }
            enableButton();
        }

        private void btnNextQuestion_Click(object sender, EventArgs e)
        {
            // This bound uses the cloned list, which a question added to the setting does not lengthen.
            if (_currentID < _questionListTmp.Count - 1)
            {
                toSetting();
                _currentID++;
                Refresh();
            }
            enableButton();
        }
    }
}
