/*
 * Drives a WinForms editor for mark-sheet reader recipes. The user loads a 24-bit image, which is
 * converted into a grayscale memory, and then either detects sections and parts automatically or
 * draws them with the mouse on the picture box. Recipes are saved, updated, loaded and deleted by
 * name through SettingManager. The selected tree node decides which section or part the mouse
 * edits, and the paint handler scales every image-space rectangle by the zoom factor _mag. Mark
 * reading takes two steps: btnAutoMaskPos_Click deskews memGray into memMono and fills _result
 * with guide dots, then btnSearchMark_Click reads marks from memMono into the same _result, which
 * the paint handler draws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using JaldaLor;
using System.IO;

namespace MarkSheetReader
{
    public partial class FormSetting : JaldaLor.ZalratoFormBase
    {
        /// <summary>
        /// Selects how the paint handler draws the image: DispMode_Mono applies a threshold remap
        /// table, and any other value draws the gray levels unchanged.
        /// </summary>
        public enum DispMode
        {
            DispMode_Gray,
            DispMode_Mono,
            DispMode_Max,

        }

        /// <summary>
        /// Selects which memory getMemory returns for painting and for the pixel readout; Mono is
        /// set only by btnMono_Click, which requires a finished guide search.
        /// </summary>
        public enum DispMemory
        {
            Gray,
            Mono
        }
        /// <summary>
        /// Created at 10 by 10 and replaced when a file or recipe is read; after each gray
        /// conversion it is shrunk back to 10 by 10.
        /// </summary>
        ZalratoMemoryColor memColor = new ZalratoMemoryColor(10, 10, 24);
        /// <summary>
        /// Gray image used by every search, by the pixel readout and as the source rectangle in
        /// convImageToMemoryPos; ToGray replaces it on each load.
        /// </summary>
        ZalratoMemoryGray memGray = new ZalratoMemoryGray(10, 10);
        /// <summary>
        /// Target of the skew correction in btnAutoMaskPos_Click and the image used for mark
        /// reading; btnSelect_Click gives it the gray image's size.
        /// </summary>
        ZalratoMemoryGray memMono = new ZalratoMemoryGray(10, 10);

        /// <summary>
        /// Set by ckMono_CheckedChanged; read only by the paint handler.
        /// </summary>
        DispMode _dispMode;
        DispMemory _dispMemory;
        /// <summary>
        /// Set by treeViewArea_AfterSelect; the paint handler uses it to decide whether the thick
        /// pen marks a section or a part.
        /// </summary>
        AreaType _areaType;

        /// <summary>
        /// Decoded bitmap of the loaded image; its size times _mag sets the picture box size, and
        /// while it is null, zoom, Home and convImageToMemoryPos do nothing.
        /// </summary>
        private Bitmap _bmp;
        /// <summary>
        /// Set true only when btnAutoMaskPos_Click completes, and reset to false on each load;
        /// btnMono_Click refuses to show the mono memory while it is false.
        /// </summary>
        private bool _bProcImage;
        
        /// <summary>
        /// The recipe being edited; btnRead_Click copies loaded values into this same object field
        /// by field rather than replacing it.
        /// </summary>
        Setting _setting = new Setting();

        /// <summary>
        /// Zero-based section and part of the last selected tree node, -1 when none; used by the
        /// paint handler to choose the thick pen.
        /// </summary>
        int _currentSectionIndex = -1;
        int _currentPartIndex = -1;
       
        /// <summary>
        /// Corner index found by IsOnCorner or IsOnCornerPart while hovering, or negative when the
        /// pointer is off every corner; the drag that follows moves this corner.
        /// </summary>
        int _currentCorner = -1;
        public enum AreaType
        {
            Section,
            Part
        }

        /// <summary>
        /// Display zoom factor in screen pixels per image pixel: the zoom buttons multiply or
        /// divide it by 1.5, and Home sets it so that the image width fills panel1.
        /// </summary>
        double _mag = 1.0;

        public FormSetting()
        {
            InitializeComponent();
            
        }

        /// <summary>
        /// setControl must run before getParam, because getParam selects a paper-size index in the
        /// combo box that setControl fills.
        /// </summary>
        private void FormSetting_Load(object sender, EventArgs e)
        {
            setControl();
            enableControl();
            dispList();
            getParam();
        }

        /// <summary>
        /// Pushes the editable values of _setting into the input controls. When a value differs
        /// from what the control shows, the control's ValueChanged handler below fires and writes
        /// it back into _setting.
        /// </summary>
        private void getParam()
        {
            numEdgePix.Value = _setting.EdgePix;
            numGapX.Value = (decimal)_setting.GapX;
            numGapY.Value = (decimal)_setting.GapY;
            numMarkWidth.Value = (decimal)_setting.MarkWidth;
            numMarkHeight.Value = (decimal)_setting.MarkHeight;
            numThreshold.Value = _setting.Threshold;
            // The enum's integer value is used directly as the combo index, matching the order in
            // which setControl lists the enum names.
            cmbPaperSize.SelectedIndex = (int)_setting.PaperType;
            radOutputMode1.Checked = _setting.IsWrittingOutputMode_String;
            numColumnHeight.Value = (decimal)_setting.ColumnHeight;
            numSepalateMarkSize.Value = (decimal)_setting.SepalateMarkSize;
            dispOrgPoint();
        }

        void setControl()
        {
            // cmbPaperSize_SelectedIndexChanged casts the selected index back to
            // Setting.enPaperType.
            cmbPaperSize.DataSource = ZalratoEnumTool<Setting.enPaperType>.EnumNames();
        }

        void enableControl()
        {
        }

        /// <summary>
        /// Zero-based section index of the selected node, or -1 when nothing is selected. The
        /// number is read from the last character of the section label, so for a part node the
        /// parent's label is used.
        /// </summary>
        int currentSection
        {
            get
            {
                int index = -1;
                TreeNode node = treeViewArea.SelectedNode;
                if (node != null)
                {
                    // For a part node the section is read from its parent node.
                    if (node.Parent != null)
                    {
                        node = node.Parent;
                    }
                    // Example: the label "セクション3" yields "3" and index 2; a label whose last
                    // character is not a digit makes int.Parse throw.
                    string sName = node.Text.Substring(node.Text.Length - 1);
                    index = int.Parse(sName) - 1;
                }

                return index;
            }
        }

        /// <summary>
        /// Zero-based part index, read from the last character of the label, and only when the
        /// selected label contains the part word; section nodes give -1.
        /// </summary>
        int currentArea
        {
            get
            {
                int index = -1;
                TreeNode node = treeViewArea.SelectedNode;
                if (node != null && node.Text.IndexOf("パート") >= 0)
                {
                    string sName = node.Text.Substring(node.Text.Length - 1);
                    index = int.Parse(sName) - 1;
                }

                return index;
            }
        }

        /// <summary>
        /// Returns 0 for a section label, 1 for a part label, and -1 when nothing is selected or
        /// the label holds neither word; the mouse and delete handlers branch on this, not on
        /// _areaType.
        /// </summary>
        int selectAreaType
        {
            get
            {
                int index = -1;
                TreeNode node = treeViewArea.SelectedNode;
                if (node != null)
                {
                    if (node.Text.IndexOf("セクション") >= 0)
                    {
                        index = 0;
                    }
                    else if (node.Text.IndexOf("パート") >= 0)
                    {
                        index = 1;
                    }
                }
                return index;
            }

        }


        /// <summary>
        /// Memory position of the last right-button press; panning measures its offset from here,
        /// and the pixel readout shows distances from it.
        /// </summary>
        Point mousePosOrgOnImage = new Point();

        /// <summary>
        /// A right press starts a pan. Any other button either arms a corner drag or starts a new
        /// rectangle on the selected section or part. The choice depends on the cursor shape that
        /// MouseMove set while hovering: SizeAll means the pointer is on a corner.
        /// </summary>
        private void picDocument_MouseDown(object sender, MouseEventArgs e)
        {
            Point ptCurrent = convImageToMemoryPos(e.Location);
            if (e.Button == MouseButtons.Right)
            {

                mousePosOrgOnImage = ptCurrent;
                // The scroll positions are saved so that MouseMove can set absolute scroll values
                // from the starting point plus the drag offset.
                orgScrollX = panel1.HorizontalScroll.Value;
                orgScrollY = panel1.VerticalScroll.Value;

                bScroll = true;
                this.Cursor = Cursors.Hand;
                return;
            }


            int iAreaType = selectAreaType;
            if (iAreaType < 0)
            {
                return;
            }

            if (iAreaType == 0)
            {
                int iSection = currentSection;
                if (iSection < 0)
                {
                    return;
                }
                Section area = _setting.SectionList[iSection];
                //カーソルが移動可能カーソルだった場合、領域移動モード
                if (this.Cursor == Cursors.SizeAll)
                {
                    // The corner to move is already in _currentCorner from the last hover in
                    // MouseMove.
                    bMoveCorner = true;

                }
                else
                {//領域作成モード
                    // Starts a new rectangle at the press point; MouseMove extends it with
                    // SetRectEndPos while bLeftButton stays true.
                    area.SetRectStartPos(ptCurrent.X, ptCurrent.Y);
                    bLeftButton = true;
                }
            }
            else
            {
                // For a part node the section comes from the parent node's label, parsed the same
                // way as in currentSection.
                TreeNode selNode = treeViewArea.SelectedNode;
                //セクションを取得
                TreeNode parentNode = selNode.Parent;
                int iSec = -1;
                string sNum = parentNode.Text.Substring(parentNode.Text.Length - 1);
                iSec = int.Parse(sNum) - 1;
                // A single parsed digit minus 1 drops below zero only when the digit is 0.
                if (iSec < 0)
                {
                    return;
                }
                //セクションの取得
                Section area = _setting.SectionList[iSec];
                //パートの取得
                int iPart = currentArea;

                if (iPart >= 0)
                {
                    //カーソルが移動可能カーソルだった場合、領域移動モード
                    if (this.Cursor == Cursors.SizeAll)
                    {
                        bMoveCorner = true;
                    }
                    else
                    {//領域作成モード
                        area.SetPartRectStartPos(iPart, ptCurrent.X, ptCurrent.Y);
                        bLeftButton = true;
                    }

                }

            }
            picDocument.Invalidate();
        }

        /// <summary>
        /// mouse位置をメモリ位置に変換
        /// </summary>
        /// <param name="mousePos"></param>
        /// <returns></returns>
        private Point convImageToMemoryPos(Point mousePos)
        {
            Point pt = new Point();
            // Without a bitmap there is no display size to map from, so the origin (0,0) is
            // returned.
            if (_bmp == null)
            {
                return pt;
            }

            // The converter takes the gray memory rectangle as source and the bitmap size divided
            // by _mag as destination, then maps the mouse point; at _mag 2, a bitmap 1000 pixels
            // wide gives a destination 500 wide.
            ZalratoAxisConverter cnv = new ZalratoAxisConverter();
            cnv.SetRectSrc(memGray.GetRect());
            cnv.SetRectDst(new Rectangle(0, 0,
                (int)(_bmp.Width / _mag),
                (int)(_bmp.Height / _mag))
            );

            pt = cnv.Go(mousePos);
            return pt;

        }
        /// <summary>
        /// Does three jobs in order: panning while the right button is held, the pixel readout in
        /// lblImageInfo, and then rectangle editing or corner-hover detection for the selected
        /// section or part.
        /// </summary>
        private void picDocument_MouseMove(object sender, MouseEventArgs e)
        {
            Point ptCurrent = convImageToMemoryPos(e.Location);
            if (e.Button == MouseButtons.Right)
            {
                // The offset is start minus current, so moving the pointer left raises the scroll
                // value: start X 300, current X 250 and a saved scroll of 100 give 150.
                int xOffset = mousePosOrgOnImage.X - ptCurrent.X;
                int yOffset = mousePosOrgOnImage.Y - ptCurrent.Y;
                Console.WriteLine("offset:" + xOffset.ToString() + "," + yOffset.ToString());
                int x = orgScrollX + xOffset;
                // Values outside 1 to Maximum are skipped rather than clamped, so that axis keeps
                // its previous scroll value.
                if (x > 0 && x <= panel1.HorizontalScroll.Maximum)
                {
                    panel1.HorizontalScroll.Value = x;
                }
                int y = orgScrollY + yOffset;
                if (y > 0 && y <= panel1.VerticalScroll.Maximum)
                {
                    panel1.VerticalScroll.Value = y;
                }
            }
            // Reads from the memory selected for display; the PtInRect check keeps GetPixel inside
            // that memory's bounds.
            if (_dispMemory == DispMemory.Gray)
            {
                if (memGray.GetRect().PtInRect(ptCurrent))
                {
                    byte b = memGray.GetPixel(ptCurrent);
                    lblImageInfo.Text = string.Format("X:{0},Y:{1},B:{2}(DistX:{3},Y:{4})"
                        , ptCurrent.X, ptCurrent.Y,
                         b,
                         ptCurrent.X - mousePosOrgOnImage.X,
                         ptCurrent.Y - mousePosOrgOnImage.Y);
                }

            }
            else
            {
                if (memMono.GetRect().PtInRect(ptCurrent))
                {
                    byte b = memMono.GetPixel(ptCurrent);
                    lblImageInfo.Text = string.Format("X:{0},Y:{1},B:{2}(DistX:{3},Y:{4})"
                        , ptCurrent.X, ptCurrent.Y
                         , b
                        , ptCurrent.X - mousePosOrgOnImage.X
                         ,
                         ptCurrent.Y - mousePosOrgOnImage.Y
                    );
                }
            }


            int iAreaType = selectAreaType;
            if (iAreaType < 0)
            {
                return;
            }

            if (iAreaType == 0)
            {
                int iSection = currentSection;
                if (iSection < 0)
                {
                    return;
                }
                Section area = _setting.SectionList[iSection];
                // MouseDown sets at most one of bLeftButton and bMoveCorner, and MouseUp clears
                // both, so only one of these branches runs during a drag.
                if (bLeftButton)
                {
                    //セクション編集

                    area.SetRectEndPos(ptCurrent.X, ptCurrent.Y);
                    picDocument.Invalidate();

                }
                else if (bMoveCorner)
                {
                    //セクション位置移動
                    area.MoveCorner(_currentCorner, ptCurrent);
                    picDocument.Invalidate();
                    Console.WriteLine("corner:" + _currentCorner.ToString());

                }
                else
                {
                    //セクションのカーソル＝マウスカーソルサポート

                    _currentCorner = area.IsOnCorner(ptCurrent);
                    // The cursor shape set here is what MouseDown checks to choose move mode over
                    // create mode.
                    if (_currentCorner >= 0)
                    {
                        this.Cursor = Cursors.SizeAll;
                        return;
                    }
                    else
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
            }
            else
            {
                // selectAreaType 1 means a part label, and dispTreeView creates part nodes only as
                // children of section nodes, so the parent exists here.
                TreeNode selNode = treeViewArea.SelectedNode;
                //エリアを取得
                TreeNode parentNode = selNode.Parent;
                int iSec = -1;
                string sNum = parentNode.Text.Substring(parentNode.Text.Length - 1);
                iSec = int.Parse(sNum) - 1;
                if (iSec < 0)
                {
                    return;
                }

                Section area = _setting.SectionList[iSec];
                int iPart = currentArea;


                if (bLeftButton)
                {
                    if (iPart >= 0)
                    {
                        area.SetPartRectEndPos(iPart, ptCurrent.X, ptCurrent.Y);
                        picDocument.Invalidate();
                    }

                }
                else if (bMoveCorner)
                {
                    if (iPart >= 0)
                    {
                        area.MoveCornerPart(iPart, _currentCorner, ptCurrent);
                        picDocument.Invalidate();
                    }

                }
                else
                {
                    if (iPart >= 0)
                    {
                        // Same hover logic as for sections, applied to the chosen part rectangle;
                        // without a selected part index the cursor is left unchanged.
                        _currentCorner = area.IsOnCornerPart(iPart,ptCurrent);
                        if (_currentCorner >= 0)
                        {
                            this.Cursor = Cursors.SizeAll;
                            return;
                        }
                        else
                        {
                            this.Cursor = Cursors.Default;
                        }
                    }
                }

            }


        }

        /// <summary>
        /// Ends rectangle creation or corner dragging. Panning needs no reset because MouseMove
        /// checks e.Button directly.
        /// </summary>
        private void picDocument_MouseUp(object sender, MouseEventArgs e)
        {
            bLeftButton = false;
            bMoveCorner = false;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Returns memGray unless the display is switched to Mono, in which case it returns
        /// memMono.
        /// </summary>
        ZalratoMemoryGray getMemory()
        {
            ZalratoMemoryGray mem = null;
            if (_dispMemory == DispMemory.Gray)
            {
                mem = memGray;
            }
            else
            {
                mem = memMono;
            }
            return mem;
        }


        /// <summary>
        /// Draws, in this order: a black background, the image scaled by _mag, every section in red
        /// and every part in orange with the selected one thicker, detected mark points in green,
        /// and answer points in purple. The overlays come after the image so they stay visible on
        /// top of it.
        /// </summary>
        private void picDocument_Paint(object sender, PaintEventArgs e)
        {
            SystemData sys = GlobalObject.Instance.SystemData;

            Graphics g = e.Graphics;
            double paperSizeX = _setting.PaperSizeX[(int)_setting.PaperType];
            double paperSizeY = _setting.PaperSizeY[(int)_setting.PaperType];

            // Pixel pitch is the paper size divided by the memory size: a paper width of 210 over
            // 2100 pixels gives 0.1 per pixel, so a mark width of 2.0 becomes 20 pixels.
            double dotSizeX = paperSizeX / memGray.GetSizeX();
            double dotSizeY = paperSizeY / memGray.GetSizeY();

            int markW = (int)(_setting.MarkWidth / dotSizeX);
            int markH = (int)(_setting.MarkHeight / dotSizeY);

                Brush blackBrush = new SolidBrush(Color.Black);
                // The background fills the form's size, not just the image, so any area outside
                // the scaled image is black.
                g.FillRectangle(blackBrush, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                blackBrush.Dispose();

            if (_bmp != null)
            {

                // The source is the whole bitmap in pixels and the destination is that size times
                // _mag, which matches the scaling that drawRect applies to the overlays.
                Rectangle rectSrc = new Rectangle(0, 0,
                        _bmp.Width, _bmp.Height);

                Rectangle rectDst = new Rectangle(
                    0, 0,
                    (int)(_bmp.Width * _mag),
                    (int)(_bmp.Height * _mag)
                );

                ZalratoMemoryGray mem = getMemory();

                if (_dispMode == DispMode.DispMode_Mono)
                {
                    // The remap table turns each gray level below Threshold black and the rest
                    // white, giving a preview of binarization without changing the memory; its 255
                    // entries cover levels 0 to 254.
                    System.Drawing.Imaging.ColorMap[] cm = new System.Drawing.Imaging.ColorMap[255];
                    for (int i = 0; i < 255; i++)
                    {
                        cm[i] = new System.Drawing.Imaging.ColorMap();
                        cm[i].OldColor = Color.FromArgb(i, i, i);
                        if (i < _setting.Threshold)
                        {
                            cm[i].NewColor = Color.Black;
                        }
                        else
                        {
                            cm[i].NewColor = Color.White;
                        }
                    }

                    System.Drawing.Imaging.ImageAttributes iAttr = new System.Drawing.Imaging.ImageAttributes();
                    iAttr.SetRemapTable(cm);

                    g.DrawImage(mem.GetBitmap(), rectDst
                        , rectSrc.Left, rectSrc.Top, rectSrc.Width, rectSrc.Height, GraphicsUnit.Pixel, iAttr);
                }
                else
                {
                    g.DrawImage(mem.GetBitmap(), rectDst, rectSrc, GraphicsUnit.Pixel);
                }
            }

            Pen penRed = new Pen(Color.Red, 2);
            Pen penRedActive = new Pen(Color.Red, 4);

            Pen penOrange = new Pen(Color.Orange, 2);
            Pen penOrangeActive = new Pen(Color.Orange, 4);


            // Counters beside the foreach loops give each section's and part's position, so it can
            // be compared with _currentSectionIndex and _currentPartIndex.
            int section = 0;
            foreach (Section _section in _setting.SectionList)
            {
                if (_areaType == AreaType.Section && section == _currentSectionIndex)
                {
                    drawRect(g, penRedActive, _section.Rect);
                }
                else
                {
                    drawRect(g, penRed, _section.Rect);
                }
                int part = 0;
                foreach(Rectangle rectPart in _section.PartRectList)
                {
                    if (_areaType == AreaType.Part &&
                        part == _currentPartIndex &&
                        section == _currentSectionIndex)
                    {
                        drawRect(g, penOrangeActive, rectPart);
                    }
                    else
                    {
                        drawRect(g, penOrange, rectPart);
                    }
                    part++;
                }
                section++;
            }




            penRed.Dispose();
            penRedActive.Dispose();
            penOrange.Dispose();
            penOrangeActive.Dispose();



            Pen penResult = new Pen(Color.Green, 1);
            // _result is filled by SearchGuideDots and CalcMarkPos, both of which receive this
            // same instance by ref.
            for (int sectionIndex = 0; sectionIndex < _result.SectionList.Count; sectionIndex++)
            {
                var section_res = _result.SectionList[sectionIndex];
                foreach (Point pt in section_res.MarkPointList)
                {
                    // Each point becomes a box centred on it, grown by half a mark on each side:
                    // with markW 20, a 1-pixel rectangle at X 100 becomes X 90 with width 21.
                    Rectangle rect = new Rectangle(pt.X, pt.Y, 1, 1);
                    rect.Inflate(markW / 2, markH / 2);
                    drawRect(g, penResult, rect);

                }
                for (int part = 0; part < section_res.PartList.Count; part++)
                {
                    var part_res = section_res.PartList[part];
                    foreach (Point pt in part_res.MarkPointList)
                    {
                        Rectangle rect = new Rectangle(pt.X, pt.Y, 1, 1);
                        rect.Inflate(markW / 2, markH / 2);
                        drawRect(g, penResult, rect);

                    }
                }
            }
            penResult.Dispose();

            // Answer boxes take their mark size from the global SystemData rather than from
            // _setting, which is the same size that btnSearchMark_Click passes to CalcMarkPos.
            var markW2 = (int)(sys.MarkWidth.GetValue() / dotSizeX);
            var markH2 = (int)(sys.MarkHeight.GetValue() / dotSizeY);

            Pen penResult2 = new Pen(Color.Purple, 1);
            for (int sectionIndex = 0; sectionIndex < _result.SectionList.Count; sectionIndex++)
            {
                ResultSection section_res = _result.SectionList[sectionIndex];

                for (int part = 0; part < section_res.PartList.Count; part++)
                {
                    ResultPart part_res = section_res.PartList[part];
                    // The question loop runs over the section's mark-point count, and the check
                    // below skips indexes past the end of the part's answer list.
                    for (int question = 0; question < section_res.MarkPointList.Count; question++)
                    {
                        if (question > part_res.AnswerList.Count - 1) {
                            continue;
                        }
                        var answerGroup = part_res.AnswerList[question];
                        for (int ansIndex = 0; ansIndex < answerGroup.PointList.Count; ansIndex++)
                        {
                            foreach (Point pt in answerGroup.PointList)
                            {
                                Rectangle rect = new Rectangle(pt.X, pt.Y, 1, 1);
                                rect.Inflate(markW2 / 2, markH2 / 2);
                                drawRect(g, penResult2, rect);

                            }
                        }
                    }
                }
            }
            penResult2.Dispose();
        }

        /// <summary>
        /// Scales an image-space rectangle by _mag and outlines it with a closed five-point
        /// polyline. Rectangles that scale to zero width or height are not drawn, such as the empty
        /// Rectangle that btnAddArea_Click adds.
        /// </summary>
        void drawRect(Graphics g, Pen pen, Rectangle rect)
        {
            Rectangle rectDsp = new Rectangle();

            rectDsp.X = (int)(rect.Left * _mag);
            rectDsp.Y = (int)(rect.Top * _mag);
            rectDsp.Width = (int)(rect.Width * _mag);
            rectDsp.Height = (int)(rect.Height * _mag);
            if (!rectDsp.IsEmpty && rectDsp.Width > 0 && rectDsp.Height > 0)
            {
                Point[] points = {
                          new Point(rectDsp.X,rectDsp.Y),
                          new Point(rectDsp.X+rectDsp.Width,rectDsp.Y),
                          new Point(rectDsp.X+rectDsp.Width,rectDsp.Y+rectDsp.Height),
                          new Point(rectDsp.X,rectDsp.Y+rectDsp.Height),                 
                          new Point(rectDsp.X,rectDsp.Y),
                        };
                g.DrawLines(pen, points);
            }
        }

        /// <summary>
        /// Loads an image file three ways: memColor reads it, memGray receives the gray conversion
        /// used by every search, and _bmp keeps a decoded bitmap for sizing and display scaling.
        /// Only images with 3 bytes per pixel are accepted.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {

            openFileDialog1.Filter = "画像ファイル|*.bmp|*.png|";
            openFileDialog1.FileName = "*.*";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                var fileName = openFileDialog1.FileName;
                memColor.Read(fileName);
                var bytesize = memColor.ByteSize;
                // The check comes after Read, so a rejected file has already replaced memColor,
                // but memGray and _bmp still hold the previous image.
                if (bytesize != 3)
                {
                    this.Cursor = Cursors.Default;
                    using (var d = new FormMessage("メッセージ", "２４ビット画像を選んでください"))
                    {
                        d.ShowDialog();
                    }
                    return;
                }
                memGray = memColor.ToGray();
                // memColor is shrunk once converted; memMono takes the gray image's size so that
                // the later rotation has a target of matching size.
                memColor.Resize(10, 10);
                memMono.Resize(memGray.GetSizeX(), memGray.GetSizeY());
                using (System.IO.FileStream fs = new System.IO.FileStream(
                    fileName,
                    System.IO.FileMode.Open,
                    System.IO.FileAccess.Read))
                {
                    // The file is decoded through a FileStream; _bmp receives a clone, and the
                    // decoded bitmap is disposed.
                    Bitmap bmp = (Bitmap)Bitmap.FromStream(fs);
                    fs.Close();
                     _bmp = (Bitmap)bmp.Clone();
                    bmp.Dispose();
                     this.Cursor = Cursors.Default;
                    _dispMemory = DispMemory.Gray;
                    _bProcImage = false;
                    // Home fits the new image to the panel width and repaints.
                    Home();
                    
                }

            }
        }

        /// <summary>
        /// Asks for a name and saves _setting with the bitmap as a new recipe, passing false as the
        /// last argument; btnUpdate_Click passes true when writing over a listed recipe.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {

            using (FormSetString f = new FormSetString("保存名", ""))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    var sRecipeName = f.getInputString();
                    int err = SettingManager.Save(sRecipeName, _setting, _bmp,false);
                    if (err != 0)
                    {
                        MessageBox.Show("保存失敗");
                    }
                    // The name label and the recipe list are refreshed after the save attempt,
                    // whatever error code it returned.
                    _setting.Name = f.getInputString();
                    dispName();
                    dispList();
                }

            }
        }

        /// <summary>
        /// Loads the recipe at the selected list index; dispList fills the box in the order
        /// getRecipeList returns, so the index selects the matching file name.
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {

            var index = listRecipe.SelectedIndex;
            if (index >= 0)
            {
                var fileList = SettingManager.getRecipeList();
                var fileName = fileList[index];
                Image img = null;
                Setting newSetting = null;
                // Load also replaces memColor through its out parameter, and img receives the
                // stored picture.
                newSetting = SettingManager.Load(fileName, out img, out memColor);
                newSetting.Name = fileName;
                // Values are copied into the existing _setting so that it remains the same object;
                // a Setting property not listed here keeps its previous value.
                _setting.Name = newSetting.Name;
                _setting.EdgePix = newSetting.EdgePix;
                _setting.GapX = newSetting.GapX;
                _setting.GapY = newSetting.GapY;
                _setting.MarkHeight = newSetting.MarkHeight;
                _setting.MarkWidth = newSetting.MarkWidth;
                _setting.Threshold = newSetting.Threshold;
                _setting.PaperType = newSetting.PaperType;
                _setting.OrgPoint = newSetting.OrgPoint;
                _setting.WrittingOutputMode = newSetting.WrittingOutputMode;
                _setting.ColumnHeight = newSetting.ColumnHeight;
                _setting.IdentityColumnNum = newSetting.IdentityColumnNum;
                _setting.QuestionFirstNumber = newSetting.QuestionFirstNumber;
                _setting.SepalateMarkSize = newSetting.SepalateMarkSize;
                // Sections are rebuilt as new Section objects that take only the outer rectangle
                // and the part rectangles; Rectangle is a struct, so these are value copies.
                _setting.SectionList.Clear();
                for (int i = 0; i < newSetting.SectionList.Count; i++)
                {
                    Section sec1 = newSetting.SectionList[i];
                    Section sec2 = new Section();
                    sec2.Rect = sec1.Rect;
                    for (int j = 0; j < sec1.PartRectList.Count; j++)
                    {
                        sec2.PartRectList.Add(sec1.PartRectList[j]);
                    }
                    _setting.SectionList.Add(sec2);
                }


                // Questions are copied through CopyTo into new Question objects rather than
                // sharing the loaded ones.
                _setting.QuestionList.Clear();
                for (int i = 0; i < newSetting.QuestionList.Count; i++)
                {
                    var question1 = newSetting.QuestionList[i];
                    var question2 = new Question();
                    question1.CopyTo(question2);
                    _setting.QuestionList.Add(question2);
                }


                // The 24-bit check runs after the settings are copied, so a rejected image still
                // leaves the loaded recipe values in _setting.
                var bytesize = memColor.ByteSize;
                if (bytesize != 3)
                {
                    this.Cursor = Cursors.Default;
                    using (var d = new FormMessage("メッセージ", "２４ビット画像を選んでください"))
                    {
                        d.ShowDialog();
                    }
                    return;
                }
                memGray = memColor.ToGray();
                memColor.Resize(10, 10);
                _bmp = new Bitmap(img);
                img.Dispose();
                dispName();
                _dispMemory = DispMemory.Gray;
                _bProcImage = false;
                // Rebuilding the tree clears its nodes, so no section or part is selected for
                // mouse editing until one is picked again.
                dispTreeView();
                picDocument.Invalidate();
                // getParam pushes the newly loaded values into the input controls.
                getParam();
                Home();
            }
        }

        /// <summary>
        /// Lists recipes with a 1-based prefix, for example "1:name"; the handlers find the file by
        /// SelectedIndex, not by this text.
        /// </summary>
        private void dispList()
        {
            var fileList = SettingManager.getRecipeList();
            listRecipe.Items.Clear();
            int no = 0;
            foreach (var file in fileList)
            {
                listRecipe.Items.Add((no + 1) + ":" + file);
                no++;
            }


        }

        void dispName()
        {
            lblName.Text = _setting.Name;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Deletes the selected recipe after confirmation and refreshes the list; the _setting
        /// being edited is not touched.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {

            int index = listRecipe.SelectedIndex;
            if (index >= 0)
            {
                var fileList = SettingManager.getRecipeList();
                using (FormMessage f = new FormMessage("確認", fileList[index] + "を削除します"))
                {
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        SettingManager.Delete(fileList[index]);
                        dispList();
                    }

                }
            }
        }

        /// <summary>
        /// After confirmation, clears the selected section's outer rectangle, or for a part node
        /// that part's rectangle; currentSection resolves a part node to its parent section.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {

            using (FormMessage f = new FormMessage("確認", "領域を削除します"))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    int areatype = selectAreaType;
                    var index = currentSection;
                    if (index < 0)
                    {
                        return;
                    }
                    Section area = _setting.SectionList[index];
                    if (areatype == 0)
                    {

                        area.ClearRect();
                        picDocument.Invalidate();
                    }
                    else
                    {
                        var indexPart = currentArea;
                        if (indexPart >= 0)
                        {
                            area.ClearPartRect(indexPart);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes every section through ClearSection, then repaints and rebuilds the tree.
        /// </summary>
        private void btnAllClear_Click(object sender, EventArgs e)
        {
            using (FormMessage f = new FormMessage("確認", "領域を全て削除します"))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    _setting.ClearSection();
                    picDocument.Invalidate();
                    dispTreeView();
                }
            }
        }

        /// <summary>
        /// Saves the current _setting and bitmap over the selected recipe's file name after
        /// confirmation.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            var index = listRecipe.SelectedIndex;
            if (index >= 0)
            {
                var fileList = SettingManager.getRecipeList();
                var fileName = fileList[index];
                using (FormMessage f = new FormMessage("確認", fileName + "を更新します"))
                {
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        int err = SettingManager.Save(fileName, _setting, _bmp,true);
                        if (err != 0)
                        {
                            MessageBox.Show("保存失敗");
                        }
                        
                        dispList();
                    }

                }
            }
        }

        private void radioButton1_Click(object sender, EventArgs e)
        {
            picDocument.Invalidate();
        }

        /// <summary>
        /// Detects sections and parts without user drawing and replaces the whole SectionList. It
        /// finds the origin with SearchOrgPos, then scans projection histograms of pixel counts
        /// taken at the threshold. A strip left of the origin's X gives the row lines that split
        /// the sheet into bands (vLines). A strip along each band's lower edge gives the left and
        /// right edges of its parts. All physical sizes are first converted to pixels through
        /// dotSizeX and dotSizeY.
        /// </summary>
        private void btnAutoArea_Click(object sender, EventArgs e)
        {
            picDocument.Image = memGray.GetBitmap();
            picDocument.Update();
            // The sections are cleared before the origin search, so a failed search leaves the
            // recipe with no sections.
            _setting.SectionList.Clear();

            double paperSizeX = _setting.PaperSizeX[(int)_setting.PaperType];
            double paperSizeY = _setting.PaperSizeY[(int)_setting.PaperType];

            double dotSizeX = paperSizeX / memGray.GetSizeX();
            double dotSizeY = paperSizeY / memGray.GetSizeY();

            int orgPosX;
            int orgPosY;
            int edgePix = _setting.EdgePix;
            byte barcodeThreshold = (byte)_setting.Threshold;

            int markW = (int)(_setting.MarkWidth / dotSizeX);
            int markH = (int)(_setting.MarkHeight / dotSizeY);
            int gapX = (int)(_setting.GapX / dotSizeX);
            // gapY is not taken from GapY; it is fixed at 70% of the mark height in pixels, so
            // markH 20 gives 14.
            int gapY = markH * 7 / 10;
            int sepalateMarkW = (int)(_setting.SepalateMarkSize / dotSizeX);

            //原点されたサーチ
            Log("原点サーチ-----------");
            var imgProc = new ImageProcessor(memGray, _setting);
            Point orgPos = new Point();
            int err = imgProc.SearchOrgPos(out orgPos);
            if (err != 0)
            {
                MessageBox.Show("原点サーチ失敗");
                return;
            }
            orgPosX = orgPos.X;
            orgPosY = orgPos.Y;
            Log("右端:" + orgPosX.ToString());
            Log("下端:" + orgPosY.ToString());
            // The origin found here is stored in the recipe; btnAutoMaskPos_Click later measures
            // how far a new scan's origin has moved from it.
            _setting.OrgPoint = new Point(orgPosX, orgPosY);


            int section_0_bottomY = 0;


            //一つ目のセクション下端検知　

            int countBarcodeRangeX = edgePix;
            // The first band's bottom is the first row where the strip's count rises above EdgePix
            // and then falls below it; if the count never falls, section_0_bottomY stays 0.
            ZalratoHistgram histX = new ZalratoHistgram();
            int rectEdgeRightX = orgPosX - markW;
            ZalratoRect rect = new ZalratoRect(rectEdgeRightX, 0, orgPosX, orgPosY);

            histX.MakeProjectionCountY(memGray, rect, barcodeThreshold, 0, 0);
            bool bOn = false;
            for (int x = 0; x < histX.GetSize() - 1; x++)
            {
                var data = histX.GetData(x);
                if (bOn == false && data > countBarcodeRangeX)
                {
                    bOn = true;
                }
                else if (bOn == true && data < countBarcodeRangeX)
                {
                    section_0_bottomY = x;
                    break;
                }
            }
            Log("上セクションの下端:" + section_0_bottomY.ToString());
            List<int> vLines = new List<int>();
            vLines.Add(section_0_bottomY);

            //縦方向のセクションを分割する
            int countEdgeX = markW * 15 / 10;
            // countBarcodeMinCountTate is 90% of markW: markW 20 gives 18.
            int countBarcodeMinCountTate = markW * 90 / 100;
            int countBarcode2 = 0;
            ZalratoHistgram histY = new ZalratoHistgram();
            // A wider strip, 1.5 mark widths left of the origin, running from the first band's
            // bottom down to the origin row, is scanned upward for runs of rows above that count.
            int rectEdgeRight2X = orgPosX - countEdgeX;
            rect = new ZalratoRect(rectEdgeRight2X, section_0_bottomY, orgPosX, orgPosY);
            histY.MakeProjectionCountY(memGray, rect, barcodeThreshold, 0, 0);
            // Scanning starts markH rows above the strip's end. When a run reaches gapY+1 rows at
            // row y, its bottom row lies gapY rows lower, and that is recorded as a divider; with
            // section_0_bottomY 300, y 500 and gapY 14, the divider is at 814. The loop then skips
            // a mark height so the same mark is not counted twice.
            for (int y = histY.GetSize() - markH - 1; y >= 0; y--)
            {
                long data = histY.GetData(y);
                if (data > countBarcodeMinCountTate)
                {
                    {
                        countBarcode2++;
                        if (countBarcode2 > gapY)
                        {
                            int lastY = section_0_bottomY + y + gapY;
                            vLines.Add(lastY);
                            Log("縦セクション区切りの下端:" + lastY.ToString());

                            y -= markH;
                            countBarcode2 = 0;
                        }
                    }
                }
                else
                {
                    countBarcode2 = 0;
                }

            }
            // The origin row closes the last band; after sorting, each pair of neighbouring vLines
            // entries bounds one band.
            vLines.Add(orgPosY);
            vLines.Sort();


            //累積ヒストグラムを算出する
            List<int> tateLineTop = new List<int>();
            // Entry i holds the Y range of the marks found in band i; it feeds the height of every
            // part in that band.
            List<int> tateLineBottom = new List<int>();

            //縦位置でセクションを分割
            for (int i = 0; i < vLines.Count - 1; i++)
            {
                // Band i runs from vLines[i] to markH above vLines[i+1] and is projected over a
                // strip markW wide. The forward scan confirms a run once more than gapY rows
                // exceed EdgePix: a run starting at row 40 with gapY 14 is confirmed at row 55 and
                // records a top of 41. The backward scan mirrors this for the bottom, and a band
                // with no qualifying run adds nothing.
                histY = new ZalratoHistgram();
                var tateRectX = orgPosX - markW;
                var tateRectY1 = vLines[i];
                var tateRectY2 = vLines[i + 1] - markH;
                rect = new ZalratoRect(tateRectX, tateRectY1, orgPosX, tateRectY2);
                histY.MakeProjectionCountY(memGray, rect, barcodeThreshold, 0, 0);

                int ofsY = 0;
                for (int y = 0; y < histY.GetSize() - 1; y++)
                {
                    var data = histY.GetData(y);
                    if (data > edgePix)
                    {
                        if (ofsY > gapY)
                        {
                            tateLineTop.Add((tateRectY1 + y - gapY));
                            Log("縦エリアの上端:" + (tateRectY1 + y).ToString());

                            break;
                        }
                        ofsY++;
                    }
                    else
                    {
                        ofsY = 0;
                    }
                }

                ofsY = 0;

                for (int y = histY.GetSize() - 1; y >= 0; y--)
                {
                    var data = histY.GetData(y);
                    if (data > edgePix)
                    {
                        if (ofsY > gapY)
                        {
                            tateLineBottom.Add((tateRectY1 + y + gapY));
                            Log("縦エリアの下端:" + (tateRectY1 + y).ToString());

                            break;
                        }
                        ofsY++;
                    }
                    else
                    {
                        ofsY = 0;
                    }
                }
            }

            //横位置でセクション設定
            for (int i = 1; i < vLines.Count; i++)
            {
                // Band i spans vLines[i-1] to vLines[i]; its parts are found in a strip markH tall
                // ending at the band's lower line and running from X 0 to sepalateMarkW short of
                // the origin.
                Log("セクション" + i.ToString()+"のX区切りサーチ-------------");

                List<int> pos1 = new List<int>();
                List<int> pos2 = new List<int>();

                var sectionUpperY = vLines[i] - markH;

                var horzRectX1 = 0;
                var horzRectY1 = sectionUpperY;
                var horzRectX2 = orgPosX - sepalateMarkW;
                var horzRectY2 = sectionUpperY + markH;

                histX = new ZalratoHistgram();
                rect = new ZalratoRect(horzRectX1, horzRectY1, horzRectX2, horzRectY2);
                histX.MakeProjectionCountX(memGray, rect, barcodeThreshold, 0, 0);

                // A column above EdgePix that follows more than gapX empty columns is a part's
                // left edge; columns from X 0 count as empty, so a filled first column does not
                // qualify.
                int ofsX = 0;
                for (int x = 0; x < histX.GetSize(); x++)
                {
                    var data = histX.GetData(x);
                    if (data > edgePix)
                    {
                        if (ofsX > gapX)
                        {
                            pos1.Add(x);
                            Log("横エリアの左端:" + (x).ToString());
                        }
                        ofsX = 0;
                    }
                    else
                    {
                        ofsX++;
                    }
                }
                ofsX = 0;

                var c = 0;
                // The last part's right edge is found separately: scanning leftward from
                // sepalateMarkW short of the strip's end, a run of more than half a mark width
                // records its rightmost column. With markW 20 and a run ending at X 811, c reaches
                // 11 at X 800, so 811 is stored.
                int scanMaxRightPos = markW * 5 / 10;
                for (int x = histX.GetSize() - sepalateMarkW - 1; x >= 0; x--)
                {

                    var data = histX.GetData(x);

                    if (data > edgePix)
                    {
                        if (c > scanMaxRightPos)
                        {
                            int pos = x + c;
                            pos2.Add(pos);
                            Log("横エリア最後の右端:" + (pos).ToString());
                            break;
                        }
                        c++;
                    }
                    else
                    {
                        c = 0;
                    }
                }

                ofsX = 0;
                // The other right edges come from a full leftward scan: a filled column with more
                // than gapX empty columns to its right.
                for (int x = histX.GetSize() - 1; x >= 0; x--)
                {
                    var data = histX.GetData(x);

                    if (data > edgePix)
                    {
                        if (ofsX > gapX)
                        {
                            pos2.Add(x);
                            Log("横エリアの右端:" + (x).ToString());
                        }
                        ofsX = 0;
                    }
                    else
                    {
                        ofsX++;
                    }
                }

               // Sorting pairs the k-th left edge with the k-th right edge by position.
               pos2.Sort();


                Section section = new Section();
                Rectangle sectionRect=new Rectangle();
                // Finding no left edge, or different edge counts, aborts with a message; sections
                // added in earlier iterations stay in SectionList, and the tree is not rebuilt.
                if (pos1.Count == 0)
                {
                    MessageBox.Show("サーチ失敗0");
                    return;
                }
                sectionRect.X = pos1[0];
                sectionRect.Y = vLines[i - 1];
                // Width and height are inclusive: a left edge at X 100 and an origin at X 900 give
                // a width of 801.
                sectionRect.Width = orgPosX - (sectionRect.X) + 1;
                sectionRect.Height = vLines[i] - (sectionRect.Y) + 1;
                section.Rect=sectionRect;
                if (pos2.Count != pos1.Count)
                {

                    MessageBox.Show("サーチ失敗");
                    return;

                }
                // A band with no detected bottom ends the loop instead of returning, so the origin
                // label and the tree are still refreshed.
                if (tateLineBottom.Count - 1 < (i - 1))
                {
                    MessageBox.Show("サーチ失敗2");
                    break;

                }
                for (int k = 0; k < pos1.Count; k++)
                {
                    // Each part takes its own X edges and shares the Y range found for its band.
                    Rectangle tateSectionRect = new Rectangle();
                    tateSectionRect.X = pos1[k];
                    tateSectionRect.Y = tateLineTop[i - 1];
                    tateSectionRect.Width = pos2[k] - tateSectionRect.X + 1;
                    tateSectionRect.Height = tateLineBottom[i - 1] - tateLineTop[i - 1];

                    section.PartRectList.Add(tateSectionRect);
                }
                _setting.SectionList.Add(section);

            }

            dispOrgPoint();
            picDocument.Invalidate();
            dispTreeView();
        }

        void dispOrgPoint()
        {
            lblOrgPoint.Text = "X:" + _setting.OrgPoint.X.ToString() + ",Y:" + _setting.OrgPoint.Y.ToString();
        }
        /// <summary>
        /// Rebuilds the whole tree from SectionList with 1-based labels. currentSection,
        /// currentArea, selectAreaType and treeViewArea_AfterSelect parse these labels back, so the
        /// label words and numbering must match those parsers.
        /// </summary>
        void dispTreeView()
        {
            treeViewArea.Nodes.Clear();
            for (int i = 0; i < _setting.SectionList.Count; i++)
            {
                var section = _setting.SectionList[i];
                var partList = new List<TreeNode>();
                for (int j = 0; j < section.PartRectList.Count; j++)
                {
                    var tnPart = new TreeNode("パート" + (j + 1).ToString());
                    partList.Add(tnPart);
                }

                var tn = new TreeNode("セクション" + (i + 1).ToString(), partList.ToArray());
                treeViewArea.Nodes.Add(tn);

            }
            treeViewArea.ExpandAll();
        }

        private void btnAddSection_Click(object sender, EventArgs e)
        {
            // Adds an empty section up to Setting.MaxSection; the tree is rebuilt either way.
            if (_setting.SectionList.Count < Setting.MaxSection)
            {
                _setting.SectionList.Add(new Section());
            }
            dispTreeView();
        }

        /// <summary>
        /// Removes the selected section, or for a part node the selected part rectangle of its
        /// parent section, then rebuilds the tree and repaints.
        /// </summary>
        private void btnDeleteSection_Click(object sender, EventArgs e)
        {
            int iAreaType = selectAreaType;
            if (iAreaType < 0)
            {
                return;
            }
            if (iAreaType == 0)
            {
                if (_setting.SectionList.Count > 0)
                {
                    var index = currentSection;
                    if (index < 0)
                    {
                        return;
                    }
                    _setting.SectionList.RemoveAt(index);
                    enableControl();
                    dispTreeView();
                }
            }
            else
            {
                TreeNode selNode = treeViewArea.SelectedNode;
                //セクションを取得
                TreeNode parentNode = selNode.Parent;
                int iSec = -1;
                string sNum = parentNode.Text.Substring(parentNode.Text.Length - 1);
                iSec = int.Parse(sNum) - 1;
                if (iSec < 0)
                {
                    return;
                }
                //セクションの取得
                Section area = _setting.SectionList[iSec];
                //パートの取得
                int iPart = currentArea;
                    area.PartRectList.RemoveAt(iPart);
                    dispTreeView();
            }
            picDocument.Invalidate();
        }

        private void btnAddArea_Click(object sender, EventArgs e)
        {
            // For a part node, currentSection gives the parent section, so the new part goes
            // there; the empty rectangle is sized later by dragging, and the count is capped at
            // Section.MaxArea.
            var index = currentSection;
            if (index >= 0)
            {
                var area = _setting.SectionList[index];
                if (area.PartRectList.Count < Section.MaxArea)
                {
                    area.PartRectList.Add(new Rectangle());
                }
                dispTreeView();

            }
        }

        /// <summary>
        /// Removes the last part of the selected section, whichever part node is selected.
        /// </summary>
        private void btnDeleteArea_Click(object sender, EventArgs e)
        {
            var index = currentSection;
            if (index >= 0)
            {
                var area = _setting.SectionList[index];
                if (area.PartRectList.Count > 0)
                {
                    area.PartRectList.RemoveAt(area.PartRectList.Count - 1);
                }
                dispTreeView();
            }
        }

        /// <summary>
        /// Prepares memMono and the guide positions for mark reading. It measures skew on memGray,
        /// rotates memGray by the opposite angle into memMono, finds the origin again on memMono,
        /// and searches for guide dots shifted by how far that origin has moved from the stored
        /// OrgPoint. On each failure it restores the cursor, shows a message and returns, leaving
        /// _bProcImage unchanged.
        /// </summary>
        private void btnAutoMaskPos_Click(object sender, EventArgs e)
        {
            if (_setting.SectionList.Count == 0)
            {
                MessageBox.Show("セクションがありません");
                return;
            }
            this.Cursor = Cursors.WaitCursor;

            var imgProc = new ImageProcessor(memGray, _setting);

            //角度サーチ
            double angle = 0.0;
            var err = imgProc.SearchAngle(out angle);
            if (err != 0)
            {
                this.Cursor = Cursors.Default;
                using (var d = new FormMessage("メッセージ", "角度計測に失敗しました"))
                {
                    d.ShowDialog();
                }
                return;
            }

            //画像を回転する
            ZalratoTransformMemory.RotateAngle(memGray, memMono, -1 * angle, 255);

            //マークの位置サーチ	
            imgProc = new ImageProcessor(memMono, _setting);
            Point orgPos = new Point();
            err = imgProc.SearchOrgPos(out orgPos);
            if (err != 0)
            {
                this.Cursor = Cursors.Default;
                using (var d = new FormMessage("メッセージ", "原点サーチに失敗しました"))
                {
                    d.ShowDialog();
                }
                return;
            }
            // Example: a stored origin of (900, 1200) and a new origin of (905, 1196) give a shift
            // of (5, -4).
            int distX = orgPos.X - _setting.OrgPoint.X;
            int distY = orgPos.Y - _setting.OrgPoint.Y;

            //最初に取得した位置からずらしながらガイドドットをサーチする
            err = imgProc.SearchGuideDots(memMono, distX, distY, ref _result);
            if (err != 0)
            {
                this.Cursor = Cursors.Default;
                using (var d = new FormMessage("メッセージ", "ガイドサーチに失敗しました"))
                {
                    d.ShowDialog();
                }
                return;
            }
            Console.WriteLine("原点:{0},{1}",orgPos.X,orgPos.Y);
            // Marks memMono as valid for display, so btnMono_Click can switch to it.
            _bProcImage = true;
            picDocument.Invalidate();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// These handlers write each control straight into _setting, so an edit takes effect on the
        /// next search, repaint or save without any apply step.
        /// </summary>
        private void numEdgePix_ValueChanged(object sender, EventArgs e)
        {
            _setting.EdgePix = (int)numEdgePix.Value;
        }

        /// <summary>
        /// Only GapX is written here; numGapY has its own handler below.
        /// </summary>
        private void numGap_ValueChanged(object sender, EventArgs e)
        {
            _setting.GapX = (double)numGapX.Value;
        }

        private void numGapY_ValueChanged(object sender, EventArgs e)
        {
            _setting.GapY = (double)numGapY.Value;
        }

        private void numMarkWidth_ValueChanged(object sender, EventArgs e)
        {
            _setting.MarkWidth = (double)numMarkWidth.Value;
        }

        private void numMarkHeight_ValueChanged(object sender, EventArgs e)
        {
            _setting.MarkHeight = (double)numMarkHeight.Value;
        }

        private void numThreshold_ValueChanged(object sender, EventArgs e)
        {
            // The value is stored modulo 255, so 255 becomes 0.
            _setting.Threshold = (int)numThreshold.Value % 255;
        }

        private void btnClearResult_Click(object sender, EventArgs e)
        {
            listBoxResult.Items.Clear();
        }

        /// <summary>
        /// Appends a line to listBoxResult; btnClearResult_Click empties it.
        /// </summary>
        void Log(string st)
        {
            listBoxResult.Items.Add(st);
        }

        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            if (_bmp == null)
            {
                return;
            }
            // Each step multiplies the zoom by 1.5, so 1.0 becomes 1.5 and then 2.25, and the
            // picture box is resized to the bitmap size times the new factor.
            _mag = _mag * 1.5;
            picDocument.Width = (int)(_bmp.Width * _mag);
            picDocument.Height = (int)(_bmp.Height * _mag);

            picDocument.Invalidate();
        }

        private void btnZoomOut_Click(object sender, EventArgs e)
        {

            if (_bmp == null)
            {
                return;
            }
            // Divides the zoom by 1.5, the inverse of btnZoomIn_Click, so one zoom in followed by
            // one zoom out returns to the starting factor.
            _mag = _mag / 1.5;
            picDocument.Width = (int)(_bmp.Width * _mag);
            picDocument.Height = (int)(_bmp.Height * _mag);
            picDocument.Invalidate();
        }

        /// <summary>
        /// bLeftButton is set while a rectangle is being created and bMoveCorner while a corner is
        /// being moved; MouseUp clears both.
        /// </summary>
        bool bLeftButton = false;
        /// <summary>
        /// Scroll values saved at the start of a right-button pan.
        /// </summary>
        int orgScrollX = 0;
        int orgScrollY = 0;

        bool bMoveCorner = false;
        private bool bScroll = false;


        private void btnHome_Click(object sender, EventArgs e)
        {
            Home();
        }

        /// <summary>
        /// Fits the image to panel1's width: a 2000-pixel image in a 1000-pixel panel gives _mag
        /// 0.5 and a picture box 1000 wide.
        /// </summary>
        void Home()
        {
            if (_bmp == null)
            {
                return;
            }
            _mag = (double)panel1.Width / _bmp.Width;
            picDocument.Width = (int)(_bmp.Width * _mag);
            picDocument.Height = (int)(_bmp.Height * _mag);
            picDocument.Invalidate();

        }

        private void cmbPaperSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Casts the combo index back to the paper enum; the paint handler and both searches
            // use it to index PaperSizeX and PaperSizeY.
            _setting.PaperType = (Setting.enPaperType)cmbPaperSize.SelectedIndex;
        }

        private void btnGray_Click(object sender, EventArgs e)
        {
            _dispMemory = DispMemory.Gray;
            picDocument.Invalidate();
        }

        /// <summary>
        /// Switching to the mono memory is refused with a warning until btnAutoMaskPos_Click has
        /// produced it.
        /// </summary>
        private void btnMono_Click(object sender, EventArgs e)
        {
            if (_bProcImage == false)
            {
                using (FormMessage d = new FormMessage("警告", "処理画像は外側マークサーチ時作成されます"))
                {
                    d.ShowDialog();
                }
                return;
            }
            _dispMemory = DispMemory.Mono;
            picDocument.Invalidate();
        }

        /// <summary>
        /// Detection results shared by the guide search, the mark search and the paint handler.
        /// </summary>
        Result _result = new Result();

        /// <summary>
        /// Reads marks from memMono using the mark size from the global SystemData, converted to
        /// pixels, then logs one line per answer group with the section index, part index and the
        /// group's text. Both indexes are zero based.
        /// </summary>
        private void btnSearchMark_Click(object sender, EventArgs e)
        {
            SystemData sys = GlobalObject.Instance.SystemData;

            double paperSizeX = _setting.PaperSizeX[(int)_setting.PaperType];
            double paperSizeY = _setting.PaperSizeY[(int)_setting.PaperType];

            double dotSizeX = paperSizeX / memGray.GetSizeX();
            double dotSizeY = paperSizeY / memGray.GetSizeY();

            int markW = (int)(sys.MarkWidth.GetValue() / dotSizeX);
            int markH = (int)(sys.MarkHeight.GetValue() / dotSizeY);

            ImageProcessor imgProc = new ImageProcessor(memMono, _setting);
            imgProc.CalcMarkPos(memMono, markW, markH, ref _result);

            
            //描画更新
            picDocument.Invalidate();

            Log("マークシート結果");
            Log("セクション,パート,答え");
            for (int sectionIndex = 0; sectionIndex < _result.SectionList.Count; sectionIndex++)
            {
                var section_res = _result.SectionList[sectionIndex];

                for (int part = 0; part < section_res.PartList.Count; part++)
                {
                    var part_res = section_res.PartList[part];

                    for (int answerGrp =0; answerGrp < part_res.AnswerList.Count; answerGrp++)
                    {
                        var answerGroup = part_res.AnswerList[answerGrp];
                        Log(sectionIndex.ToString() + "," + part.ToString() + "," + answerGroup.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Switches the paint handler between the threshold preview and plain gray, then repaints.
        /// </summary>
        private void ckMono_CheckedChanged(object sender, EventArgs e)
        {
            if (ckMono.Checked)
            {
                _dispMode = DispMode.DispMode_Mono;
            }
            else
            {
                _dispMode = DispMode.DispMode_Gray;
            }
            picDocument.Invalidate();
        }

        /// <summary>
        /// OK writes the shared SystemData to the data path; cancel reads it back from there.
        /// </summary>
        private void btnSystem_Click(object sender, EventArgs e)
        {
            var sys = GlobalObject.Instance.SystemData;
            using (FormSystem f = new FormSystem())
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    sys.WriteIni(GlobalObject.DataPath);
                }
                else
                {
                    sys.ReadIni(GlobalObject.DataPath);
                }
            }
        }

        /// <summary>
        /// Records which section and part the paint handler highlights. Root nodes are sections and
        /// child nodes are parts, each numbered from the last character of its label.
        /// </summary>
        private void treeViewArea_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Text.IndexOf("パート") >= 0)
            {
                _areaType = AreaType.Part;
            }
            else
            {
                _areaType = AreaType.Section;
            }

            if (e.Node.Parent == null)
            {
                //セクションを表示
                _currentSectionIndex = int.Parse(e.Node.Text.Substring(e.Node.Text.Length - 1)) - 1;
                _currentPartIndex = -1;
            }
            else
            {
                //パートを表示
                var text = e.Node.Parent.Text;
                _currentSectionIndex = int.Parse(text.Substring(text.Length - 1)) - 1;
                _currentPartIndex = int.Parse(e.Node.Text.Substring(e.Node.Text.Length - 1)) - 1;
            }
            picDocument.Invalidate();

        }

        /// <summary>
        /// A right double-click zooms in, or zooms out with Shift held; the zoom handlers ignore
        /// their arguments, so null is passed.
        /// </summary>
        private void picDocument_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (Control.ModifierKeys == Keys.Shift)
                {
                    btnZoomOut_Click(this, null);
                }
                else
                {
                    btnZoomIn_Click(this, null);
                }
            }
        }

        private void btnAnswer_Click(object sender, EventArgs e)
        {
            // The question list is replaced only when the dialog returns OK.
            using (FormSetQuestionList f = new FormSetQuestionList(_setting.QuestionList,_setting))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    _setting.QuestionList = f.getData();
                }
            }
        }

        /// <summary>
        /// Stores the output mode as the enum's integer; getParam shows it back through
        /// IsWrittingOutputMode_String.
        /// </summary>
        private void radOutputMode1_Click(object sender, EventArgs e)
        {
            if(radOutputMode1.Checked){
                _setting.WrittingOutputMode = (int)Setting.enumOutputMode.String;
            }else{
                _setting.WrittingOutputMode = (int)Setting.enumOutputMode.Number;
            }
        }

        private void numColumnHeight_ValueChanged(object sender, EventArgs e)
        {
            _setting.ColumnHeight = (double)numColumnHeight.Value;
        }

        private void numSepalateMarkSize_ValueChanged(object sender, EventArgs e)
        {
            // Converted to pixels in btnAutoArea_Click, where it trims the right end of each part
            // strip.
            _setting.SepalateMarkSize= (double)numSepalateMarkSize.Value;
        }
    }

}
