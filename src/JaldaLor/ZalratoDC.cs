using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace JaldaLor
{
    /// <summary>
    /// 描画を実装するグラフィックスクラス
    /// </summary>
    public class ZalratoDC
    {
        /// <summary>使用するグラフィックオブジェクト</summary>
        Graphics _g;
        //－－－－ｸﾞﾗﾃﾞｰｼｮﾝﾓｰﾄﾞ関連－－－－－
        /// <summary>ｸﾞﾗﾃﾞｰｼｮﾝﾓｰﾄﾞ</summary>
        int _gradationMode;
        /// <summary>ｸﾞﾗﾃﾞｰｼｮﾝﾓｰﾄﾞ</summary>
        public int GradationMode  
        { 
            get { return _gradationMode; } 
            set { _gradationMode = value; } 
        }
        //－－－－ポイント座標管理－－－－－－－
        Point _pos;
        //－－－－フォント－－－－－
        string _fontName = "ＭＳ ゴシック";
        //－－－－ｸﾞﾗﾃﾞｰｼｮﾝﾀｲﾌﾟﾘｽﾄ－－－－
        /// <summary>
        /// ｸﾞﾗﾃﾞｰｼｮﾝﾀｲﾌﾟﾘｽﾄ
        /// </summary>
        private enum enumGradationOrientation { X, Y, Slant };

        /// <summary>角丸タイプ</summary>
        public enum enRoundCornerType { All = -1, TopOnly = 1, BottomOnly = 2, LeftOnly = 3, RightOnly = 4, LeftTop = 5, RightTop = 6, LeftBottom = 7, RightBottom = 8 };

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ZalratoDC(ref Graphics g)
        {
            _g = g;
            _gradationMode = 0;
        }
        /// <summary>
        /// フォント付きコンストラクタ
        /// </summary>
        public ZalratoDC(ref Graphics g, int gradationMode = 0, string fontName = "")
        {
            _g = g;
            _gradationMode = gradationMode;
            if (fontName != "")
            {
                _fontName = fontName;
            }
        }
        #endregion

        #region Draw3D 立体を描画(グラデーション効果で疑似的に)
        /// <summary>横に立体を描画する(グラデーション効果で疑似的に)</summary>
        public void Draw3D_Hor(Rectangle rect, System.Drawing.Color backcolor, int rate)
        {
            int width = rect.Height;
            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                int y1 = y - rect.Top;
                // The pixel's brightness falls linearly from full at the top row to 1/height at
                // the bottom. For example, with height 4 and R=200, the rows get 200, 150, 100 and
                // 50. The rate parameter is not used here.
                int R = backcolor.R * (width - y1) / width;
                int G = backcolor.G * (width - y1) / width;
                int B = backcolor.B * (width - y1) / width;
                Color col = Color.FromArgb(R, G, B);
                Pen p = new Pen(col);
                _g.DrawLine(p, rect.Left, y, rect.Right, y);
            }
        }
        /// <summary>縦に立体を描画する(グラデーション効果で疑似的に)</summary>
        public void Draw3D_Ver(Rectangle rect, System.Drawing.Color backcolor, int rate)
        {
            int width = rect.Width;
            for (int x = rect.Left; x < rect.Right; x++)
            {
                int x1 = x - rect.Left;
                // This is the same linear fall-off along X. With width 4 and G=120, the columns
                // get 120, 90, 60 and 30.
                int R = backcolor.R * (width - x1) / width;
                int G = backcolor.G * (width - x1) / width;
                int B = backcolor.B * (width - x1) / width;
                Color col = Color.FromArgb(R, G, B);
                Pen p = new Pen(col);
                _g.DrawLine(p, x, rect.Top, x, rect.Bottom);
            }
        }
        #endregion

        #region グラデーション描画        
        /// <summary>
        /// グラデーションブラシを生成する
        /// </summary>
        /// <param name="color">色</param>
        /// <param name="rate">レート</param>
        /// <param name="rect">描画エリア</param>
        /// <param name="orientation">グラデーションの向き</param>
        /// <returns>生成したブラシ</returns>
        private LinearGradientBrush MakeGradationBrush(Color color, int rate, Rectangle rect, enumGradationOrientation orientation)
        {
            LinearGradientBrush brush =null;
            Point startpos = new Point();
            Point endpos = new Point();
            Color endcolor;

            switch (orientation)
            {
                case enumGradationOrientation.X:
                    startpos = new Point(rect.Left, rect.Top);
                    endpos = new Point(rect.Right, rect.Top);
                    break;
                case enumGradationOrientation.Y:
                    startpos = new Point(rect.Left, rect.Top);
                    endpos = new Point(rect.Left, rect.Bottom);
                    break;
                case enumGradationOrientation.Slant:
                    startpos = new Point(rect.Left, rect.Top);
                    endpos = new Point(rect.Right, rect.Bottom);
                    break;
            }

            if (GradationMode == 0)
            {
                // Mode 0 fades from the given color to a darker copy scaled by rate. Any other
                // mode fades from white to the given color.
                endcolor = CalcGradiationEndColor(color, rate);
                brush = new LinearGradientBrush(startpos, endpos, color, endcolor);
            }
            else
            {
                brush = new LinearGradientBrush(startpos, endpos, Color.White, color);
            }
            return brush;
        }
        /// <summary>
        /// グラデーションペンを生成する
        /// </summary>
        /// <param name="color">色</param>
        /// <param name="rate">レート</param>
        /// <param name="s">開始座標</param>
        /// <param name="e">終了座標</param>
        /// <param name="LineWidth">線幅</param>
        /// <returns>生成したペン</returns>
        Pen MakeGradationLinePen(System.Drawing.Color color, int rate, System.Drawing.Point s, System.Drawing.Point e, int LineWidth)
        {
            Pen pen = null; 
            LinearGradientBrush brush = null;

            if (GradationMode == 0)
            {
                Color ec = CalcGradiationEndColor(color, rate);
                brush = new LinearGradientBrush(s, e, color, ec);
            }
            else
            {
                brush = new LinearGradientBrush(s, e, Color.White, color);
            }
            pen = new Pen(brush, LineWidth);
            return pen;
        }
        /// <summary>
        /// グラデーションの終点色を算出
        /// </summary>
        /// <param name="col">起点色</param>
        /// <param name="rate">レート</param>
        /// <returns>終点色</returns>
        Color CalcGradiationEndColor(System.Drawing.Color col, int rate)
        {
            //終点色の算出
            Color endcol = Color.FromArgb(col.R * rate/100, col.G * rate/100, col.B * rate/100);
            return endcol;
        }

        #endregion

        #region グラフィックパスの作成
        /// <summary>
        /// The outline is built clockwise one quarter at a time, starting from the middle of the
        /// left edge, and each corner is either an arc or a square corner according to round_flag.
        /// corner_round_size is the diameter of the arc's bounding square, not its radius.
        /// </summary>
        public GraphicsPath CalcRoundRectPath(Rectangle rect, int corner_round_size, enRoundCornerType round_flag)
        {
            GraphicsPath path = new GraphicsPath();
    
            int half_width = rect.Left + rect.Width / 2;
            int half_height = rect.Top + rect.Height / 2;

            if (round_flag == ZalratoDC.enRoundCornerType.All || round_flag == ZalratoDC.enRoundCornerType.TopOnly
                || round_flag == ZalratoDC.enRoundCornerType.LeftOnly || round_flag == ZalratoDC.enRoundCornerType.LeftTop)
            {
                path.AddLine(new Point(rect.Left, half_height), new Point(rect.Left, rect.Top + corner_round_size));
                path.AddArc(rect.Left, rect.Top, corner_round_size, corner_round_size, 180, 90);
                // This zero-length line only places a point at the end of the arc so the next
                // segment joins to it.
                path.AddLine(new Point(rect.Left + corner_round_size, rect.Top), new Point(rect.Left + corner_round_size, rect.Top));
            }
            else
            {
                path.AddLine(new Point(rect.Left, half_height), new Point(rect.Left, rect.Top));
                path.AddLine(new Point(rect.Left, rect.Top), new Point(rect.Left, rect.Top));
            }

            if (round_flag == ZalratoDC.enRoundCornerType.All || round_flag == ZalratoDC.enRoundCornerType.TopOnly
                || round_flag == ZalratoDC.enRoundCornerType.RightOnly || round_flag == ZalratoDC.enRoundCornerType.RightTop)
            {
                path.AddLine(new Point(half_width, rect.Top), new Point(rect.Right - corner_round_size, rect.Top));
                path.AddArc(rect.Right - corner_round_size, rect.Top, corner_round_size, corner_round_size, 270, 90);
                path.AddLine(new Point(rect.Right, rect.Top + corner_round_size), new Point(rect.Right, half_height));
            }
            else
            {
                path.AddLine(new Point(half_width, rect.Top), new Point(rect.Right, rect.Top));
                path.AddLine(new Point(rect.Right, rect.Top), new Point(rect.Right, half_height));
            }
            
            if (round_flag == ZalratoDC.enRoundCornerType.All || round_flag == ZalratoDC.enRoundCornerType.BottomOnly
                || round_flag == ZalratoDC.enRoundCornerType.RightOnly || round_flag == ZalratoDC.enRoundCornerType.RightBottom)
            {
                path.AddLine(new Point(rect.Right, half_height), new Point(rect.Right, rect.Bottom - corner_round_size));
                path.AddArc(rect.Right - corner_round_size, rect.Bottom - corner_round_size, corner_round_size, corner_round_size, 0, 90);
                path.AddLine(new Point(rect.Right - corner_round_size, rect.Bottom), new Point(half_width, rect.Bottom));
            }
            else
            {
                path.AddLine(new Point(rect.Right, half_height), new Point(rect.Right, rect.Bottom));
                path.AddLine(new Point(rect.Right, rect.Bottom), new Point(half_width, rect.Bottom));
            }

            if (round_flag == ZalratoDC.enRoundCornerType.All || round_flag == ZalratoDC.enRoundCornerType.BottomOnly
                 || round_flag == ZalratoDC.enRoundCornerType.LeftOnly || round_flag == ZalratoDC.enRoundCornerType.LeftBottom)
            {
                path.AddLine(new Point(half_width, rect.Bottom), new Point(rect.Left + corner_round_size, rect.Bottom));
                path.AddArc(rect.Left, rect.Bottom - corner_round_size, corner_round_size, corner_round_size, 90, 90);
                path.AddLine(new Point(rect.Left, rect.Bottom - corner_round_size), new Point(rect.Left, half_height));
            }
            else
            {
                path.AddLine(new Point(half_width, rect.Bottom), new Point(rect.Left, rect.Bottom));
                path.AddLine(new Point(rect.Left, rect.Bottom), new Point(rect.Left, half_height));
            }
            return path;
        }
        public GraphicsPath CalcHalcCirclePath(Rectangle rect, int flag)
        {
            GraphicsPath path = new GraphicsPath();
            int half_width = rect.Left + rect.Width / 2;
            int half_height = rect.Top + rect.Height / 2;

            switch (flag)
            {
                case 0:
                    // The arc's bounding box is rect. Each flag sweeps 180 degrees clockwise:
                    // 0 from the 0-degree point (the lower half), 1 the left half, 2 the upper
                    // half and 3 the right half.
                    path.AddArc(rect.Left, rect.Top, (int)rect.Width, (int)rect.Height, 0, 180);
                    break;
                case 1:
                    path.AddArc(rect.Left, rect.Top, (int)rect.Width, (int)rect.Height, 90, 180);
                    break;
                case 2:
                    path.AddArc(rect.Left, rect.Top, (int)rect.Width, (int)rect.Height, 180, 180);
                    break;
                case 3:
                    path.AddArc(rect.Left, rect.Top, (int)rect.Width, (int)rect.Height, -90, 180);
                    break;
            }

            return path;
        }
        #endregion

        #region 図形・文字列描画メソッド
        /// <summary>矩形X方向グラデーション描画</summary>
        public void FillRectangleGradiationX(Rectangle rect, Color color, int rate)
        {
            FillRectangleGradiationX(rect, color, rate, 0, enRoundCornerType.All);
        }
        /// <summary>矩形X方向グラデーション描画(角丸指定)</summary>
        public void FillRectangleGradiationX(Rectangle rect, Color color, int rate, int corner_round_size)
        {
            FillRectangleGradiationX(rect, color, rate, corner_round_size, enRoundCornerType.All);
        }
        /// <summary>矩形X方向グラデーション描画(角丸指定)</summary>
        public void FillRectangleGradiationX(Rectangle rect, Color color, int rate, int corner_round_size = 0, enRoundCornerType round_flag = enRoundCornerType.All)
        {
            // 幅がゼロの場合は処理しない
            if (rect.Width == 0)
            {
                return;
            }

            LinearGradientBrush brush = MakeGradationBrush(color, rate, rect, enumGradationOrientation.X);

            if (corner_round_size > 0)
            {
                GraphicsPath path = CalcRoundRectPath(rect, corner_round_size, round_flag);
                _g.FillPath(brush, path);
            }
            else
            {
                _g.FillRectangle(brush, rect);
            }
        }
        /// <summary>矩形Y方向グラデーション描画</summary>
        public void FillRectangleGradiationY(Rectangle rect, Color color, int rate)
        {
            FillRectangleGradiationY(rect, color, rate, 0, enRoundCornerType.All);
        }
        /// <summary>矩形Y方向グラデーション描画(角丸指定)</summary>
        public void FillRectangleGradiationY(Rectangle rect, Color color, int rate, int corner_round_size)
        {
            FillRectangleGradiationY(rect, color, rate, corner_round_size, enRoundCornerType.All);
        }
        /// <summary>矩形Y方向グラデーション描画(角丸指定)</summary>
        public void FillRectangleGradiationY(Rectangle rect, Color color, int rate, int corner_round_size = 0, enRoundCornerType round_flag = enRoundCornerType.All)
        {
            // 高さがゼロの場合は処理しない
            if (rect.Height == 0)
            {
                return;
            }

            LinearGradientBrush brush;
            brush = MakeGradationBrush(color, rate, rect, enumGradationOrientation.Y);

            if (corner_round_size > 0)
            {
                GraphicsPath path = CalcRoundRectPath(rect, corner_round_size, round_flag);
                _g.FillPath(brush, path);
            }
            else
            {
                _g.FillRectangle(brush, rect);
            }
        }

        /// <summary>矩形斜め下方向グラデーション描画(角丸指定)</summary>
        public void FillRectangleGradiationSlant(Rectangle rect, Color color, int rate, int corner_round_size = 0, enRoundCornerType round_flag = enRoundCornerType.All)
        {
            // 幅または高さがゼロの場合は処理しない
            if (rect.Width == 0 || rect.Height == 0)
            {
                return;
            }

            LinearGradientBrush brush;
            brush = MakeGradationBrush(color, rate, rect, enumGradationOrientation.Slant);

            if (corner_round_size > 0)
            {
                GraphicsPath path = CalcRoundRectPath(rect, corner_round_size, round_flag);
                _g.FillPath(brush, path);
            }
            else
            {
                _g.FillRectangle(brush, rect);
            }
        }

        /// <summary>
        /// 丸X方向グラデーション
        /// </summary>
        /// <param name="rect">矩形領域</param>
        /// <param name="color">色</param>
        /// <param name="rate">グラデーションのレート（0～100）</param>
        public void FillCircleGradiationX(Rectangle rect, Color color, int rate)
        {
            LinearGradientBrush brush;
            brush = MakeGradationBrush(color, rate, rect, enumGradationOrientation.X);
            _g.FillEllipse(brush, rect);
        }

        /// <summary>
        /// 丸Y方向グラデーション
        /// </summary>
        /// <param name="rect">矩形領域</param>
        /// <param name="color">色</param>
        /// <param name="rate">グラデーションのレート（0～100）</param>
        public void FillCircleGradiationY(Rectangle rect, Color color, int rate)
        {
            LinearGradientBrush brush;
            brush = MakeGradationBrush(color, rate, rect, enumGradationOrientation.Y);
            _g.FillEllipse(brush, rect);
        }
        /// <summary>
        /// 円弧X方向グラデーション
        /// </summary>
        /// <param name="rect">矩形領域</param>
        /// <param name="color">色</param>
        /// <param name="rate">グラデーションのレート（0～100）</param>
        /// <param name="direction">弧の方向(0～3)</param>
        public void FillHalfCircleGradiationX(Rectangle rect, Color color, int rate, int direction)
        {
            LinearGradientBrush brush;
            brush = MakeGradationBrush(color, rate, rect, enumGradationOrientation.X);

            GraphicsPath path = CalcHalcCirclePath(rect, direction);
            _g.FillPath(brush, path);
        }
        /// <summary>
        /// 円弧Y方向グラデーション
        /// </summary>
        /// <param name="rect">矩形領域</param>
        /// <param name="color">色</param>
        /// <param name="rate">グラデーションのレート（0～100）</param>
        /// <param name="direction">弧の方向(0～3)</param>
        public void FillHalfCircleGradiationY(Rectangle rect, Color color, int rate, int direction)
        {
            LinearGradientBrush brush;
            brush = MakeGradationBrush(color, rate, rect, enumGradationOrientation.Y);
            GraphicsPath path = CalcHalcCirclePath(rect, direction);
            _g.FillPath(brush, path);
        }



        /// <summary>文字列の描画</summary>
        public void DrawText(Rectangle rect, string text, int size, Color color)
        {
            DrawText(rect, text, size, color, 0, false);
        }
        /// <summary>文字列の描画</summary>
        public void DrawText(Rectangle rect, string text, int size, Color color, int alignment = 0, bool bVertical = false)
        {
            StringFormat sf = new StringFormat();
            Font f = null;
            bool err = false;

            try
            {
                // If creating the font throws, it is created again in bold. This second attempt is
                // not guarded.
                f = new Font(_fontName, (float)size);
            }
            catch
            {
                err = true;
            }

            if (err)
            {
                f = new Font(_fontName, (float)size, FontStyle.Bold);
            }

            switch (alignment)
            {
                case 0: sf.Alignment = StringAlignment.Center; break;
                case 1: sf.Alignment = StringAlignment.Near; break;
                case 2: sf.Alignment = StringAlignment.Far; break;
            }
            sf.LineAlignment = StringAlignment.Center;

            Rectangle drawrect = rect;

            if (bVertical)//縦書きの場合
            {
                // While rotated, the width and height swap. Drawing at (0,0) after the translate
                // to the bottom left corner puts the rotated box over rect.
                drawrect = new Rectangle(0, 0, rect.Height - 1, rect.Width - 1);
                _g.TranslateTransform(rect.Left, rect.Bottom);
                // A rotation of -90 degrees makes the text read from bottom to top.
                _g.RotateTransform(-90);
            }
            //表示
            SolidBrush drawBrush = new SolidBrush(color);
            _g.DrawString(text, f, drawBrush, drawrect, sf);

            //後処理
            if (bVertical)//縦書きの場合
            {
                // The transforms are undone in reverse order so _g returns to the state it was in
                // before the call. Reversing this order would leave the surface shifted.
                _g.RotateTransform(90);
                _g.TranslateTransform(-rect.Left, -rect.Bottom);
            }
        }
        /// <summary>文字列描画</summary>
        public void DrawText(Rectangle rect, string text, Font font, Color color, int alignment = 0)
        {
            StringFormat sf = new StringFormat();

            switch (alignment)
            {
                case 0: sf.Alignment = StringAlignment.Center; break;
                case 1: sf.Alignment = StringAlignment.Near; break;
                case 2: sf.Alignment = StringAlignment.Far; break;
            }

            //表示
            SolidBrush drawBrush = new SolidBrush(color);
            _g.DrawString(text, font, drawBrush, rect, sf);

        }
        /// <summary>文字列の描画</summary>
        public void DrawText(int posX, int posY, string text, int size, Color color)
        {
            DrawText(posX, posY, text, size, color, 0);
        }
        /// <summary>文字列の描画</summary>
        /// <param name="posX">X座標</param>
        /// <param name="posY">Y座標</param>
        /// <param name="text">表示文字列</param>
        /// <param name="size">表示サイズ</param>
        /// <param name="color">表示色</param>
        /// <param name="alignment">配置(0:中央,1:左,2:右)</param>
        public void DrawText(int posX, int posY, string text, int size, Color color, int alignment = 0)
        {
            StringFormat sf = new StringFormat();
            Font f = new Font(_fontName, (float)size);

            switch (alignment)
            {
                case 0: sf.Alignment = StringAlignment.Center; break;
                case 1: sf.Alignment = StringAlignment.Near; break;
                case 2: sf.Alignment = StringAlignment.Far; break;
            }

            //表示
            SolidBrush drawBrush = new SolidBrush(color);
            _g.DrawString(text, f, drawBrush, posX, posY, sf);
        }


        /// <summary>勾配ライン描画</summary>
        /// <param name="pos1">開始座標</param>
        /// <param name="pos2">終了座標</param>
        /// <param name="color">色</param>
        /// <param name="rate">比率</param>
        public void GradationLine(Point pos1, Point pos2, Color color, int rate, int lineWidth = 1, DashStyle dashStyle = DashStyle.Solid)
        {
            Pen pen = MakeGradationLinePen(color, rate, pos1, pos2, lineWidth);
            pen.DashStyle = dashStyle;
            _g.DrawLine(pen, pos1, pos2);
            // This updates the current position, as LineTo does, so a following LineTo continues
            // from pos2.
            _pos = pos2;
        }
        /// <summary>線を描画する</summary>
        public void Line(int x1, int y1, int x2, int y2, System.Drawing.Color color)
        {
            Line(new Point(x1, y1), new Point(x2, y2), color);
        }
        /// <summary>線を描画する</summary>
        public void Line(System.Drawing.Point pos1, System.Drawing.Point pos2, System.Drawing.Color color)
        {
            Line(pos1, pos2, color, 1, DashStyle.Solid);
        }
        /// <summary>線を描画する</summary>
        public void Line(System.Drawing.Point pos1, System.Drawing.Point pos2, System.Drawing.Color color, int lineWidth)
        {
            Line(pos1, pos2, color, lineWidth, DashStyle.Solid);
        }
        /// <summary>
        /// 線を描画する
        /// </summary>
        /// <param name="pos1">開始座標</param>
        /// <param name="pos2">終了座標</param>
        /// <param name="color">色</param>
        /// <param name="lineWidth">幅</param>
        /// <param name="dashStyle">線種(実線や点線)</param>
        public void Line(Point pos1, Point pos2, Color color, int lineWidth = 1, DashStyle dashStyle = DashStyle.Solid)
        {
            Pen pen = new Pen(color,lineWidth);
            pen.DashStyle = dashStyle;
            _g.DrawLine(pen, pos1, pos2);
        }
        /// <summary>線の描画始点座標をセット</summary>
        public void MoveTo(Point pos)
        {
            _pos = pos;
        }
        /// <summary>線の描画始点座標をセット</summary>
        public void MoveTo(int x, int y)
        {
            _pos.X = x; _pos.Y = y;
        }
        /// <summary>現在座標から線を描画する</summary>
        public void LineTo(Point pos, Color color, int lineWidth = 1, DashStyle dashStyle = DashStyle.Solid)
        {
            Line(_pos, pos, color, lineWidth, dashStyle);
            _pos = pos;
        }
        /// <summary>現在座標から線を描画する</summary>
        public void LineTo(int x, int y, Color color, int lineWidth = 1, DashStyle dashStyle = DashStyle.Solid)
        {
            Line(_pos, new Point(x, y), color, lineWidth, dashStyle);
            _pos = new Point(x, y);
        }
        /// <summary>
        /// ポリゴンを描画する
        /// </summary>
        /// <param name="posList">描画座標一覧</param>
        /// <param name="color">色</param>
        public void Polygon(List<Point> posList, Color color, int lineWidth = 1)
        {
            if (posList.Count == 0)
                return;

            MoveTo(posList[0]);
            // The first point is included in the loop, which draws a zero-length line to itself.
            // The last point is not joined back to the first, so the outline stays open.
            foreach (Point p in posList)
            {
                LineTo(p, color, lineWidth);
            }
        }
        /// <summary>
        /// ポリゴンを描画する
        /// </summary>
        /// <param name="rect">描画領域(中心と幅から半径を算出)</param>
        /// <param name="angleNum">角数</param>
        /// <param name="color">描画色</param>
        /// <param name="lineWidth">線幅</param>
        /// <param name="Rotate">回転角度(度)</param>
        public void Polygon(Rectangle rect, int angleNum, Color color, int lineWidth = 1, double Rotate = 0)
        {
            ZalratoRect rectt = new ZalratoRect(rect);
            Point center = rectt.CenterPoint();
            // Fewer than 3 corners cannot form a polygon, so the call does nothing.
            if (angleNum < 3)//角数が３未満はエラー
                return;
            // The radius comes from the width only, so a rect that is not square still gives a
            // regular polygon sized to its width.
            int radius = rect.Width / 2;
            //座標算出
            double rad = (2 * Math.PI) / angleNum;
            // Subtracting 90 degrees puts the first vertex straight above the centre when Rotate
            // is 0, because screen Y grows downward.
            double rotation = (Rotate - 90) * Math.PI / 180;
            int sx = 0, sy = 0; //開始点座標の内容


            for (int a = 0; a < angleNum; a++)
            {
                 
                double th = rad * a + rotation;
                int x = (int)(center.X + radius * Math.Cos(th));
                // The cast truncates toward zero. For example, a square of width 100 centred at
                // (50,50) puts its first vertex at (50,0).
                int y = (int)(center.Y + radius * Math.Sin(th));

                if (a == 0)
                {
                    sx = x; sy = y;
                    MoveTo(x, y);
                }
                else
                {
                    LineTo(x, y, color, lineWidth);
                }
            }
            // This closes the outline back to the first vertex.
            LineTo(sx, sy, color, lineWidth);
        }


        /// <summary>
        /// ポリゴン(塊)を描画する
        /// </summary>
        /// <param name="posList">描画座標一覧</param>
        /// <param name="color">色</param>
        public void FillPolygon(List<Point> posList, Color color)
        {
            if (posList.Count == 0)
                return;

            System.Drawing.Brush brush = new System.Drawing.SolidBrush(color);
            _g.FillPolygon(brush, posList.ToArray());
        }
        /// <summary>
        /// ポリゴン(塊)を描画する
        /// </summary>
        /// <param name="rect">描画領域(中心と幅から半径を算出)</param>
        /// <param name="angleNum">角数</param>
        /// <param name="color">描画色</param>
        /// <param name="Rotate">回転角度(度)</param>
        public void FillPolygon(Rectangle rect, int angleNum, Color color, double Rotate=0)
        {
            List<Point> posList = new List<Point>();
            if (angleNum < 3)//角数が３未満はエラー
                return;
            System.Drawing.Brush brush = new System.Drawing.SolidBrush(color);
            ZalratoRect rectt = new ZalratoRect(rect);
            Point center = rectt.CenterPoint();
            int radius = rect.Width / 2;

            //座標算出
            double rad = (2 * Math.PI) / angleNum;
            double rotation = (Rotate - 90) * Math.PI / 180;
            for (int a = 0; a < angleNum; a++)
            {
                double th = rad * a + rotation;
                int x = (int)(center.X + radius * Math.Cos(th));
                int y = (int)(center.Y + radius * Math.Sin(th));
                posList.Add(new Point(x, y));
            }
            _g.FillPolygon(brush, posList.ToArray());
        }

        /// <summary>矩形の枠を描画する</summary>
        public void FrameRect(Rectangle rect, Color color)
        {
            FrameRect(rect, color, 1, 0, enRoundCornerType.All);
        }
        /// <summary>矩形の枠を描画する</summary>
        public void FrameRect(Rectangle rect, Color color, int lineWidth)
        {
            FrameRect(rect, color, lineWidth, 0, enRoundCornerType.All);
        }
        /// <summary>矩形の枠を描画する</summary>
        public void FrameRect(Rectangle rect, Color color, int lineWidth, int corner_round_size)
        {
            FrameRect(rect, color, lineWidth, corner_round_size, enRoundCornerType.All);
        }
        /// <summary>矩形の枠を描画する</summary>
        public void FrameRect(Rectangle rect, Color color, int lineWidth = 1, int corner_round_size = 0, enRoundCornerType round_flag = enRoundCornerType.All)
        {
            DashStyle dashStyle = DashStyle.Solid;

            if (corner_round_size > 0)
            {
                Pen pen = new Pen(color, lineWidth);
                GraphicsPath path = CalcRoundRectPath(rect, corner_round_size, round_flag);
                _g.DrawPath(pen, path);
            }
            else
            {
                MoveTo(new Point(rect.Left, rect.Top));
                LineTo(new Point(rect.Right, rect.Top), color, lineWidth, dashStyle);
                LineTo(new Point(rect.Right, rect.Bottom), color, lineWidth, dashStyle);
                LineTo(new Point(rect.Left, rect.Bottom), color, lineWidth, dashStyle);
                LineTo(new Point(rect.Left, rect.Top), color, lineWidth, dashStyle);
            }
        }
        public void FrameRect(ZalratoRect rect, Color color, int lineWidth = 1, int corner_round_size = 0, enRoundCornerType round_flag = enRoundCornerType.All)
        {
            FrameRect(rect.GetRectangle(), color, lineWidth, corner_round_size, round_flag);
        }
        /// <summary>矩形描画する</summary>
        public void FillRect(Rectangle rect, Color color)
        {
            FillRect(rect, color, 0, enRoundCornerType.All);
        }
        /// <summary>矩形描画する</summary>
        public void FillRect(Rectangle rect, Color color, int corner_round_size)
        {
            FillRect(rect, color, corner_round_size, enRoundCornerType.All);
        }
        /// <summary>矩形描画する</summary>
        public void FillRect(Rectangle rect, Color color, int corner_round_size = 0, enRoundCornerType round_flag = enRoundCornerType.All)
        {
            SolidBrush brush = new SolidBrush(color);

            // Only exactly 0 gives a plain rectangle. A negative size goes to the path route,
            // unlike the fill methods that test for a size greater than 0.
            if (corner_round_size == 0)
            {
                _g.FillRectangle(brush, rect);
            }
            else
            {
                GraphicsPath path = CalcRoundRectPath(rect, corner_round_size, round_flag);
                _g.FillPath(brush, path);
            }
        }
        /// <summary>塗り円を描画する</summary>
        public void FillCircle(Rectangle rect, Color color)
        {
            SolidBrush brush = new SolidBrush(color);

            _g.FillEllipse(brush, rect);
        }
        /// <summary>塗り円を描画する</summary>
        public void FillCircle(Point center, int radius, Color color)
        {
            SolidBrush brush = new SolidBrush(color);
            int r = radius * 2;

            Rectangle rect = new Rectangle(center.X - radius, center.Y - radius, r, r);

            _g.FillEllipse(brush, rect);

        }
        /// <summary>矢印を描画する</summary>
        public void Arraw(Point start, Point end, Color LineColor, int size, int LineWidth = 1)
        {
            Pen LineBrush = new Pen(LineColor, LineWidth);
            _g.DrawLine(LineBrush, start, end);
            ZalratoAxis tAxis = new ZalratoAxis();
            tAxis.SetOrgPos(end);
            Point p = new Point();
            p.X = end.X + size;
            p.Y = end.Y;

            // The two head strokes are a point size pixels to the right of end, rotated about end
            // to the reverse of the line's direction ±30 degrees.
            double th = ZalratoMeasure.GetAngleDegree(start, end);

            //矢印
            Point p1=new Point();
            Point p2 =new Point();
            p1 = tAxis.RotateDegree(p, th + 180 + 30);
            p2 = tAxis.RotateDegree(p, th + 180 - 30);

            _g.DrawLine(LineBrush, end, p1);
            _g.DrawLine(LineBrush, end, p2);

        }
        /// <summary>矢印を描画する</summary>
        public void ArrawOnly(Point start, Point end, Color LineColor, int size, int LineWidth = 1)
        {
            Pen LineBrush = new Pen(LineColor, LineWidth);

            ZalratoAxis tAxis = new ZalratoAxis();
            tAxis.SetOrgPos(end);
            Point p = new Point();
            p.X = end.X + size;
            p.Y = end.Y;

            double th = ZalratoMeasure.GetAngleDegree(start, end);

            //矢印
            Point p1 = new Point();
            Point p2 = new Point();
            p1 = tAxis.RotateDegree(p, th + 180 + 30);
            p2 = tAxis.RotateDegree(p, th + 180 - 30);

            _g.DrawLine(LineBrush, end, p1);
            _g.DrawLine(LineBrush, end, p2);
        }
        /// <summary>十字線を描画する</summary>
        public void Cross(Rectangle rect, Point center, Color LineColor, int LineWidth = 1)
        {
            Pen LineBrush = new Pen(LineColor, LineWidth);

            _g.DrawLine(LineBrush, rect.Left, center.Y, rect.Right, center.Y);
            _g.DrawLine(LineBrush, center.X, rect.Top, center.X, rect.Bottom);
        }
        public void Cross(Point center, int size, Color LineColor, int LineWidth)
        {
            // Inflating a zero-size rectangle at center by size/2 on each side gives a square of
            // about size pixels. An odd size loses 1 to the integer division.
            Rectangle r = new Rectangle(center, new Size(0, 0));
            r.Inflate(size / 2, size / 2);
            Cross(r, new Point(r.X + r.Width / 2, r.Y + r.Height / 2), LineColor, LineWidth);
        }
        /// <summary>☓の線を描画する</summary>
        public void X(Rectangle rect, Color LineColor, int LineWidth = 1)
        {
            Pen LineBrush = new Pen(LineColor, LineWidth);
            _g.DrawLine(LineBrush, rect.Location, new Point(rect.Right, rect.Bottom));
            _g.DrawLine(LineBrush, new Point(rect.Left, rect.Bottom), new Point(rect.Right, rect.Top));
        }
        /// <summary>☓の線を描画する</summary>
        public void X(Point center, int size, Color LineColor, int LineWidth)
        {
            Rectangle r = new Rectangle(center, new Size(0, 0));
            r.Inflate(size / 2, size / 2);
            X(r, LineColor, LineWidth);
        }

        /// <summary>円弧描画(１/４円)</summary>
        public void Arc(Point start, Point end, Color LineColor, int LineWidth = 1)
        {
            Pen penLine = new Pen(LineColor, LineWidth);
            int sx, sy, ex, ey;
            sx = start.X; sy = start.Y;
            ex = end.X; ey = end.Y;

            int x,y;
            if (sx > ex)
            {
                x = ex;
            }
            else
            {
                x = sx;
            }
            if (sy > ey)
            {
                y = ey;
            }
            else
            {
                y = sy;
            }

            // The arc's box spans the two points, and which quarter is drawn depends on which way
            // the points are ordered.
            Rectangle rt = new Rectangle(x, y, Math.Abs(ex-sx), Math.Abs(ey-sy));

            if (sy < ey)
            {
                if (sx < ex)
                {
                    _g.DrawArc(penLine, rt, 270, 90);
                }
                else
                {
                    _g.DrawArc(penLine, rt, 180, 90);
                }
            }
            else if (sx < ex)
            {
                _g.DrawArc(penLine, rt, 0, 90);
            }
            else
            {
                _g.DrawArc(penLine, rt, 90, 90);
            }
        }

        /// <summary>円を描画する</summary>
        public void Circle(Point center, int radius, System.Drawing.Color LineColor, System.Drawing.Color FillColor)
        {
            Pen penLine = new Pen(LineColor, 1);

            Rectangle rt = new Rectangle(center, new Size(0, 0));
            // Inflating by radius gives a box of side 2*radius centred on center.
            rt.Inflate(radius, radius);

            _g.FillEllipse(new SolidBrush(FillColor), rt);
            _g.DrawEllipse(penLine, rt);
        }
        /// <summary>円を描画する</summary>
        public void Circle(Rectangle rect, System.Drawing.Color LineColor, System.Drawing.Color FillColor)
        {
            Pen penLine = new Pen(LineColor, 1);

            _g.FillEllipse(new SolidBrush(FillColor), rect);
            _g.DrawEllipse(penLine, rect);
        }
        /// <summary>円を描画する</summary>
        public void Circle(int x, int y, int radius, System.Drawing.Color LineColor, System.Drawing.Color FillColor)
        {
            Circle(new Point(x,y), radius, LineColor, FillColor);
        }
        /// <summary>四角のエリアを描画する</summary>
        public void Rect(Rectangle rect, Color Color)
        {
        }
        /// <summary>エディットボックスを描画する</summary>
        public void EditBox(Rectangle rect, string str, int fontsize, Color TextColor, Color BackColor, int Align = 0)
        {
            Rect(rect, BackColor);
            DashStyle dashStyle = DashStyle.Solid;
            MoveTo(rect.Left, rect.Bottom);
            LineTo(rect.Left, rect.Top, Color.White, 1, dashStyle);
            LineTo(rect.Right, rect.Top, Color.White, 1, dashStyle);
            LineTo(rect.Right, rect.Bottom, Color.Black, 1, dashStyle);
            LineTo(rect.Left, rect.Bottom, Color.Black, 1, dashStyle);
            DrawText(rect, str, fontsize, TextColor, Align, false);
        }
        /// <summary>チェックボックスを描画する</summary>
        public void CheckBox(Rectangle rect, string str, bool bCheck, int fontsize, Color TextColor, Color BackColor, int Align = 0)
        {
            Rect(rect, BackColor);
            // The box is the square at the left of rect, one row-height wide.
            Rectangle r = new Rectangle(rect.Left, rect.Top, rect.Height, rect.Height);
            r.Inflate(-2, -2);
            FrameRect(r, Color.Black);
            if (bCheck)
            {
                DashStyle dashStyle = DashStyle.Solid;
                MoveTo(r.Left, r.Top);
                LineTo(r.Right, r.Bottom, Color.Black, 1, dashStyle);
                MoveTo(r.Right, r.Top);
                LineTo(r.Left, r.Bottom, Color.Black, 1, dashStyle);
            }
            Rectangle rect2 = rect;
            // The label starts one row-height to the right, which leaves a square space for the
            // box.
            rect2.X = rect.X + rect.Height;
            DrawText(rect2, str, fontsize, TextColor, Align, false);
        }
        /// <summary>点を描画する</summary>
        public void Point(int x, int y, Color col)
        {
            // A 1x1 bitmap is drawn for each point, because Graphics has no method for setting a
            // single pixel.
            Bitmap BMP = new Bitmap(1, 1);
            BMP.SetPixel(0, 0, col);
            _g.DrawImage(BMP, x, y);
        }
        /// <summary>点を描画する</summary>
        public void Point(Point pos, Color col)
        {
            Point(pos.X, pos.Y, col);
        }
        /// <summary>ペイントを実行する</summary>
        public void Paint(Rectangle rect, int x, int y, Color Color)
        {
            //新たにBitmapを作成する.
            Bitmap BMP = new Bitmap(rect.Width, rect.Height);
            //Graphicsクラスを作成する.
            Graphics g = Graphics.FromImage(BMP);
            //画面のキャプチャを行う.
            g.CopyFromScreen(0, 0, 0, 0, new System.Drawing.Size(rect.Width, rect.Height));
            System.Drawing.Color Color1 = BMP.GetPixel(x, y);
            // The fill runs on a screen capture held in BMP, which is then drawn to _g.
            PaintSub(rect, x, y, Color1, Color, 1, BMP);
            PaintSub(rect, x, y, Color1, Color, -1, BMP);
            _g.DrawImage(BMP, 0, 0);
        }
        /// <summary>ペイントの再帰呼び出し関数</summary>
        public void PaintSub(Rectangle rect, int x, int y, System.Drawing.Color Color1, System.Drawing.Color Color2, int off, System.Drawing.Bitmap bmp)
        {
            Color col;
            int x1;
            int x2;
            int i;
            x1 = 0;
            x2 = 0;
            // The scan goes left while pixels match the seed color, stopping before rect.Left.
            // Each matched pixel is recolored, so a pixel that has already been filled is not
            // matched again.
            for (i = x; i > rect.Left; i--)
            {
                col = bmp.GetPixel(i, y);
                if (col != Color1)
                    break;
                bmp.SetPixel(i, y, Color2);
            }
            x1 = i;
            for (i = x + 1; i < rect.Right; i++)
            {
                col = bmp.GetPixel(i, y);
                if (col != Color1)
                    break;
                bmp.SetPixel(i, y, Color2);
            }
            x2 = i;
            // The fill stops once a row adds nothing. This happens when both scans stop at once,
            // which gives x1 == x2 only when x is at the left bound and x+1 hits a different color
            // immediately.
            if (x1 == x2)
                return;
            // Only the midpoint of the filled run is used as the seed for the next row. Pixels on
            // the next row that are reachable only from other parts of the run are not visited.
            x = (x1 + x2) / 2;
            // The off value fixes the direction. A positive value walks down row by row and a
            // negative value walks up, and each Paint call runs one pass in each direction. The
            // walk stops at the edge of rect.
            if (off > 0 && y + 1 < rect.Bottom)
            {
                Color col1 = bmp.GetPixel(x, y + 1);
                if (col1 == Color1)
                {
                    PaintSub(rect, x, y + 1, Color1, Color2, off, bmp);
                }
            }
            else if (off < 0 && y - 1 >= rect.Top)
            {
                Color col1 = bmp.GetPixel(x, y - 1);
                if (col1 == Color1)
                {
                    PaintSub(rect, x, y - 1, Color1, Color2, off, bmp);
                }
            }
        }
        /// <summary>楕円の枠を描画する</summary>
        public void FrameCircleXY(Point center, int radiusx, int radiusy, Color LineColor, int LineWidth)
        {
            Pen penLine = new Pen(LineColor, LineWidth);

            Rectangle rt = new Rectangle(center, new Size(0,0));
            rt.Inflate(radiusx, radiusy);

            _g.DrawEllipse(penLine, rt);
        }
        /// <summary>円の枠を描画する</summary>
        public void FrameCircle(Point center, int radius, Color LineColor, int LineWidth = 1)
        {
            Pen penLine = new Pen(LineColor, LineWidth);     
            Rectangle rt = new Rectangle(center, new Size(0, 0));
            rt.Inflate(radius, radius);

            _g.DrawEllipse(penLine, rt);
        }
        /// <summary>円の枠を描画する</summary>
        public void FrameCircle(Rectangle rect, Color LineColor, int LineWidth = 1)
        {
            Pen penLine = new Pen(LineColor, LineWidth);


            _g.DrawEllipse(penLine, rect);
        }
        /// <summary>二重円の枠を描画する</summary>
        public void FrameCircle2(Point center, int radius, Color LineColor, int LineWidth = 1)
        {
            FrameCircle(center, radius, LineColor, LineWidth);
            FrameCircle(center, radius / 2, LineColor, LineWidth);
        }
        /// <summary>ボタンを描画する</summary>
        public void DrawButton(Rectangle rect, bool bPush)
        {
        }
        /// <summary>平行四辺形を描画する</summary>
        public void Parallelogram(Rectangle rect, double rate, Color LineColor, int LineWidth)
        {
            Point gp1 = new Point((int)(rect.Left + rect.Width * rate), rect.Top);
            Point gp2 = new Point((int)(rect.Right - rect.Width * rate), rect.Bottom);
            DashStyle dashStyle = DashStyle.Solid;

            // This sets the current position to the top-right corner, so the LineTo calls that
            // follow trace the outline clockwise and close back at gp1.
            MoveTo(gp1);
            LineTo(new Point(rect.Right, rect.Top), LineColor, LineWidth, dashStyle);
            LineTo(gp2, LineColor, LineWidth, dashStyle);
            LineTo(new Point(rect.Left, rect.Bottom), LineColor, LineWidth, dashStyle);
            LineTo(gp1, LineColor, LineWidth, dashStyle);
        }
        /// <summary>六角形を描画する</summary>
        public void Hexagon(Rectangle rect, double rate, Color LineColor, int LineWidth)
        {
            Pen LineBrush = new Pen(LineColor, LineWidth);
            Point gp1 = new Point((int)(rect.Left + rect.Width * rate), rect.Top);
            Point gp2 = new Point((int)(rect.Right - rect.Width * rate), rect.Top);
            Point gp3 = new Point((int)(rect.Left + rect.Width * rate), rect.Bottom);
            Point gp4 = new Point((int)(rect.Right - rect.Width * rate), rect.Bottom);
        }
        /// <summary>フローチャートを描画する</summary>
        public void FlowChartDisplay(Rectangle rect, double rate, Color LineColor, int LineWidth)
        { }
        public void Mag(ref Rectangle pRect, double rate)
        {
            pRect.X = (int)(pRect.X * rate);
            pRect.Y = (int)(pRect.Y * rate);
            pRect.Width = (int)(pRect.Width * rate);
            pRect.Height = (int)(pRect.Height * rate);
        }
        public void Mag(ref Point pPos, double rate)
        {
            pPos.X = (int)(pPos.X * rate);
            pPos.Y = (int)(pPos.Y * rate);
        }

        //影付き矩形を作ってBMPで返す
        public static Bitmap MakeRectShadowBitmap(int Width, int Height, Rectangle rect, Color BaseColor, Color ShadowColor)
        {

            // The width is rounded down to a multiple of 8 so that each 24-bit row (width*3 bytes)
            // is a multiple of 4 bytes, which makes the row stride match width*3 without padding.
            // For example, Width=103 gives width=96 and 288 bytes per row.
            int width = Width / 8 * 8;

            Bitmap ShadowBMP = new Bitmap(width, Height, PixelFormat.Format24bppRgb);
            Rectangle fullrect = new Rectangle(0, 0, width, Height);
            BitmapData bmpdata = ShadowBMP.LockBits(fullrect, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            // This buffer holds the unblurred source image. The blur pass reads from it while it
            // writes into the bitmap, so the averaged pixels never feed into later averages.
            Byte[] buff = new Byte[width * Height * 3];
            unsafe
            {
                fixed (byte* destBuffFixedAddress = buff)
                {
                    //影付き
                    Rectangle FullRect = fullrect;
                    Rectangle ShadowRect = rect;
                    for (int y = 0; y < FullRect.Height; y++)
                    {
                        byte* pDestPixel = destBuffFixedAddress + (y * FullRect.Width * 3);
                        for (int x = 0; x < FullRect.Width; x++)
                        {
                            if (ShadowRect.Contains(x, y) == true)
                            {
                                //影の範囲内

                                //影の色
                                *(pDestPixel++) = ShadowColor.B;
                                *(pDestPixel++) = ShadowColor.G;
                                *(pDestPixel++) = ShadowColor.R;
                            }
                            else
                            {
                                //基本色
                                *(pDestPixel++) = BaseColor.B;
                                *(pDestPixel++) = BaseColor.G;
                                *(pDestPixel++) = BaseColor.R;
                            }
                        }
                    }

                    //buffをビットマップにコピー
                    for (int y = 0; y < FullRect.Height; y++)
                    {
                        byte* pDestPixel = destBuffFixedAddress + (y * FullRect.Width * 3);
                        // Row addressing assumes the stride equals width*3, which the rounding to
                        // a multiple of 8 above is there to guarantee.
                        byte* pSrcPixel = (byte*)bmpdata.Scan0 + (y * FullRect.Width * 3);
                        for (int x = 0; x < FullRect.Width; x++)
                        {
                            *(pSrcPixel++) = *(pDestPixel++);
                            *(pSrcPixel++) = *(pDestPixel++);
                            *(pSrcPixel++) = *(pDestPixel++);
                        }
                    }

                    // The blur radius n must not exceed the inset used for crop below. If it did,
                    // the 11x11 window would read outside the buffer at the edges.
                    int n = 5;
                    Rectangle crop = FullRect;
                    // A 5-pixel border is left unblurred so that the window of x±5 and y±5 stays
                    // inside the buffer. With width=96 and Height=50, only x in 5..90 and y in
                    // 5..44 are averaged.
                    crop.Inflate(-5, -5);
                    for (int y = crop.Top; y < crop.Bottom; y++)
                    {
                        byte* pSrcPixel = (byte*)bmpdata.Scan0 + (y * FullRect.Width * 3) + (crop.Left * 3);
                        for (int x = crop.Left; x < crop.Right; x++)
                        {
                            int SumR = 0;
                            int SumG = 0;
                            int SumB = 0;
                            int count = 0;
                            //平均化
                            for (int m = -n; m <= n; m++)
                            {
                                // The window starts at column x-n of row y+m, and each row
                                // contributes 2n+1 = 11 pixels. That gives 121 samples per output
                                // pixel.
                                byte* pDestPixel = destBuffFixedAddress + ((y + m) * FullRect.Width * 3) + ((x - n) * 3);
                                for (int k = -n; k <= n; k++)
                                {
                                    SumB += *(pDestPixel++);
                                    SumG += *(pDestPixel++);
                                    SumR += *(pDestPixel++);
                                    count++;
                                }
                            }
                            // This is a plain box average with integer division. For example, 60
                            // shadow samples of 0 and 61 base samples of 255 give 15555/121 = 128.
                            SumR /= count;
                            SumG /= count;
                            SumB /= count;
                            *(pSrcPixel++) = (byte)SumB;
                            *(pSrcPixel++) = (byte)SumG;
                            *(pSrcPixel++) = (byte)SumR;

                        }
                    }
                }
            }
            // The bits must be unlocked before the bitmap is returned or drawn. Until then GDI+
            // treats it as locked.
            ShadowBMP.UnlockBits(bmpdata);

            return ShadowBMP;
        }
        /// <summary>円グラフ描画</summary>
        public void FramePie(Point center, int radius, int startAngleDegree, int angleWidth, Color LineColor, int LineWidth)
        {
            Pen penLine = new Pen(LineColor, LineWidth);

            int left = center.X - radius;
            int top = center.Y - radius;
            int width = radius * 2;
            int height = radius * 2;

            _g.DrawPie(penLine, left, top, width, height, startAngleDegree, angleWidth);
        }
        /// <summary>円グラフ描画</summary>
        public void FillPie(Point center, int radius, int startAngleDegree, int angleWidth, Color FillColor)
        {
            Brush brush = new SolidBrush(FillColor);

            int left = center.X - radius;
            int top = center.Y - radius;
            int width = radius * 2;
            int height = radius * 2;
            // A pie of no size is not drawn.
            if (width == 0 || height == 0)
                return;

            _g.FillPie(brush, left, top, width, height, startAngleDegree, angleWidth);
        }

        #endregion
    }
}
