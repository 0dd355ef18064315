/*
 * Supplies the Win32 behaviour for the paging form by overriding the base EventHandler, reaching
 * the form through the inherited targetForm field. Many overrides run the base method and then
 * adjust the window: re-centring through presen.MoveCenterForm, clamping to a minimum size, or
 * mirroring LL_ label state onto BT_ buttons. The key handlers instead replace the base behaviour
 * entirely. Arrow keys walk focus among BT_Open, tx_ID, tx_PresentSubject and tx_PresentBody, and
 * a text box whose BackColor equals its ForeColor is treated as not shown. The static
 * Presen.subjectResizeCount is shared state: the resize handlers ignore events while it is zero,
 * and restore-defaults sets it back to zero.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Jupiter;

namespace JupiterWin
{
	/// <summary>
	/// EventHandlerWin32xp の概要の説明です。
	/// </summary>
	public class EventHandlerWin32xp : EventHandler
	{
		/// <summary>
		/// EventHandlerWin32xp クラスの新しいインスタンスを初期化します。
		/// コンストラクタ
		/// </summary>
		public EventHandlerWin32xp( ref PagingForm argTargetForm )
			: base( ref argTargetForm )
		{
		}

		/// <summary>
		/// プログラムの起動時の動作
		/// プログラム起動時にのみ実行される
		/// </summary>
		public override void PagingForm_Load() // 親クラスの PagingForm_Load 関数を上書きして動作を再定義する
		{
			// Centring runs before base.PagingForm_Load and dereferences presen, so presen must
			// already exist when Load fires.
			this.targetForm.presen.MoveCenterForm();
			//	差分だけ処理してその後に基底クラスのメソッドを呼び出す
			base.PagingForm_Load();
		}

		/// <summary>
		/// フォームサイズ変更時の動作
		/// リサイズ枠をドラッグした時にのみ実行される（プログラム起動時には実行されない）
		/// </summary>
		public override void PagingForm_Resize() // 親クラスの PagingForm_Resize 関数を上書きして動作を再定義する
		{
			//	プログラム起動時に起動してしまうのでこれ以上実行しても意味が無いので、打ち切る
			if ( Presen.subjectResizeCount == 0 )
			{
				// A zero counter makes this override a no-op, including right after
				// mi_getDefault_Click resets it.
				return;
			}

			//	this.targetForm.presen が null の場合があるので、打ち切る
			if ( this.targetForm.presen == null )
			{
				return;
			}

			//
			base.PagingForm_Resize();
			//	本ソフト用の独自実装
			this.keepMinimamFormSize();
		}

		/// <summary>
		/// 罫線ドラッグによる画面分割位置変更時の動作
		/// </summary>
		public override void splitter1_Resize() // 親クラスの splitter1_Resize 関数を上書きして動作を再定義する
		{
			//	プログラム起動時に起動してしまうのでこれ以上実行しても意味が無いので、打ち切る
			if ( Presen.subjectResizeCount == 0 )
			{
				return;
			}

			//	this.targetForm.presen が null の場合があるので、打ち切る
			if ( this.targetForm.presen == null )
			{
				// Same guards and order as PagingForm_Resize, so dragging the splitter can also
				// end with the form enlarged to its minimum size.
				return;
			}

			//
			base.splitter1_Resize();
			//	本ソフト用の独自実装
			this.keepMinimamFormSize();
		}
		//
		public override void tx_ID_GotFocus()
		{
			base.tx_ID_GotFocus();
		}
		//
		public override void tx_ID_LostFocus()
		{
			base.tx_ID_LostFocus();
		}
		//	フォームサイズ変更時の最低サイズ制約
		public void keepMinimamFormSize()
		{
			//	フォームを極小化しない。ユーザビリティへの配慮
			if ( this.targetForm.Width < this.targetForm.Jcon.IniParameter.MIN_FORM_WIDTH )
				this.targetForm.Width = this.targetForm.Jcon.IniParameter.MIN_FORM_WIDTH;
			// Each dimension is raised independently and never lowered. With a minimum width of
			// 320 and a dragged width of 250, Width becomes 320, while Height is left alone if it
			// already meets its own minimum. Assigning Width or Height can raise Resize again, but
			// that second pass finds both values at or above the minimum and changes nothing.
			if ( this.targetForm.Height < this.targetForm.Jcon.IniParameter.MIN_FORM_HEIGHT )
				this.targetForm.Height = this.targetForm.Jcon.IniParameter.MIN_FORM_HEIGHT;
		}
		//
		public override bool HasFilePath(
			String formText,
			String openInitialDirectory,
			String openPathFilter,
			ref String openedFilePath )
		{
			// Shows a modal open dialog. openedFilePath is written only on OK, so callers must
			// check the return value before using it.
			OpenFileDialog fd = new OpenFileDialog();

			fd.InitialDirectory = openInitialDirectory;
			fd.Filter = openPathFilter;
			// FilterIndex is 1-based in WinForms, so this preselects the first entry of
			// openPathFilter.
			fd.FilterIndex = 1;

			if ( fd.ShowDialog() == DialogResult.OK )
			{
				openedFilePath = fd.FileName;
				// The dialog is disposed on both branches before returning.
				fd.Dispose();
				return true;
			}
			else
			{
				fd.Dispose();
				return false;
			}
		}

		//
		public override bool HasSaveFilePath(
			String formText,
			String fileName,
			String saveInitialDirectory,
			String savePathFilter,
			ref String savedFilePath,
			String defaultExtension )
		{
			// Mirrors HasFilePath for saving, with fileName preloaded as the suggested name;
			// savedFilePath stays unchanged on cancel.
			SaveFileDialog fd = new SaveFileDialog();

			fd.InitialDirectory = saveInitialDirectory;
			fd.Filter = savePathFilter;
			fd.FilterIndex = 1;
			fd.FileName = fileName;

			if ( fd.ShowDialog() == DialogResult.OK )
			{
				savedFilePath = fd.FileName;
				fd.Dispose();

				return true;
			}
			else
			{
				fd.Dispose();
				return false;
			}
		}

		/// <summary>
		/// サブジェクト欄での、下方向キー押下時の動作
		/// </summary>
		public override void tx_KeyWord_Down() // 親クラスの tx_KeyWord_Down 関数を上書きして動作を再定義する
		{
			// Requires searchForm to be set and the result grid to be bound to a DataTable; any
			// other DataSource type makes this cast throw InvalidCastException.
			System.Data.DataTable presentDataDataTable
				= ( System.Data.DataTable ) this.searchForm.dg_SearchedResult.DataSource;
			// With no rows, focus stays in the keyword box and nothing else changes.
			if ( presentDataDataTable.Rows.Count > 0 )
			{
				this.searchForm.dg_SearchedResult.Focus();
				this.searchForm.BeforeMovedIndex = 0;

				// RowNum and ColumnNum are zeroed before the DataGridCell is built from them,
				// which puts the current cell at the first row and column.
				this.searchForm.RowNum = 0;	//	必須操作
				this.searchForm.ColumnNum = 0;	//	必須操作
				this.searchForm.dg_SearchedResult.CurrentCell
					= new DataGridCell( this.searchForm.RowNum, this.searchForm.ColumnNum );	//	必須設定

			}
		}
		/// <summary>
		/// 下方向キー押下時の動作
		/// </summary>
		public override void KeysDown() // 親クラスの KeysDown 関数を上書きして動作を再定義する
		{
			//	フォーカスが開くスイッチにある場合
			//	-------------------------------
			if ( this.targetForm.BT_Open.Focused )
			{
				// Down on BT_Open does not move focus onward. Focus goes to cb_PresentMark, its
				// Checked state is flipped, base.cb_PresentMark_Click applies the change, and
				// focus returns to BT_Open.
				this.targetForm.cb_PresentMark.Focus();
				this.targetForm.LL_Open.ForeColor = Color.Blue;

				//	カーソルキーと整合している
				if ( this.targetForm.cb_PresentMark.Checked == true )
				{
					this.targetForm.cb_PresentMark.Checked = false;
				}
				else
				{
					this.targetForm.cb_PresentMark.Checked = true;
				}
				//	制御する
				base.cb_PresentMark_Click();
				//
				this.targetForm.BT_Open.Focus();
			}
			//	フォーカスが本文欄にある場合
			//	--------------------------
			else if ( this.targetForm.tx_PresentBody.Focused )
			{
				//
				this.targetForm.BT_Open.Focus();
			}
			else if ( this.targetForm.tx_PresentSubject.Focused )
			{
				//	フォーカスがサブジェクト欄にある場合
				//	----------------------------
				if ( this.targetForm.tx_PresentBody.Visible && this.targetForm.tx_PresentBody.BackColor != this.targetForm.tx_PresentBody.ForeColor )
				{
					//
					this.targetForm.tx_PresentBody.Focus();
					//	クラスメソッドで行われると、エンターキーを押した時に
					//	「オールセレクト」が発動してしまうので、
					//	フォーカスした時点で制御する
					this.targetForm.tx_PresentBody.SelectionStart = 0;
					// Zero start and zero length leave a bare caret before the first character,
					// and ScrollToCaret brings the top of the text into view.
					this.targetForm.tx_PresentBody.SelectionLength = 0;
					this.targetForm.tx_PresentBody.ScrollToCaret();
				}
				else
				{
					// The body counts as unavailable when it is hidden or when its BackColor
					// equals its ForeColor, so Down skips it and lands on BT_Open.
					this.targetForm.BT_Open.Focus();
				}
			}
			else if ( this.targetForm.tx_ID.Focused )
			{
				//	ＩＤ欄バー操作
				//	--------------------------
				if ( this.targetForm.tx_PresentSubject.Visible && this.targetForm.tx_PresentSubject.BackColor != this.targetForm.tx_PresentSubject.ForeColor )
				{
					//
					this.targetForm.tx_PresentSubject.Focus();
					//	クラスメソッドで行われると、エンターキーを押した時に
					//	「オールセレクト」が発動してしまうので、
					//	フォーカスした時点で制御する
					this.targetForm.tx_PresentSubject.SelectionStart = 0;
					// From tx_ID, Down goes to the subject when it passes the same
					// visible-and-not-colour-matched test.
					this.targetForm.tx_PresentSubject.SelectionLength = 0;
					this.targetForm.tx_PresentSubject.ScrollToCaret();
				}
				else
				{
					//
					this.targetForm.tx_PresentBody.Focus();
					//	クラスメソッドで行われると、エンターキーを押した時に
					//	「オールセレクト」が発動してしまうので、
					//	フォーカスした時点で制御する
					this.targetForm.tx_PresentBody.SelectionStart = 0;
					// Otherwise focus moves to the body without the visibility and colour test
					// used in the subject branch.
					this.targetForm.tx_PresentBody.SelectionLength = 0;
					this.targetForm.tx_PresentBody.ScrollToCaret();
				}

			}
		}
		//
		public override void KeysEnter() // 親クラスの KeysEnter 関数を上書きして動作を再定義する
		{
			//	フォーカスが開くスイッチにある場合は、設定した動作をキャンセルすること
			if ( this.targetForm.BT_Open.Focused )
			{
				// Enter on BT_Open does nothing. No branch of this override calls base.KeysEnter,
				// and Enter in any control not matched below is ignored.
				return;
			}
			else if ( this.targetForm.Jcon.PreDataSet.IsPresentReadOnly && this.targetForm.tx_PresentSubject.Focused )
			{
				//	フォーカスがサブジェクト欄の場合は開くスイッチにフォーカスを戻す
				//	テキスト入力できるが、入力しても本ソフト未起動時のファイルが残るべき内容なので
				//	（本ソフト起動中は入力を常に無視するが）
				this.targetForm.BT_Open.Focus();
				// In read-only mode, Enter in the subject or the body sends focus back to BT_Open.
				return;
			}
			else if ( this.targetForm.Jcon.PreDataSet.IsPresentReadOnly && this.targetForm.tx_PresentBody.Focused )
			{
				//	フォーカスが本文欄の場合は開くスイッチにフォーカスを戻す
				//	テキスト入力できるが、入力しても本ソフト未起動時のファイルが残るべき内容なので
				//	（本ソフト起動中は入力を常に無視するが）
				this.targetForm.BT_Open.Focus();
				return;
			}
			else if ( this.targetForm.tx_ID.Focused )
			{
				//	フォーカスがＩＤ欄の時にエンターキー押下された時はＩＤ検索として振る舞う
				this.tx_IDSearch();
				// Enter in tx_ID runs the ID search regardless of read-only mode, because the
				// read-only checks above cover only the subject and body fields.
				return;
			}
		}
		//
		public override void KeysLeft() // 親クラスの KeysLeft 関数を上書きして動作を再定義する
		{
			// Left and Right replace the base key handling with previous and next record moves
			// through the menu handlers.
			this.mi_movePrevious_Click();
		}
		//
		public override void KeysRight() // 親クラスの KeysRight 関数を上書きして動作を再定義する
		{
			this.mi_moveNext_Click();
		}
		/// <summary>
		/// 上方向キー押下
		/// </summary>
		public override void KeysUp() // 親クラスの KeysUp 関数を上書きして動作を再定義する
		{
			//	フォーカスが開くスイッチにある場合
			if ( this.targetForm.BT_Open.Focused )
			{
				//	本文欄が表示されている場合
				if ( this.targetForm.tx_PresentBody.Visible && this.targetForm.tx_PresentBody.BackColor != this.targetForm.tx_PresentBody.ForeColor )
				{
					//
					this.targetForm.tx_PresentBody.Focus();
					//	クラスメソッドで行われると、エンターキーを押した時に
					//	「オールセレクト」が発動してしまうので、
					//	フォーカスした時点で制御する
					this.targetForm.tx_PresentBody.SelectionStart = 0;
					// Up from BT_Open goes to the body when it is shown and not colour-matched,
					// otherwise to the subject. Together with the other branches this gives the
					// upward order BT_Open, body, subject, tx_ID and back to BT_Open.
					this.targetForm.tx_PresentBody.SelectionLength = 0;
					this.targetForm.tx_PresentBody.ScrollToCaret();
				}
				else  //それ以外の場合
				{
					//
					this.targetForm.tx_PresentSubject.Focus();
					//	クラスメソッドで行われると、エンターキーを押した時に
					//	「オールセレクト」が発動してしまうので、
					//	フォーカスした時点で制御する
					this.targetForm.tx_PresentSubject.SelectionStart = 0;
					this.targetForm.tx_PresentSubject.SelectionLength = 0;
					this.targetForm.tx_PresentSubject.ScrollToCaret();
				}
			}
			//	フォーカスが本文欄にある場合
			else if ( this.targetForm.tx_PresentBody.Focused )
			{
				//	サブジェクト欄が表示されている場合
				if ( this.targetForm.tx_PresentSubject.Visible && this.targetForm.tx_PresentSubject.BackColor != this.targetForm.tx_PresentSubject.ForeColor )
				{
					//
					this.targetForm.tx_PresentSubject.Focus();
					//	クラスメソッドで行われると、エンターキーを押した時に
					//	「オールセレクト」が発動してしまうので、
					//	フォーカスした時点で制御する
					this.targetForm.tx_PresentSubject.SelectionStart = 0;
					// Up from the body skips a hidden or colour-matched subject and goes straight
					// to tx_ID.
					this.targetForm.tx_PresentSubject.SelectionLength = 0;
					this.targetForm.tx_PresentSubject.ScrollToCaret();
				}
				else
				{
					//	それ以外の場合
					this.targetForm.tx_ID.Focus();
				}
			}
			else if ( this.targetForm.tx_PresentSubject.Focused )
			{
				//	フォーカスがサブジェクト欄にある場合
				//
				this.targetForm.tx_ID.Focus();
			}
			else if ( this.targetForm.tx_ID.Focused )
			{
				//	フォーカスがＩＤ欄にある場合
				this.targetForm.BT_Open.Focus();
			}
		}
		//
		public override void KeysInsert() // 親クラスの KeysInsert 関数を上書きして動作を再定義する
		{
			// Insert acts only while BT_Open has focus and the insert menu item is enabled, so the
			// key does nothing here while a text field has focus.
			if ( this.targetForm.mi_insert.Enabled && this.targetForm.BT_Open.Focused )
			{
				this.mi_insert_Click();
			}
		}
		//
		public override void KeysDelete() // 親クラスの KeysDelete 関数を上書きして動作を再定義する
		{
			// Delete follows the same rule, using mi_delete's Enabled state.
			if ( this.targetForm.mi_delete.Enabled && this.targetForm.BT_Open.Focused )
			{
				this.mi_delete_Click();
			}
		}

		//
		public override void cb_PresentMark_Click()	// 親クラスの cb_PresentMark_Click 関数を上書きして動作を再定義する
		{
			base.cb_PresentMark_Click();
		}
		//	イベント設定を無効にする処理。
		//	妙な現象に見舞われて本ソフトの表示制御に支障をきたしたため書いた設定である。
		public override void tx_dummy_GotFocus()	//	親クラスの tx_dummy_GotFocus 関数を上書きして動作を再定義する
		{
		}
		//
		public override void tx_dummy_LostFocus()	//	親クラスの tx_dummy_LostFocus 関数を上書きして動作を再定義する
		{
		}
		//
		public override void LL_Open_GotFocus()	//	親クラスの LL_Open_GotFocus 関数を上書きして動作を再定義する
		{	//	マウスで操作するなら取得フォーカスと失くしフォーカスの外観は要らない
		}
		//
		public override void LL_Open_LostFocus()	//	親クラスの LL_Open_LostFocus 関数を上書きして動作を再定義する
		{	//	マウスで操作するなら取得フォーカスと失くしフォーカスの外観は要らない
		}

		//
		public override void mi_openFile_Click( bool isGetFilePath ) // 親クラスの mi_openFile_Click 関数を上書きして動作を再定義する
		{
			// The base open runs first, then the form is re-centred.
			base.mi_openFile_Click( isGetFilePath );

			this.targetForm.presen.MoveCenterForm();
		}
		//
		public override void mi_getDefault_Click() // 親クラスの mi_getDefault_Click 関数を上書きして動作を再定義する
		{
			//	ウィンドウサイズを既定値に戻すメニュー
			//------------------------------
			this.targetForm.Jcon.PreDataSet.PresentFormHeight
				= this.targetForm.Jcon.IniParameter.DEF_FORM_HEIGHT;
			// The stored form height and width take the IniParameter defaults, and the stored
			// subject size is zeroed, all before the base method runs.
			this.targetForm.Jcon.PreDataSet.PresentFormWidth
				= this.targetForm.Jcon.IniParameter.DEF_FORM_WIDTH;
			this.targetForm.Jcon.PreDataSet.PresentSubjectHeight
				= 0;
			this.targetForm.Jcon.PreDataSet.PresentSubjectWidth
				= 0;

			// With the shared counter at zero, PagingForm_Resize and splitter1_Resize return
			// early. Any Resize or splitter event raised while the base method applies the
			// defaults therefore skips the base resize logic and the minimum-size clamp.
			Presen.subjectResizeCount = 0;

			base.mi_getDefault_Click();

			// Centring comes last, after the base method has finished.
			this.targetForm.presen.MoveCenterForm();	//	画面を移動
		}
		//	コンフィグ対象欄の値を退避しておくべき処理
		public override void PagingForm_Closing() // 親クラスの PagingForm_Closing 関数を上書きして動作を再定義する
		{
			// save check
			RecordUpdate();
			// ConfirmSave follows RecordUpdate, and AConfig is written only after both return; an
			// exception from either skips the write. base.PagingForm_Closing is not called.
			ConfirmSave();
			// SAVE CONFIGURATION
			this.targetForm.AConfig.Write();
		}
		/// <summary>
		/// Exit only calls Close on the form; base.mi_exit_Click is not called.
		/// </summary>
		public override void mi_exit_Click() // 親クラスの mi_exit_Click 関数を上書きして動作を再定義する
		{
			//
			this.targetForm.Close();
		}

		//
		public override void mi_newFile_Click() // 親クラスの mi_newFile_Click 関数を上書きして動作を再定義する
		{
			base.mi_newFile_Click();
		}
		//
		public override void LL_Next_Click() // 親クラスの LL_Next_Click 関数を上書きして動作を再定義する
		{
			// The copy comes after base.LL_Next_Click, so the BT_ buttons pick up the LL_ text and
			// Enabled values as they stand after the move. BT_Open then takes focus, so the key
			// handlers' BT_Open branches apply.
			base.LL_Next_Click();

			//「開く」スイッチに操作対象のサブジェクトが表示されてしまうこと対策
			//移動ボタンに移動先レコードのサブジェクトを表示する設計にする
			this.targetForm.BT_Previous.Text = this.targetForm.LL_Previous.Text;
			this.targetForm.BT_Open.Text = this.targetForm.LL_Open.Text;
			this.targetForm.BT_Next.Text = this.targetForm.LL_Next.Text;
			this.targetForm.BT_Previous.Enabled = this.targetForm.LL_Previous.Enabled;
			this.targetForm.BT_Open.Enabled = this.targetForm.LL_Open.Enabled;
			this.targetForm.BT_Next.Enabled = this.targetForm.LL_Next.Enabled;
			this.targetForm.BT_Open.Focus();
		}
		//
		public override void LL_Open_Click() // 親クラスの LL_Open_Click 関数を上書きして動作を再定義する
		{
			// Same mirroring as LL_Next_Click, but focus is not moved to BT_Open afterwards.
			base.LL_Open_Click();

			//「開く」スイッチに操作対象のサブジェクトが表示されてしまうこと対策
			//移動ボタンに移動先レコードのサブジェクトを表示する設計にする
			this.targetForm.BT_Previous.Text = this.targetForm.LL_Previous.Text;
			this.targetForm.BT_Open.Text = this.targetForm.LL_Open.Text;
			this.targetForm.BT_Next.Text = this.targetForm.LL_Next.Text;
			this.targetForm.BT_Previous.Enabled = this.targetForm.LL_Previous.Enabled;
			this.targetForm.BT_Open.Enabled = this.targetForm.LL_Open.Enabled;
			this.targetForm.BT_Next.Enabled = this.targetForm.LL_Next.Enabled;
		}
		//
		public override void LL_Previous_Click() // 親クラスの LL_Previous_Click 関数を上書きして動作を再定義する
		{
			// Identical to LL_Next_Click apart from the base method called.
			base.LL_Previous_Click();

			//「開く」スイッチに操作対象のサブジェクトが表示されてしまうこと対策
			//移動ボタンに移動先レコードのサブジェクトを表示する設計にする
			this.targetForm.BT_Previous.Text = this.targetForm.LL_Previous.Text;
			this.targetForm.BT_Open.Text = this.targetForm.LL_Open.Text;
			this.targetForm.BT_Next.Text = this.targetForm.LL_Next.Text;
			this.targetForm.BT_Previous.Enabled = this.targetForm.LL_Previous.Enabled;
			this.targetForm.BT_Open.Enabled = this.targetForm.LL_Open.Enabled;
			this.targetForm.BT_Next.Enabled = this.targetForm.LL_Next.Enabled;
			this.targetForm.BT_Open.Focus();
		}
		//
		public override void mi_help_Click() // 親クラスの mi_help_Click 関数を上書きして動作を再定義する
		{
			base.mi_help_Click();
		}
	}
}
