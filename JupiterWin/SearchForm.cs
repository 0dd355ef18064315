/*
 * A search window bound to a PagingForm. It filters the dataset table named by the ini
 * DATATABLE_NAME using the keyword box text and shows the hits in a two-column grid of subject and
 * body. Search only stores the filtered table in resultTable, and GridHidden is what binds it to
 * the grid, so results appear only after both run. Column widths come from SetGridStyle, which
 * rebuilds the grid's single table style. Keyboard, mouse, checkbox and context-menu events go to
 * targetForm.eventHandler. The form itself keeps only two flags, which decide when a Down key or a
 * cell change counts as choosing a row.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Resources;

namespace JupiterWin
{
	public class SearchForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Null until the constructor runs; the load, resize and size-check code returns early
		/// while it is null.
		/// </summary>
		private PagingForm targetForm = null;
		/// <summary>
		/// Copied onto AllowNew, AllowEdit and AllowDelete of each search result's view.
		/// </summary>
		private bool isEdit = false;
		/// <summary>
		/// Used as the table name, as the table style's MappingName and as the prefix of the "_id",
		/// "_subject" and "_body" column names.
		/// </summary>
		public string TargetTableName = null;
		/// <summary>
		/// Filled by Search and bound to the grid by GridHidden.
		/// </summary>
		public System.Data.DataTable resultTable;
		public int BeforeMovedIndex;
		public int RowNum;
		public int ColumnNum;
		/// <summary>
		/// Set true on every grid cell change and cleared at the end of each grid key handled here.
		/// </summary>
		public bool Is_dg_SearchedResult_CurrentCellChanged;
		/// <summary>
		/// Set by a mouse press on the grid; while it is true, each cell change is also treated as
		/// Enter.
		/// </summary>
		public bool Is_Mouse_Down;
		/// <summary>
		/// Only changes the window title, which gains a keyword-quiz prefix.
		/// </summary>
		public bool IsKeyword;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Panel panel1;
		public System.Windows.Forms.TextBox tx_KeyWord;
		public System.Windows.Forms.CheckBox cb_Body;
		public System.Windows.Forms.DataGrid dg_SearchedResult;
		private System.Windows.Forms.MenuItem menuItem5;
		public System.Windows.Forms.MenuItem cm_cut;
		public System.Windows.Forms.MenuItem cm_copy;
		public System.Windows.Forms.MenuItem cm_paste;
		public System.Windows.Forms.MenuItem cm_delete;
		public System.Windows.Forms.MenuItem cm_selectAll;
		public System.Windows.Forms.ContextMenu contextMenu1;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public SearchForm(ref PagingForm argPagingForm, bool argIsEdit, bool argIsKeyword)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			this.targetForm = argPagingForm;
			this.isEdit = argIsEdit;
			this.TargetTableName = this.targetForm.Jcon.IniParameter.DATATABLE_NAME;
			this.IsKeyword = argIsKeyword;

			// The cut, copy and paste context menu is attached only on a PDA in the wm6pro
			// category; elsewhere its items exist but no control shows the menu.
			if (this.targetForm.IsPda && this.targetForm.OsCategory == Common.wm6pro)
			{
				this.tx_KeyWord.ContextMenu = this.contextMenu1;
				this.dg_SearchedResult.ContextMenu = this.contextMenu1;
			}
		}

		//一つのフォームでの検索の場合に使用
		private void SearchForm_Load(object sender, System.EventArgs e)
		{
			// Without a paging form there is no data or ini settings to read, so loading stops
			// here.
			if (this.targetForm == null)
			{
				return;
			}

			// The wait cursor covers the search and the grid styling, which can be slow on large
			// results, and is restored at the end.
			Cursor.Current = Cursors.WaitCursor;

			this.cb_Body.TabStop = false;
			this.tx_KeyWord.TabStop = false;
			this.dg_SearchedResult.TabStop = false;
			tx_KeyWord.AcceptsReturn = false;
			tx_KeyWord.AcceptsTab = false;

			if (!this.targetForm.IsPda)
			{
				// On the desktop, the icon comes from PagingForm's resources and the form is
				// centred on the primary screen. For example, a 1024x768 screen and a 300x200 form
				// give location (362, 284).
				ResourceManager resources = new ResourceManager(typeof(PagingForm));
				this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
				this.KeepMinimamFormSize();
				Rectangle rect = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
				this.Location = new Point((rect.Width - this.Width)/2, (rect.Height - this.Height)/2); 
			}
			this.Text = "検索";
			if (this.IsKeyword)
			{
				this.Text = "キーワード出題" + this.Text;
			}
			this.cb_Body.Checked = false;
			cb_Body.Text = "問題と答えを表示";
			// Replacing the designer text "textBox1" with an empty string raises TextChanged, so
			// the event handler sees the cleared keyword before the first search.
			this.tx_KeyWord.Text = String.Empty;
			
			//新しいフォームがResizeする前に、Search()メソッド内でdg_SearchedResult.DataSource = this.resultTable;が呼ばれると
			//gridを共有しているので、何十行も表示されてしまう。普通はResizeが終わっているので起こらないのだと思う。
			//臨時対策として、Search()メソッドではDataSourceをセットしない。
			this.Search();

			//Searchに渡している文字列によっては、資料数が５００個になってしまいResizeにとても時間がかかる。
			this.SetGridStyleInitial();
			// Binding happens after the column styles are built, so the grid's first display
			// already uses the styled columns.
			this.GridHidden();

			Cursor.Current = Cursors.Default;
			tx_KeyWord.Focus();
		}

		//一つのフォームでの検索の場合に使用
		private void SearchForm_Resize(object sender, System.EventArgs e) {
			if (this.targetForm == null)
			{
				return;
			}

			if (!this.targetForm.IsPda)
			{
				this.KeepMinimamFormSize();
			}
			this.SetGridStyleInitial();
		}

		private void SearchForm_Deactivate(object sender, EventArgs e) {
		}
		private void dg_SearchedResult_LostFocus(object sender, System.EventArgs e) {
		}

		/// <summary>
		/// The event handler is told first, then the grid is rebound to resultTable.
		/// </summary>
		private void cb_Body_CheckStateChanged(object sender, System.EventArgs e) {
			this.targetForm.eventHandler.cb_Body_CheckStateChanged();
			this.GridHidden();
		}
		/// <summary>
		/// Up always goes to the handler. Down goes to it only when no cell change has happened
		/// since the last key handled here, and Return goes to it as Enter. The flag is cleared
		/// after every key, so it holds back at most one Down.
		/// </summary>
		private void dg_SearchedResult_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == Keys.Up)
			{
				this.targetForm.eventHandler.dg_SearchedResult_Up();
			}
			if (e.KeyCode == Keys.Down)
			{
				if (!this.Is_dg_SearchedResult_CurrentCellChanged)
				{
					this.targetForm.eventHandler.dg_SearchedResult_Down();
				}
			}
			if (e.KeyCode == Keys.Return)
			{
				this.targetForm.eventHandler.dg_SearchedResult_Enter();
			}
			this.Is_dg_SearchedResult_CurrentCellChanged = false;
		}
		//上下キーとEnterキーは表示ボックス(とセルの編集ボックス)が自分で処理してKeyDownを起こさないので、その前にここから渡す。
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// ContainsFocus also covers the grid's cell edit box. The forwarding runs before the
			// base call, which still does the normal key processing afterward.
			if (this.dg_SearchedResult.ContainsFocus)
			{
				this.dg_SearchedResult_KeyDown(this.dg_SearchedResult, new KeyEventArgs(keyData));
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
		private void dg_SearchedResult_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			this.Is_Mouse_Down = true;
		}
		/// <summary>
		/// The handler is notified before the flag is set; after a mouse press, a cell change also
		/// selects the row as if Enter were pressed.
		/// </summary>
		private void dg_SearchedResult_CurrentCellChanged(object sender, System.EventArgs e) {
			this.targetForm.eventHandler.dg_SearchedResult_CurrentCellChanged();
			this.Is_dg_SearchedResult_CurrentCellChanged = true;
			if (this.Is_Mouse_Down)
			{
				this.targetForm.eventHandler.dg_SearchedResult_Enter();
			}
		}
		/// <summary>
		/// Focusing the keyword box rebinds the grid to the latest resultTable.
		/// </summary>
		private void tx_KeyWord_GotFocus(object sender, System.EventArgs e) {
			this.GridHidden();
		}
		private void tx_KeyWord_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == Keys.Up)
			{
				this.targetForm.eventHandler.tx_KeyWord_Up();
			}
			if (e.KeyCode == Keys.Down)
			{
				this.targetForm.eventHandler.tx_KeyWord_Down();
			}
			if (e.KeyCode == Keys.Return)
			{
				this.targetForm.eventHandler.tx_KeyWord_Enter();
				// Suppressing the key press keeps KeyPress from firing for this Return, so Enter
				// is not handled twice; the '\r' branch in KeyPress catches only Returns that do
				// not reach this code.
				e.SuppressKeyPress = true;
			}
		}
		private void tx_KeyWord_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			if (e.KeyChar == '\r')
			{
				// KeyPressはAsianInputModeでもPressCharに反応できる。
				this.targetForm.eventHandler.tx_KeyWord_Enter();
			}
		}
		/// <summary>
		/// Every edit, including the clearing during load, is forwarded.
		/// </summary>
		private void tx_KeyWord_TextChanged(object sender, System.EventArgs e) {
			this.targetForm.eventHandler.tx_KeyWord_TextChanged();
		}

		//PagingForm側が不安定な状態で使用されないので、ここで、サイズのチェックが必要
		private void KeepMinimamFormSize()
		{
			if (this.targetForm == null)
			{
				return;
			}

			if (!this.targetForm.IsPda)
			{
				// Each dimension is raised to its ini minimum on its own; for example, a width of
				// 250 with MIN_FORM_WIDTH 300 becomes 300 while the height stays unchanged if it
				// is large enough.
				if (this.Width < this.targetForm.Jcon.IniParameter.MIN_FORM_WIDTH)
				{
					this.Width = this.targetForm.Jcon.IniParameter.MIN_FORM_WIDTH;
				}
				if (this.Height < this.targetForm.Jcon.IniParameter.MIN_FORM_HEIGHT)
				{
					this.Height = this.targetForm.Jcon.IniParameter.MIN_FORM_HEIGHT;
				}
			}
		}
		//open、enterkeyなどから参照できるように、publicにして措く。
		public string PickUpID()
		{
			// Returns an empty string when the grid has no table or the table has no rows.
			string id = String.Empty;
			System.Data.DataTable dataTable = (DataTable) this.dg_SearchedResult.DataSource;
			if (dataTable == null)
			{
				return id;
			}
			if (dataTable.Rows.Count <= 0)
			{
				return id;
			}
			// The row is looked up through DefaultView with the grid's CurrentRowIndex, so the
			// index follows the view's order rather than the raw table order. With table name T,
			// the value comes from column "T_id".
			System.Data.DataRow selectedRow = dataTable.DefaultView[this.dg_SearchedResult.CurrentRowIndex].Row;
			id = System.Convert.ToString(selectedRow[this.TargetTableName + "_id"]);
			return id;
		}

		public void Search()
		{
			// The table comes from the paging form's current dataset. The grid is not rebound
			// here; callers follow with GridHidden to show the new result.
			DataTable orgTable = this.targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[this.TargetTableName];
			string keyWord = this.tx_KeyWord.Text;
			DataTable searchedTable = Jupiter.Controller.SearchTable(orgTable, keyWord);
			searchedTable.DefaultView.AllowNew = this.isEdit;
			searchedTable.DefaultView.AllowEdit = this.isEdit;
			searchedTable.DefaultView.AllowDelete = this.isEdit;
			this.resultTable = searchedTable;
		}

		public void GridHidden() {
			this.dg_SearchedResult.DataSource = this.resultTable;
		}

		public void SetGridStyleInitial()
		{
			// With the body shown, each column gets half the grid width minus 5 (176 gives 83 and
			// 83). Otherwise both get the full width minus 5 (176 gives 171 and 171).
			const int adjustWidth = 5;
			int subjectWidth;
			int bodyWidth;
			if (this.cb_Body.Checked)
			{
				subjectWidth = this.dg_SearchedResult.Width/2 - adjustWidth;
				bodyWidth = subjectWidth;
			}
			else
			{
				subjectWidth = this.dg_SearchedResult.Width - adjustWidth;
				bodyWidth = subjectWidth;
			}
			this.SetGridStyle(subjectWidth, bodyWidth);
		}

		// これがGridサイズの唯一のサジェストメソッド。普通に考えればサイズを変更するだけで適応すべきと思うが、何度やっても反応せず、こちらのメソッドを手動で呼ぶと調整された。
		public void SetGridStyle()
		{
			// Widths stay 0 when the table or column style is missing, so the rebuilt columns then
			// have zero width.
			int subjectWidth = 0;
			int bodyWidth = 0;
			try
			{
				subjectWidth = this.dg_SearchedResult.TableStyles[this.TargetTableName].GridColumnStyles[this.TargetTableName + "_subject"].Width;
				bodyWidth = this.dg_SearchedResult.TableStyles[this.TargetTableName].GridColumnStyles[this.TargetTableName + "_body"].Width;
			}
			catch
			{
				// GridStyleが設定されていないと幅を取得できないので、0のまま進める。
			}
			this.SetGridStyle(subjectWidth, bodyWidth);
		}
		public void SetGridStyle(int subjectWidth, int bodyWidth)
		{
			System.Windows.Forms.DataGridTableStyle myGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
			myGridTableStyle.MappingName = this.TargetTableName;
			System.Windows.Forms.DataGridTextBoxColumn myGridTextBoxColumn;

			// When PresentHidden is "up", the body column is placed first; otherwise the subject
			// column comes first. Each column keeps its own width either way.
			if (this.targetForm.Jcon.PreDataSet.PresentHidden.Equals("up"))
			{
				myGridTextBoxColumn = new System.Windows.Forms.DataGridTextBoxColumn();
				myGridTextBoxColumn.MappingName = this.TargetTableName + "_body";
				myGridTextBoxColumn.HeaderText = "答え";  
				myGridTextBoxColumn.Width = bodyWidth;
				myGridTableStyle.GridColumnStyles.Add(myGridTextBoxColumn);

				myGridTextBoxColumn = new System.Windows.Forms.DataGridTextBoxColumn();
				myGridTextBoxColumn.MappingName = this.TargetTableName + "_subject";
				myGridTextBoxColumn.HeaderText = "問題";
				myGridTextBoxColumn.Width = subjectWidth;
				myGridTableStyle.GridColumnStyles.Add(myGridTextBoxColumn);
			}
			else
			{
				myGridTextBoxColumn = new System.Windows.Forms.DataGridTextBoxColumn();
				myGridTextBoxColumn.MappingName = this.TargetTableName + "_subject";
				myGridTextBoxColumn.HeaderText = "問題";  
				myGridTextBoxColumn.Width = subjectWidth;
				myGridTableStyle.GridColumnStyles.Add(myGridTextBoxColumn);

				myGridTextBoxColumn = new System.Windows.Forms.DataGridTextBoxColumn();
				myGridTextBoxColumn.MappingName = this.TargetTableName + "_body";
				myGridTextBoxColumn.HeaderText = "答え";
				myGridTextBoxColumn.Width = bodyWidth;
				myGridTableStyle.GridColumnStyles.Add(myGridTextBoxColumn);
			}

			// Clearing first leaves exactly one table style for this MappingName, because the
			// collection rejects a second style with the same name.
			this.dg_SearchedResult.TableStyles.Clear();
			this.dg_SearchedResult.TableStyles.Add(myGridTableStyle);
		}

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			// Each context-menu handler passes the action to the paging form's handler and shows
			// any exception's message in an error box titled with this form's caption instead of
			// letting it escape the event.
			try
			{
				this.targetForm.eventHandler.contextMenu1_Popup_Search();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
		}
		private void cm_undo_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.targetForm.eventHandler.cm_undo_Click_Search();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
		}
		private void cm_cut_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.targetForm.eventHandler.cm_cut_Click_Search();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
		}
		private void cm_copy_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.targetForm.eventHandler.cm_copy_Click_Search();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
		}
		private void cm_paste_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.targetForm.eventHandler.cm_paste_Click_Search();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
		}
		private void cm_delete_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.targetForm.eventHandler.cm_delete_Click_Search();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
		}
		private void cm_selectAll_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.targetForm.eventHandler.cm_selectAll_Click_Search();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tx_KeyWord = new System.Windows.Forms.TextBox();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.cm_cut = new System.Windows.Forms.MenuItem();
			this.cm_copy = new System.Windows.Forms.MenuItem();
			this.cm_paste = new System.Windows.Forms.MenuItem();
			this.cm_delete = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.cm_selectAll = new System.Windows.Forms.MenuItem();
			this.cb_Body = new System.Windows.Forms.CheckBox();
			this.dg_SearchedResult = new System.Windows.Forms.DataGrid();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Info;
			this.panel1.Controls.Add(this.tx_KeyWord);
			this.panel1.Controls.Add(this.cb_Body);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(176, 39);
			// 
			// tx_KeyWord
			// 
			this.tx_KeyWord.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tx_KeyWord.Location = new System.Drawing.Point(0, 18);
			this.tx_KeyWord.Name = "tx_KeyWord";
			this.tx_KeyWord.Size = new System.Drawing.Size(176, 21);
			this.tx_KeyWord.TabIndex = 1;
			this.tx_KeyWord.Text = "textBox1";
			this.tx_KeyWord.GotFocus += new System.EventHandler(this.tx_KeyWord_GotFocus);
			this.tx_KeyWord.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tx_KeyWord_KeyPress);
			this.tx_KeyWord.TextChanged += new System.EventHandler(this.tx_KeyWord_TextChanged);
			this.tx_KeyWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tx_KeyWord_KeyDown);
			// 
			// cb_Body
			// 
			this.cb_Body.Dock = System.Windows.Forms.DockStyle.Top;
			this.cb_Body.Location = new System.Drawing.Point(0, 0);
			this.cb_Body.Name = "cb_Body";
			this.cb_Body.Size = new System.Drawing.Size(176, 18);
			this.cb_Body.TabIndex = 0;
			this.cb_Body.Text = "checkBox1";
			this.cb_Body.CheckStateChanged += new System.EventHandler(this.cb_Body_CheckStateChanged);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.Add(this.cm_cut);
			this.contextMenu1.MenuItems.Add(this.cm_copy);
			this.contextMenu1.MenuItems.Add(this.cm_paste);
			this.contextMenu1.MenuItems.Add(this.cm_delete);
			this.contextMenu1.MenuItems.Add(this.menuItem5);
			this.contextMenu1.MenuItems.Add(this.cm_selectAll);
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			this.cm_cut.Text = "切り取り";
			this.cm_cut.Click += new System.EventHandler(this.cm_cut_Click);
			this.cm_copy.Text = "コピー";
			this.cm_copy.Click += new System.EventHandler(this.cm_copy_Click);
			this.cm_paste.Text = "貼り付け";
			this.cm_paste.Click += new System.EventHandler(this.cm_paste_Click);
			this.cm_delete.Text = "削除";
			this.cm_delete.Click += new System.EventHandler(this.cm_delete_Click);
			this.menuItem5.Text = "-";
			this.cm_selectAll.Text = "すべて選択";
			this.cm_selectAll.Click += new System.EventHandler(this.cm_selectAll_Click);

			//
			// dg_SearchedResult
			//
			this.dg_SearchedResult.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
			this.dg_SearchedResult.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dg_SearchedResult.Location = new System.Drawing.Point(0, 39);
			this.dg_SearchedResult.Name = "dg_SearchedResult";
			this.dg_SearchedResult.Size = new System.Drawing.Size(176, 141);
			this.dg_SearchedResult.TabIndex = 1;
			this.dg_SearchedResult.CurrentCellChanged += new System.EventHandler(this.dg_SearchedResult_CurrentCellChanged);
			this.dg_SearchedResult.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dg_SearchedResult_MouseDown);
			this.dg_SearchedResult.LostFocus += new System.EventHandler(this.dg_SearchedResult_LostFocus);
			this.dg_SearchedResult.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dg_SearchedResult_KeyDown);
			// 
			// SearchForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);  //AutoScaleDimensionsの設定次第でResize、分割線の位置が異常になることがある。
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(176, 180);
			this.Controls.Add(this.dg_SearchedResult);
			this.Controls.Add(this.panel1);
			this.Menu = this.mainMenu1;
			this.Name = "SearchForm";
			this.Text = "SearchForm";
			this.Deactivate += new System.EventHandler(this.SearchForm_Deactivate);
			this.Resize += new System.EventHandler(this.SearchForm_Resize);
			this.Load += new System.EventHandler(this.SearchForm_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
