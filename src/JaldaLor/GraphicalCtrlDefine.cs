/*
 * Groups the enums shared by the graphical controls: drawing style, shape, orientation, gradation
 * start colour and text alignment. GraphicalButton and GraphicalKeyBoard switch on enumStyle, and
 * the button compares against enumGradationStyle.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace JaldaLor
{
    //------------------------------------------
    // 順番GraphicalLedImage の ENUMにあるので削除しないこと
    public class GraphicalCtrlDefine
    {
        public enum enumStyle
        {
            Flat,
            GradiationX,
            GradiationY,
            /// <summary>
            /// Both controls treat Illumination specially: keys are drawn as outlines only, and
            /// buttons get a white shadow, no border and no text shadow.
            /// </summary>
            Illumination,
            Metalick,
        }
        public enum enumShape
        {
            Rectangle,
            Ellipse,
        }
        public enum enumOrientation
        { 
            enHorizon,      // GraphicalLineで使用
            enVertical,
        }
        // グラデーション開始位置色
        public enum enumGradationStyle
        {
            enDark = 0,
            enLight = 1,
        }
        public enum enumTextAlign
        {
            enCenter,
            enLeft,
            enRight,
        }
    }
}
