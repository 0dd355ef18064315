/*
 * Wraps a platform-specific handler chosen once at construction and forwards the form's UI events
 * to it. The constructor reads the form's OsCategory. Only Common.win32xp is accepted, which
 * produces an EventHandlerWin32xp; any other value throws. Every public method after the
 * constructor makes exactly one call on the stored handler with the same arguments, and
 * HasFilePath and HasSaveFilePath return that call's result unchanged. Virtual dispatch then
 * decides whether a Win32 override or the base EventHandler code runs. The SearchForm property
 * reaches into the wrapped handler's searchForm field rather than holding state of its own.
 */
using System;

using System.Windows.Forms;

namespace JupiterWin
{
	/// <summary>
	/// EventHandlerLogic の概要の説明です。
	/// </summary>
	public class EventHandlerLogic : IEventHandler
	{
		//	プロパティ
		//	--------------------
		private EventHandler targetEventHandler;

		/// <summary>
		/// Reads and writes searchForm on the wrapped handler object itself. A value set here is
		/// the searchForm that EventHandlerWin32xp.tx_KeyWord_Down dereferences, so it must be
		/// non-null by the time keyword navigation runs.
		/// </summary>
		public SearchForm SearchForm
		{
			get { return this.targetEventHandler.searchForm; }
			set { this.targetEventHandler.searchForm = value; }
		}
		//	プロパティ終了
		//	--------------------

		/// <summary>
		/// EventHandlerLogic クラスの新しいインスタンスを初期化します。
		/// コンストラクタ
		/// </summary>
		public EventHandlerLogic( ref PagingForm argTargetForm )
		{
			// OsCategory is read from the form, so it must already be set on the form when this
			// constructor runs.
			int osCategory = argTargetForm.OsCategory;
			switch ( osCategory )
			{
				// Only this case creates a handler. The form reference is passed on by ref to the
				// Win32 handler's constructor, which hands it to the base EventHandler.
				case Common.win32xp:
					//	ユーザーインターフェースが "Win32" で設計されている
					//	論理がWin32に特化されている
					//	表示コントロールを操作するが自分自身が論理なので「コントローラー」と呼称する
					this.targetEventHandler = new EventHandlerWin32xp( ref argTargetForm );
					break;
				// Any other category throws, so a constructed instance never holds a null
				// targetEventHandler.
				default:
					throw new Exception( "OS unknown" );
			}
			return;
		}

		//	発生源：PagingForm
		//	---------------------------
		public void LL_Next_Click()
		{
			// LL_Next_Click, LL_Open_Click and LL_Previous_Click land in Win32 overrides. Each
			// runs the base navigation and then copies the LL_ labels' text and Enabled state onto
			// the BT_ buttons.
			this.targetEventHandler.LL_Next_Click();
		}
		//
		public void LL_Open_Click()
		{
			this.targetEventHandler.LL_Open_Click();
		}
		//
		public void LL_Open_GotFocus()
		{
			// The Win32 overrides of both LL_Open focus handlers have empty bodies, so this call
			// and the LostFocus one below do nothing.
			this.targetEventHandler.LL_Open_GotFocus();
		}
		//
		public void LL_Open_LostFocus()
		{
			this.targetEventHandler.LL_Open_LostFocus();
		}
		//
		public void LL_Previous_Click()
		{
			this.targetEventHandler.LL_Previous_Click();
		}
		//
		public void tx_dummy_GotFocus()
		{
			// tx_dummy focus events also reach empty Win32 overrides.
			this.targetEventHandler.tx_dummy_GotFocus();
		}
		//
		public void tx_dummy_LostFocus()
		{
			this.targetEventHandler.tx_dummy_LostFocus();
		}
		//
		public void mi_about_Click()
		{
			this.targetEventHandler.mi_about_Click();
		}
		//
		public void mi_allRecords_Click()
		{
			this.targetEventHandler.mi_allRecords_Click();
		}
		//
		public void mi_delete_Click()
		{
			this.targetEventHandler.mi_delete_Click();
		}
		//
		public void mi_exit_Click()
		{
			// The Win32 override only calls Close on the form in place of the base exit logic.
			this.targetEventHandler.mi_exit_Click();
		}
		//
		public void mi_font_Click( bool IsSubject, bool IsBody )
		{
			// The two flags pass through untouched; which text the font applies to is decided by
			// the handler.
			this.targetEventHandler.mi_font_Click( IsSubject, IsBody );
		}
		//
		public void mi_fontSize1_Click()
		{
			// The ten font-size items each forward to a matching parameterless handler method, and
			// EventHandlerWin32xp overrides none of them.
			this.targetEventHandler.mi_fontSize1_Click();
		}
		//
		public void mi_fontSize2_Click()
		{
			this.targetEventHandler.mi_fontSize2_Click();
		}
		//
		public void mi_fontSize3_Click()
		{
			this.targetEventHandler.mi_fontSize3_Click();
		}
		//
		public void mi_fontSize4_Click()
		{
			this.targetEventHandler.mi_fontSize4_Click();
		}
		//
		public void mi_fontSize5_Click()
		{
			this.targetEventHandler.mi_fontSize5_Click();
		}
		//
		public void mi_fontSize6_Click()
		{
			this.targetEventHandler.mi_fontSize6_Click();
		}
		//
		public void mi_fontSize7_Click()
		{
			this.targetEventHandler.mi_fontSize7_Click();
		}
		//
		public void mi_fontSize8_Click()
		{
			this.targetEventHandler.mi_fontSize8_Click();
		}
		//
		public void mi_fontSize9_Click()
		{
			this.targetEventHandler.mi_fontSize9_Click();
		}
		//
		public void mi_fontSize10_Click()
		{
			this.targetEventHandler.mi_fontSize10_Click();
		}
		//
		public void mi_getDefault_Click()
		{
			// Restore-defaults reaches the Win32 override. It resets the stored form and subject
			// sizes and Presen.subjectResizeCount before the base logic, and re-centres the form
			// afterwards.
			this.targetEventHandler.mi_getDefault_Click();
		}
		//
		public void mi_insert_Click()
		{
			this.targetEventHandler.mi_insert_Click();
		}
		//
		public void mi_insertEof_Click()
		{
			this.targetEventHandler.mi_insertEof_Click();
		}
		//
		public void mi_markedRecords_Click()
		{
			this.targetEventHandler.mi_markedRecords_Click();
		}
		//
		public void mi_moveBof_Click()
		{
			this.targetEventHandler.mi_moveBof_Click();
		}
		//
		public void mi_moveEof_Click()
		{
			this.targetEventHandler.mi_moveEof_Click();
		}
		//
		public void mi_moveNext_Click()
		{
			this.targetEventHandler.mi_moveNext_Click();
		}
		//
		public void mi_movePrevious_Click()
		{
			this.targetEventHandler.mi_movePrevious_Click();
		}
		//
		public void mi_newFile_Click()
		{
			this.targetEventHandler.mi_newFile_Click();
		}
		//
		public void mi_openFile_Click( bool isGetFilePath )
		{
			// This dispatches to the Win32 override, which re-centres the form after the base
			// open; openFile below is forwarded separately with the same flag.
			this.targetEventHandler.mi_openFile_Click( isGetFilePath );
		}
		public void openFile( bool isGetFilePath )
		{
			this.targetEventHandler.openFile(isGetFilePath);
		}
		//
		public void mi_random_Click()
		{
			this.targetEventHandler.mi_random_Click();
		}
		//
		public void mi_saveAsFile_Click()
		{
			this.targetEventHandler.mi_saveAsFile_Click();
		}
		//
		public void mi_saveFile_Click()
		{
			this.targetEventHandler.mi_saveFile_Click();
		}
		//
		public void mi_sequential_Click()
		{
			this.targetEventHandler.mi_sequential_Click();
		}
		//
		public void mi_setTextBox1_Click()
		{
			this.targetEventHandler.mi_setTextBox1_Click();
		}
		//
		public void mi_hiddenTop_Click()
		{
			this.targetEventHandler.mi_hiddenTop_Click();
		}
		//
		public void mi_hiddenBottom_Click()
		{
			this.targetEventHandler.mi_hiddenBottom_Click();
		}
		//
		public void mi_hiddenNothing_Click()
		{
			this.targetEventHandler.mi_hiddenNothing_Click();
		}
		//
		public void mi_orikaesi_Click()
		{
			this.targetEventHandler.mi_orikaesi_Click();
		}
		//
		public void mi_update_Click()
		{
			this.targetEventHandler.mi_update_Click();
		}
		//
		public void KeysUp()
		{
			// Arrow keys map to Win32 overrides that move focus between BT_Open, tx_ID, the
			// subject field and the body field.
			this.targetEventHandler.KeysUp();
		}
		//
		public void KeysDown()
		{
			this.targetEventHandler.KeysDown();
		}
		//
		public void KeysLeft()
		{
			// Left and Right become previous and next record moves in the Win32 override.
			this.targetEventHandler.KeysLeft();
		}
		//
		public void KeysRight()
		{
			this.targetEventHandler.KeysRight();
		}
		//
		public void KeysEnter()
		{
			this.targetEventHandler.KeysEnter();
		}
		//
		public void cb_PresentMark_Click()
		{
			this.targetEventHandler.cb_PresentMark_Click();
		}
		//
		public void mi_help_Click()
		{
			this.targetEventHandler.mi_help_Click();
		}
		//
		public void mi_licenseKey_Click()
		{
			this.targetEventHandler.mi_licenseKey_Click();
		}
		//
		public void PagingForm_Load()
		{
			// The Win32 load override centres the form before running the base load.
			this.targetEventHandler.PagingForm_Load();
		}
		//
		public void PagingForm_Resize()
		{
			// The Win32 resize override returns early while Presen.subjectResizeCount is zero or
			// presen is null. panel2_Resize below has no Win32 override.
			this.targetEventHandler.PagingForm_Resize();
		}
		//
		public void panel2_Resize()
		{
			this.targetEventHandler.panel2_Resize();
		}
		//
		public void splitter1_Resize()
		{
			this.targetEventHandler.splitter1_Resize();
		}
		//
		public void tx_ID_GotFocus()
		{
			this.targetEventHandler.tx_ID_GotFocus();
		}
		//
		public void tx_ID_LostFocus()
		{
			this.targetEventHandler.tx_ID_LostFocus();
		}
		//
		public void cm_undo_Click()
		{
			this.targetEventHandler.cm_undo_Click();
		}
		//
		public void cm_cut_Click()
		{
			this.targetEventHandler.cm_cut_Click();
		}
		//
		public void cm_copy_Click()
		{
			this.targetEventHandler.cm_copy_Click();
		}
		//
		public void cm_paste_Click()
		{
			this.targetEventHandler.cm_paste_Click();
		}
		//
		public void cm_selectAll_Click()
		{
			this.targetEventHandler.cm_selectAll_Click();
		}
		//
		public void cm_delete_Click()
		{
			this.targetEventHandler.cm_delete_Click();
		}
		//
		public void contextMenu1_Popup()
		{
			this.targetEventHandler.contextMenu1_Popup();
		}
		//
		public void tx_IDSearch()
		{
			// The Win32 KeysEnter also calls tx_IDSearch when Enter is pressed while tx_ID has
			// focus.
			this.targetEventHandler.tx_IDSearch();
		}
		//
		public bool HasFilePath(
			String formText,
			String openInitialDirectory,
			String openPathFilter,
			ref String openedFilePath )
		{
			// The Win32 implementation returns true only when its dialog closes with OK, and only
			// then overwrites openedFilePath. On cancel the caller's string keeps its old value.
			return this.targetEventHandler.HasFilePath(formText,
				openInitialDirectory, openPathFilter, ref openedFilePath);
		}
		//
		public bool HasSaveFilePath(
			String formText,
			String fileName,
			String saveInitialDirectory,
			String savePathFilter,
			ref String savedFilePath,
			String defaultExtension )
		{
			// Same contract for the save dialog: savedFilePath changes only on OK, and fileName is
			// the name pre-filled in the dialog.
			return this.targetEventHandler.HasSaveFilePath(
				formText, fileName, saveInitialDirectory, savePathFilter, ref savedFilePath, defaultExtension);
		}
		//
		public void cb_Body_CheckStateChanged()
		{
			this.targetEventHandler.cb_Body_CheckStateChanged();
		}
		//
		public void tx_KeyWord_Up()
		{
			this.targetEventHandler.tx_KeyWord_Up();
		}
		//
		public void tx_KeyWord_Down()
		{
			// Through the Win32 override, this moves focus into the result grid at row 0, column 0
			// when the grid has rows.
			this.targetEventHandler.tx_KeyWord_Down();
		}
		//
		public void tx_KeyWord_Enter()
		{
			this.targetEventHandler.tx_KeyWord_Enter();
		}
		//
		public void tx_KeyWord_TextChanged()
		{
			this.targetEventHandler.tx_KeyWord_TextChanged();
		}
		//
		public void dg_SearchedResult_Up()
		{
			this.targetEventHandler.dg_SearchedResult_Up();
		}
		//
		public void dg_SearchedResult_Down()
		{
			this.targetEventHandler.dg_SearchedResult_Down();
		}
		//
		public void dg_SearchedResult_Enter()
		{
			this.targetEventHandler.dg_SearchedResult_Enter();
		}
		//
		public void dg_SearchedResult_CurrentCellChanged()
		{
			this.targetEventHandler.dg_SearchedResult_CurrentCellChanged();
		}
		//
		public void mi_readOnly_Click()
		{
			this.targetEventHandler.mi_readOnly_Click();
		}
		//
		public void mi_file_Click(MenuItem objectSender)
		{
			this.targetEventHandler.mi_file_Click(objectSender);
		}
		//
		public void mi_fileHistoryCleanUp_Click()
		{
			this.targetEventHandler.mi_fileHistoryCleanUp_Click();
		}
		//
		public void mi_importCSV_Click()
		{
			this.targetEventHandler.mi_importCSV_Click();
		}
		//
		public void mi_exportCSV_Click(int encode)
		{
			this.targetEventHandler.mi_exportCSV_Click(encode);
		}
		//
		public void mi_search_Click()
		{
			this.targetEventHandler.mi_search_Click();
		}
		//
		public void PagingForm_Closing()
		{
			// The Win32 closing override runs RecordUpdate and ConfirmSave, then writes AConfig,
			// without calling the base closing method.
			this.targetEventHandler.PagingForm_Closing();
		}
		//
		public void KeysInsert()
		{
			// The Win32 Insert and Delete key handlers act only when the matching menu item is
			// enabled and BT_Open has focus.
			this.targetEventHandler.KeysInsert();
		}
		//
		public void KeysDelete()
		{
			this.targetEventHandler.KeysDelete();
		}
		//
		public void mi_moveHeaderIndex_Click(MenuItem objectSender)
		{
			this.targetEventHandler.mi_moveHeaderIndex_Click(objectSender);
		}
		//
		public void AddHeaderIndex(MenuItem parentMenuItem, bool isMoveHeaderIndexClicked)
		{
			this.targetEventHandler.AddHeaderIndex(parentMenuItem, isMoveHeaderIndexClicked);
		}
		//	サブメニューの履歴を追加する
		public void AddHistoryIndex(MenuItem parentMenuItem)
		{
			this.targetEventHandler.AddHistoryIndex(parentMenuItem);
		}
		//
		public void mi_createHeaderIndex_Click()
		{
			this.targetEventHandler.mi_createHeaderIndex_Click();
		}
		//
		public void contextMenu1_Popup_Search()
		{
			// These _Search variants forward the search form's context-menu commands separately
			// from the main form's cm_ handlers above.
			this.targetEventHandler.contextMenu1_Popup_Search();
		}
		//
		public void cm_undo_Click_Search()
		{
			this.targetEventHandler.cm_undo_Click_Search();
		}
		//
		public void cm_cut_Click_Search()
		{
			this.targetEventHandler.cm_cut_Click_Search();
		}
		//
		public void cm_copy_Click_Search()
		{
			this.targetEventHandler.cm_copy_Click_Search();
		}
		//
		public void cm_paste_Click_Search()
		{
			this.targetEventHandler.cm_paste_Click_Search();
		}
		//
		public void cm_delete_Click_Search()
		{
			this.targetEventHandler.cm_delete_Click_Search();
		}
		//
		public void cm_selectAll_Click_Search()
		{
			this.targetEventHandler.cm_selectAll_Click_Search();
		}
	}
}
