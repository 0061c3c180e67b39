/*
 * A pick-one dialog: the constructors keep the item strings and a starting index, and the Load
 * handler fills a one-column GraphicalListView with one row per string and selects that index.
 * Double-click and the OK button close it with OK, while Cancel or Escape released in the list
 * close it with Cancel. Afterwards the caller reads SelectIndex, which asks the list for its
 * current selection.
 */
using System.Windows.Forms;

namespace JaldaLor
{
	/// <summary>
	/// 選択オブジェクトスイッチフォーム
	/// </summary>
	public class GraphicalFormSelectItem : System.Windows.Forms.Form
	{
		/// <summary>
		/// Only read in the Load handler, so the rows are filled when the form is first shown, not
		/// when it is constructed.
		/// </summary>
		private string[] _strList;
		/// <summary>
		/// Starting selection, handed to the list once on Load; later changes are tracked by the
		/// list, not here.
		/// </summary>
		private int _sel;
		
		#region 固有プロパティ定義

		/// <summary>
		/// 選択項目の高さを取得または設定します
		/// </summary>
		public int RowHeight{ get; set; }

		#endregion

		#region コンストラクタ

		/// <summary>
		/// GraphicalFormSelectItemクラスのインスタンスを初期化します
		/// </summary>
		/// <param name="title">ヘッダーテキスト</param>
		/// <param name="list">選択項目のリスト</param>
		/// <param name="sel">選択中の項目のインデックス</param>
		public GraphicalFormSelectItem(string title, string[] list, int sel)
		{
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			InitializeComponent();
			_strList = list;
			_sel = sel;
		}

		/// <summary>
		/// GraphicalFormSelectItemクラスのインスタンスを初期化します
		/// </summary>
		/// <param name="list">選択項目のリスト</param>
		/// <param name="sel">選択中の項目のインデックス</param>
		public GraphicalFormSelectItem(string[] list, int sel)
		{
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			InitializeComponent();
			_strList = list;
			_sel = sel;
		}
		#endregion

		private void GraphicalFormSelectItem_Load(object sender, System.EventArgs e)
		{
			list.Dock = System.Windows.Forms.DockStyle.Fill;
			list.EnableScrollBar = false;
			list.EnableTitle = false;
			// Zero means the caller never set RowHeight, so the designer's value of 25 stays.
			if (RowHeight != 0)
			{
				list.RowHeight = RowHeight;
			}

			// Each string goes to column 0 at row index, so three strings fill rows 0, 1 and 2 and
			// SizeY becomes 3.
			int index=0;
			foreach (string text in _strList)
			{
				list.SetData(0, index, text);
				index++;
			}
			list.SizeY = index;
			list.SizeX = 1;
			list.SetSelectIndex(_sel);

			// Forces a repaint so the filled rows and selection show at once.
			list.Invalidate();
		}

		/// <summary>
		/// リスト内項目ダブルクリック時に選択を確定します。
		/// ダイアログの場合は、リザルトをOKに指定します。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void list_DoubleClick(object sender, GraphicalListView.EventArgsListView e)
		{
			DialogResult=System.Windows.Forms.DialogResult.OK;
			Close();
		}

		/// <summary>
		/// 選択結果を取得します　戻り値に-1が返ってきた場合は未選択
		/// </summary>
		/// <returns></returns>
		public int SelectIndex
		{
			// Reads the list live, so it reflects the user's choice rather than the starting
			// index; -1 means nothing is selected.
			get{return list.GetSelectIndex();}
		}

		/// <summary>
		/// 選択をキャンセルします
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void list_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//選択キャンセル　エスケープキー
			if (e.KeyData == Keys.Escape)
			{
				DialogResult = System.Windows.Forms.DialogResult.Cancel;
				Close();
			}
	
		}

		#region ボタン処理

		private void btnOK_OnClickEvent(object sender, GraphicalButton.EventArgsButton e)
		{
			DialogResult=System.Windows.Forms.DialogResult.OK;
			Close();
		}

		private void btnCancel_OnClickEvent(object sender, GraphicalButton.EventArgsButton e)
		{
			DialogResult=System.Windows.Forms.DialogResult.Cancel;
			Close();
		}
		#endregion

		#region コンポーネント デザイナで生成されたコード 
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		// メモ: 以下のプロシージャは Windows フォーム デザイナで必要です。
		// Windows フォーム デザイナを使用して変更できます。 
		// コード エディタは使用しないでください。
		private GraphicalListView list;
		private GraphicalButton btnOK;
		private GraphicalButton btnCancel;

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
/// <summary>
/// デザインサポートに必要なメソッドです。コードエディタで修正しないでください。
/// </summary>
		private void InitializeComponent()
		{
            this.list = new JaldaLor.GraphicalListView();
            this.btnOK = new JaldaLor.GraphicalButton();
            this.btnCancel = new JaldaLor.GraphicalButton();
            this.SuspendLayout();
            // 
            // list
            // 
            this.list.Animation = false;
            this.list.BackColor = System.Drawing.Color.Transparent;
            this.list.BaseColor = System.Drawing.Color.Gray;
            this.list.BrightRate = 50;
            this.list.Caption = "";
            this.list.ColumnTextAlign = new JaldaLor.GraphicalCtrlDefine.enumTextAlign[20];
            this.list.CornerRoundSize = 0;
            this.list.DebugMode = false;
            this.list.Editable = false;
            this.list.EnableScrollBar = true;
            this.list.EnableSort = false;
            this.list.EnableTitle = true;
            this.list.FontName = "ＭＳ ゴシック";
            this.list.FontSize = 14;
            this.list.ForeColor = System.Drawing.Color.White;
            this.list.GradationStyle = JaldaLor.GraphicalCtrlDefine.enumGradationStyle.enDark;
            this.list.HueRate = 100;
            this.list.ID = -1;
            this.list.LineColor = System.Drawing.Color.Black;
            this.list.LineWidth = 1;
            this.list.Location = new System.Drawing.Point(-7, 0);
            this.list.Name = "list";
            this.list.Orientation = JaldaLor.GraphicalCtrlDefine.enumOrientation.enHorizon;
            this.list.RowHeight = 25;
            this.list.Selectable = true;
            this.list.SelectColor = System.Drawing.Color.SkyBlue;
            this.list.SelectStyle = JaldaLor.GraphicalListView.enSelectStyle.Line;
            this.list.Shadow = false;
            this.list.Shape = JaldaLor.GraphicalCtrlDefine.enumShape.Rectangle;
            this.list.Size = new System.Drawing.Size(363, 476);
            this.list.SizeX = 1;
            this.list.SizeY = 0;
            this.list.Style = JaldaLor.GraphicalCtrlDefine.enumStyle.GradiationY;
            this.list.TabIndex = 0;
            this.list.TextAlign = JaldaLor.GraphicalCtrlDefine.enumTextAlign.enCenter;
            this.list.TextColor = System.Drawing.Color.White;
            this.list.TextShadow = true;
            this.list.Title = new string[20];
            this.list.TitleBackColor = System.Drawing.Color.Gray;
            this.list.TitleTextColor = System.Drawing.Color.White;
            this.list.TitleWidth = new int[20];
            this.list.TouchPanelMode = false;
            this.list.DoubleClick += new JaldaLor.GraphicalListView.EventHandlerListView(this.list_DoubleClick);
            this.list.KeyUp += new System.Windows.Forms.KeyEventHandler(this.list_KeyUp);
            // 
            // btnOK
            // 
            this.btnOK.Animation = false;
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.BaseColor = System.Drawing.Color.Gray;
            this.btnOK.BrightRate = 50;
            this.btnOK.Caption = "OK";
            this.btnOK.CornerRoundSize = 0;
            this.btnOK.DebugMode = false;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.FontName = "HGCｺﾞｼｯｸE";
            this.btnOK.FontSize = 14;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.GradationStyle = JaldaLor.GraphicalCtrlDefine.enumGradationStyle.enDark;
            this.btnOK.HueRate = 100;
            this.btnOK.ID = -1;
            this.btnOK.Image = null;
            this.btnOK.LineColor = System.Drawing.Color.Black;
            this.btnOK.LineWidth = 1;
            this.btnOK.Location = new System.Drawing.Point(0, 482);
            this.btnOK.Name = "btnOK";
            this.btnOK.Orientation = JaldaLor.GraphicalCtrlDefine.enumOrientation.enHorizon;
            this.btnOK.SelectColor = System.Drawing.Color.SkyBlue;
            this.btnOK.Shadow = false;
            this.btnOK.Shape = JaldaLor.GraphicalCtrlDefine.enumShape.Rectangle;
            this.btnOK.Size = new System.Drawing.Size(184, 28);
            this.btnOK.Style = JaldaLor.GraphicalCtrlDefine.enumStyle.GradiationY;
            this.btnOK.TabIndex = 1;
            this.btnOK.TextAlign = JaldaLor.GraphicalCtrlDefine.enumTextAlign.enCenter;
            this.btnOK.TextColor = System.Drawing.Color.White;
            this.btnOK.TextShadow = true;
            this.btnOK.TouchPanelMode = false;
            this.btnOK.OnClickEvent += new JaldaLor.GraphicalButton.EventHandlerButton(this.btnOK_OnClickEvent);
            // 
            // btnCancel
            // 
            this.btnCancel.Animation = false;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BaseColor = System.Drawing.Color.Gray;
            this.btnCancel.BrightRate = 50;
            this.btnCancel.Caption = "Cancel";
            this.btnCancel.CornerRoundSize = 0;
            this.btnCancel.DebugMode = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.FontName = "HGCｺﾞｼｯｸE";
            this.btnCancel.FontSize = 14;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.GradationStyle = JaldaLor.GraphicalCtrlDefine.enumGradationStyle.enDark;
            this.btnCancel.HueRate = 100;
            this.btnCancel.ID = -1;
            this.btnCancel.Image = null;
            this.btnCancel.LineColor = System.Drawing.Color.Black;
            this.btnCancel.LineWidth = 1;
            this.btnCancel.Location = new System.Drawing.Point(190, 482);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Orientation = JaldaLor.GraphicalCtrlDefine.enumOrientation.enHorizon;
            this.btnCancel.SelectColor = System.Drawing.Color.SkyBlue;
            this.btnCancel.Shadow = false;
            this.btnCancel.Shape = JaldaLor.GraphicalCtrlDefine.enumShape.Rectangle;
            this.btnCancel.Size = new System.Drawing.Size(166, 28);
            this.btnCancel.Style = JaldaLor.GraphicalCtrlDefine.enumStyle.GradiationY;
            this.btnCancel.TabIndex = 1;
            this.btnCancel.TextAlign = JaldaLor.GraphicalCtrlDefine.enumTextAlign.enCenter;
            this.btnCancel.TextColor = System.Drawing.Color.White;
            this.btnCancel.TextShadow = true;
            this.btnCancel.TouchPanelMode = false;
            this.btnCancel.OnClickEvent += new JaldaLor.GraphicalButton.EventHandlerButton(this.btnCancel_OnClickEvent);
            // 
            // GraphicalFormSelectItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(356, 511);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.list);
            this.Name = "GraphicalFormSelectItem";
            this.Load += new System.EventHandler(this.GraphicalFormSelectItem_Load);
            this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
