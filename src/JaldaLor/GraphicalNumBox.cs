/*
 * Shows one editable value as a header caption on the left and the value text on the right, and
 * edits it in place when clicked. SetValue stores a ZalratoValueBase reference that Paint reads on
 * every repaint and that the mouse handlers change. A left press records its screen position. The
 * matching release opens an editor chosen by the value's class (item list, text input, color
 * dialog or numeric pad) unless the pointer moved 5 px or more vertically. Booleans and enums step
 * with a double-click instead, and a confirmed edit raises OnChangedValueEvent with the control's
 * id and the new value.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace JaldaLor
{
	public partial class GraphicalNumBox : GraphicalCtrlBaseText
	{
        #region	[固有イベントの宣言]
		/// <summary>
		/// Signature for OnChangedValueEvent. The runtime type of e.Value depends on the path that
		/// raised it: an int index from the enum list, a string from the text editor, a Color from
		/// the color dialog, or the result of the value's GetValue for numeric and double-click
		/// edits.
		/// </summary>
		public delegate void EventHandlerNumBoxChangedValue(object sender, EventArgsNumBox e);

		[Category("○固有イベント")]
		[Browsable(true)]
		[Description("OnNumBoxChangedValue")]
		public event EventHandlerNumBoxChangedValue OnChangedValueEvent;

        /// <summary>
        /// Pairs the raising control's id with the new value. Value is typed object, so receivers
        /// must cast it according to which editor produced it.
        /// </summary>
        public class EventArgsNumBox : EventArgs
        {
            public EventArgsNumBox(int id, Object value)
            {
                this.ID = id;
                this.Value = value;
            }

            public int ID { get; set; }
            public Object Value { get; set; }
        }

        #endregion

        // フィールド ---
        private ZalratoValueBase _value = null;				// 設定された値

		/// <summary>
		/// True while the pointer is over the control outside touch panel mode; Paint then replaces
		/// the value background with SelectColor.
		/// </summary>
		private bool bSelect = false;						// マウスオーバー時に表示する

		private bool _touchPanelMode = false;               // タッチパネルモード

		private bool _bJapaneseMode = false;

        /// <summary>
        /// Set by a left press and cleared on release. MouseUp opens an editor only while this is
        /// true, so a release without a left press on this control does nothing.
        /// </summary>
        private bool bMouseDown = false;

        // プロパティ ---
        [Browsable(true)]
        [Description("日本語入力")]
        [Category("○固有パラメータ")]
        public virtual bool JapaneseMode
        {
            get
            {
                return this._bJapaneseMode;
            }

            set
            {
                this._bJapaneseMode = value;
                Invalidate();
            }
        }

        [Browsable(true)]
        [Description("幅指定[pix]")]
        [Category("○固有パラメータ")]
        public virtual int HeaderWidth
        {
            get
            {
                return this._headerWidth;
            }

            set
            {
                this._headerWidth = value;
                Invalidate();
            }
        }
        private int _headerWidth = 100;

        [Browsable(true)]
        [Description("値の背景")]
        [Category("○固有パラメータ")]
        public virtual Color ValueBackColor
        {
            get
            {
                return _valueBackColor;
            }
            set
            {
                _valueBackColor = value;
                this.Invalidate();
            }
        }
        private Color _valueBackColor = Color.White;

        [Browsable(true)]
        [Description("値の色")]
        [Category("○固有パラメータ")]
        public virtual Color ValueTextColor
        {
            get
            {
                return _valueTextColor;
            }
            set
            {
                _valueTextColor = value;
                this.Invalidate();
            }
        }

        private Color _valueTextColor = Color.Black;

        public GraphicalNumBox()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 表示値の設定
		/// </summary>
		/// <param name="val"></param>
		public void SetValue(ZalratoValueBase val)
		{
			// Only the reference is kept. The editors below change this object in place.
			this._value = val;
			// Repaint so the new title and value text show at once.
			Invalidate();
		}

		/// <summary>
		/// 値の取得
		/// </summary>
		public ZalratoValueBase GetValue()
		{
			// Returns the same object passed to SetValue, including any edits the editors made to
			// it in place; null until a value is set.
			return (this._value);
		}

        #region マウスイベント

        void GraphicalNumBox_Load(object sender, EventArgs e)
		{
		}

        /// <summary>
        /// 描画イベント
        /// </summary>
        void GraphicalNumBox_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
            // Every drawing call below goes through this wrapper, which is built with the
            // control's font name.
            ZalratoDC td = new ZalratoDC(ref g,0,this._font_name);
            

            // Width-1 and Height-1 keep the right and bottom frame edges inside the client area.
            Rectangle rc = new Rectangle(0, 0, this.Width-1, this.Height-1);

            // The header spans HeaderWidth pixels with only its left corners rounded, so it meets
            // the value area drawn next at a square edge.
            Rectangle rc_header = new Rectangle(0, 0, _headerWidth, rc.Height);
            this.DrawBase(td, rc_header, BaseColor, CornerRoundSize, ZalratoDC.enRoundCornerType.LeftOnly);

            string caption = "";
            // With no value, the designer-set Caption labels the header; otherwise the value
            // supplies its own title.
            if (_value == null)
            {
                caption = Caption;
            }
            else
            {
                caption = _value.GetTitle();
            }
            td.DrawText(rc_header, caption, FontSize, TextColor);

            // The value area takes the remaining width. For example, Width 336 and HeaderWidth 100
            // give a rectangle at x 100 that is 235 pixels wide.
            Rectangle rc_text = new Rectangle(rc_header.Right, 0, this.Width - _headerWidth - 1, rc.Height);

            // Background priority: the hover SelectColor wins, then a color value's own color (so
            // the box previews it), then ValueBackColor.
            Color vbk = _valueBackColor;
            if (_value != null)
            {
                if (_value.GetValueType() == typeof(System.Drawing.Color))
                {
                    // This assumes any value whose value type is Color is an ZalratoValueColor.
                    // Any other class would throw InvalidCastException here.
                    ZalratoValueColor cval = (ZalratoValueColor)_value;
                    vbk = cval.GetValue();
                }
            }
            if (bSelect)
            {
                vbk = this.SelectColor;
            }

            // The gradient styles still get a flat fill here; only Illumination goes through
            // DrawBase. A style not listed leaves the value area unfilled.
            switch (this.GetStyle())
            {
                case GraphicalCtrlDefine.enumStyle.Flat:
                case GraphicalCtrlDefine.enumStyle.GradiationX:
                case GraphicalCtrlDefine.enumStyle.GradiationY:
                    {
                        td.FillRect(rc_text, vbk, CornerRoundSize, ZalratoDC.enRoundCornerType.RightOnly);
                        // The frame is drawn only when LineWidth is positive.
                        if (this.LineWidth>0)
                        {
                            td.FrameRect(rc_text, LineColor);
                        }
                    }
                    break;
                case GraphicalCtrlDefine.enumStyle.Illumination:
                    {
                        DrawBase(td, rc_text, vbk, CornerRoundSize);
                    }
                    break;
            }

            if (_value != null)
            {
                td.DrawText(rc_text, _value.ToString(), FontSize, _valueTextColor);
            }
            else
            {
                // Placeholder text shown while no value is set.
                td.DrawText(rc_text, "123", FontSize, _valueTextColor);
            }
        }

        /// <summary>
        /// Screen coordinates of the last left press; MouseUp converts its own position the same
        /// way before comparing.
        /// </summary>
        private Point _startPos = new Point();

        /// <summary>
        /// マウスダウン処理
        /// </summary>
        private void GraphicalNumBox_MouseDown(object sender, MouseEventArgs e)
		{
			// Right and middle presses never arm an edit.
			if ( e.Button != MouseButtons.Left )	return;
			bMouseDown = true;
            _startPos = this.PointToScreen(e.Location);
		}

        /// <summary>
        /// マウスアップ処理
        /// </summary>
        void GraphicalNumBox_MouseUp(object sender, MouseEventArgs e)
		{
			// Without a value, no editor opens.
			if ( _value == null )	return;
		    
            if (bMouseDown)
			{
                
                Point p = this.PointToScreen(e.Location);
                // マウスの移動距離判定
                int sub = Math.Abs(_startPos.Y - p.Y);
                // Only vertical travel counts, so a release 5 px or more above or below the press
                // is treated as a drag rather than a tap. A press at Y 100 released at Y 103 gives
                // 3 and opens the editor; released at Y 106 it gives 6 and is ignored.
                if (sub >= 5)
                {
                    bMouseDown = false;
                    return;
                }

                // bool型はマウスダブルクリック対応に変更
                if (_value.GetValueType() == typeof(bool))
				{
                    return;
				}
                else if (_value.GetType() == typeof(ZalratoValueEnum))
                {
                    // This is an exact type comparison, so a subclass of ZalratoValueEnum does not
                    // match this branch.
                    ZalratoValueEnum vnum = (ZalratoValueEnum)_value;
                    // In Incliment mode the list is never offered. Double-click stepping is the
                    // only way to change the value.
                    if (vnum.SettingMode == ZalratoValueEnum.enSettingMode.Incliment)
                    {
                        return;
                    }

                    // The list dialog starts on the current value. On OK, a non-negative
                    // SelectIndex is written back with SetValue and reported as the event's int
                    // value; a negative index or a cancel leaves the value unchanged and raises no
                    // event.
                    using (GraphicalFormSelectItem frm = new GraphicalFormSelectItem(vnum.StringArray, vnum.Value))
                    {
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            int idx = frm.SelectIndex;
                            if (idx >= 0)
                            {
                                vnum.SetValue(idx);
                                if (OnChangedValueEvent != null)
                                {
                                    EventArgsNumBox e2 = new EventArgsNumBox(this.id, idx);
                                    OnChangedValueEvent(this, e2);
                                }
                            }
                        }
                    }
                }
                else if (_value.GetType() == typeof(ZalratoString))
                {
                    // The text editor is titled with the value's title, seeded with the current
                    // string and styled like this control. On OK, the entered text replaces
                    // v.String and is sent as the event value.
                    ZalratoString v = (ZalratoString)_value;
                    using (GraphicalFormInputText frm = new GraphicalFormInputText(_value.GetTitle(), v.String))
                    {
                        frm.Style = this.Style;
                        frm.BaseColor = this.BaseColor;
                        frm.TextColor = this.TextColor;
                        frm.ShowDialog();
                        if (frm.DialogResult == DialogResult.OK)
                        {
                            v.String = frm.GetInputString();
                            if (OnChangedValueEvent != null)
                            {
                                EventArgsNumBox e2 = new EventArgsNumBox(this.id, v.String);
                                OnChangedValueEvent(this, e2);
                            }
                        }
                    }
                }
                else if (_value.GetType() == typeof(ZalratoValueColor))
                {
                    ZalratoValueColor vcol = (ZalratoValueColor)_value;
                    Color c = vcol.GetValue();
                    // The designer's ColorDialog is seeded with the current color. On OK, the
                    // chosen color is stored and sent; on cancel, nothing is stored.
                    this.colorDialog.Color = c;
                    if (this.colorDialog.ShowDialog() == DialogResult.OK)
                    {
                        vcol.SetValue(this.colorDialog.Color);
                        if (OnChangedValueEvent != null)
                        {
                            EventArgsNumBox e2 = new EventArgsNumBox(this.id, this.colorDialog.Color);
                            OnChangedValueEvent(this, e2);
                        }
                    }
                }
                else
                {
                    // テンキーで変更
                    using (GraphicalFormInputNumber frm = new GraphicalFormInputNumber(_value))
                    {
                        // Any other class goes to the numeric pad, which receives the value object
                        // itself. The event payload is read back from _value after OK, so it
                        // reflects the object's state once the dialog closes.
                        frm.Style = this.Style;
                        frm.BaseColor = this.BaseColor;
                        frm.TextColor = this.TextColor;
                        frm.ShowDialog();
                        if (frm.DialogResult == DialogResult.OK)
                        {
                            if (OnChangedValueEvent != null)
                            {
                                // Only double and int value types raise the event; other value
                                // types are edited with no notification.
                                if (_value.GetValueType() == typeof(double))
                                {
                                    EventArgsNumBox e2 = new EventArgsNumBox(this.id, ((ZalratoValueDouble)_value).GetValue());
                                    OnChangedValueEvent(this, e2);
                                }
                                else if (_value.GetValueType() == typeof(int))
                                {
                                    EventArgsNumBox e2 = new EventArgsNumBox(this.id, ((ZalratoValueInt)_value).GetValue());
                                    OnChangedValueEvent(this, e2);
                                }
                            }
                        }
                    }
                }

				// Repaint after every release that got this far, whether or not the edit was
				// confirmed.
				Invalidate();
			}
			bMouseDown = false;
		}

        /// <summary>
        /// マウスダブル押下
        /// </summary>
        void GraphicalNumBox_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if ( _value == null )	return;

            // Booleans and enums step to their next value on each double-click through Increment;
            // other types are left to the single-click editors.
            if (_value.GetValueType() == typeof(bool) || _value.GetType() == typeof(ZalratoValueEnum))
			{
				_value.Increment();
                if (OnChangedValueEvent != null)
                {
                    if (_value.GetValueType() == typeof(bool))
                    {
                        EventArgsNumBox e2 = new EventArgsNumBox(this.id, ((ZalratoValueBool)_value).GetValue());
                        OnChangedValueEvent(this, e2);
                    }
                    else if (_value.GetType() == typeof(ZalratoValueEnum))
                    {
                        EventArgsNumBox e2 = new EventArgsNumBox(this.id, ((ZalratoValueEnum)_value).GetValue());
                        OnChangedValueEvent(this, e2);
                    }
                }
				Invalidate();
			}
			// WinForms raises MouseDoubleClick before the second MouseUp, so disarming here stops
			// that release from also opening an editor.
			bMouseDown = false;
		}

        /// <summary>
        /// マウスが活性状態に入った
        /// </summary>
        void GraphicalNumBox_MouseEnter(object sender, EventArgs e)
		{
			// A disabled control never shows the hover highlight.
			if ( this.Enabled == false )	return;

			// タッチパネルモード以外の時ははじめだけ判定
			if ( !TouchPanelMode )
			{
				bSelect = true;
				Invalidate();
			}
		}

        /// <summary>
        /// マウスが範囲外に出た
        /// </summary>
        void GraphicalNumBox_MouseLeave(object sender, EventArgs e)
		{
			// タッチパネルモード以外の時ははじめだけ判定
			if ( !TouchPanelMode )
			{
				// Clears the hover highlight set on enter; in touch panel mode neither handler
				// changes it.
				bSelect = false;
				Invalidate();
			}
		}
        #endregion
        /// <summary>
        /// デストラクタ
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not on the finalizer
            // path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
