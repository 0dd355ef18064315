/*
 * Handles the user actions of a form that shows one record at a time in a subject pane and a body
 * pane. It covers moving between records, revealing a hidden pane, opening, saving and creating
 * files, CSV export, display settings, marks, the search form, clipboard commands and the
 * header-index and file-history menus. Most handlers first call RecordUpdate, which copies the
 * text boxes into the current record and saves it, and they stop if that reports an error. They
 * then replace Jcon.CurRecord with a new CurrentRecord built from the data table, the index table
 * and a key id, and call presen.RefreshInitial to redraw. A pane counts as hidden while its
 * BackColor equals its ForeColor.
 */
using Jupiter;
using Aswan;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace JupiterWin
{
    /// <summary>
    /// Event controls functions.
    /// </summary>
    public partial class EventHandler : IEventHandler
    {
        /// <summary>
        /// Target form please.
        /// </summary>
        protected PagingForm targetForm;
        /// <summary>
        /// Shared across all instances; the constructor reads it to refuse a second EventHandler in
        /// the same process.
        /// </summary>
        static private int eventHandlerCount;
        /// <summary>
        /// 検索
        /// </summary>
        public SearchForm searchForm = null;

        #region Constructor of EventHandler
        /// <summary>
        /// Constructor of EventHandler
        /// Only one instance please.
        /// </summary>
        /// <param name="argTargetForm">Target form</param>
        public EventHandler( ref PagingForm argTargetForm )
        {
            // A non-zero count means an EventHandler was already built, so this construction fails
            // before touching any state.
            if( eventHandlerCount != 0 )
            {
                // The thrown exception leaves the existing handler as the only one and leaves the
                // count unchanged.
                throw new Exception( "This was already created!" );
            }
            // Raising the count here is what makes every later construction reach the throw above.
            eventHandlerCount++;
            // Every handler below reads and writes through this form: its controls, its Jcon
            // container and its presen object.
            this.targetForm = argTargetForm;
        }
        #endregion

        #region Action please

        #region targetForm.LL_Previous_Click()
        /// <summary>
        /// 前への移動クリック
        /// </summary>
        public virtual void LL_Previous_Click()
        {
            // In single-text-box mode, while the body box is showing, Previous does not change
            // records; RefreshControlSingle(false, false) redraws the single pane instead.
            if( targetForm.Jcon.PreDataSet.IsPresentSingleTextBox
                && targetForm.tx_PresentBody.Visible )
            {
                // The arguments are false and false, while the reveal paths in LL_Open_Click and
                // LL_Next_Click pass true and false.
                targetForm.presen.RefreshControlSingle( false, false );
                // The record is not saved on this path, because RecordUpdate below is skipped.
                return;
            }

            // Pending edits are written before CurRecord is replaced; if the save reports an
            // error, the move is cancelled so the edit stays on screen.
            if( !RecordUpdate() )
            {
                // RecordUpdate has already shown the error message, so this only stops the move.
                return;
            }

            // A null previous key means the current record has no predecessor in the index order,
            // so the click does nothing.
            if( targetForm.Jcon.CurRecord.CurrentRowTable.PreviousKeyColumnValue == null )
            {
                // Returning here leaves CurRecord and the display untouched after the save above.
                return;
            }

            // Each move builds a new CurrentRecord. The arguments are the data table, the index
            // table, the target key, the file size, the container, the save-messaging flag, false
            // and the read-only flag.
            targetForm.Jcon.CurRecord = new CurrentRecord(
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.DATATABLE_NAME ],
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ],
                Convert.ToInt64( targetForm.Jcon.CurRecord.CurrentRowTable.PreviousKeyColumnValue ),
                targetForm.Jcon.PreDataSet.FileSize,
                targetForm.Jcon,
                targetForm.IsSaveMessaging,
                false,
                targetForm.Jcon.PreDataSet.IsPresentReadOnly );

            // RefreshInitial(false, false, false) redraws the form for the new CurRecord. Record
            // moves use this all-false form.
            targetForm.presen.RefreshInitial( false, false, false );
        }
        #endregion

        #region targetForm.LL_Open_Click()
        /// <summary>
        /// 表示クリック
        /// </summary>
        public virtual void LL_Open_Click()
        {
            // Empty means no prompt. Later steps test for emptiness to decide whether to ask the
            // user anything.
            string message = string.Empty;
            // The prompt fragments quote the current captions of LL_Next, mi_random and
            // mi_markedRecords, so the message names the controls exactly as they read on screen.
            string msgLine2 = "「いいえ」を選択して、\r\n" + "「" + targetForm.LL_Next.Text + "」で新しい問題を追加できます。\r\n";
            string msgLine3 = "「はい」を選択すると、";
            string msgLine4 = "\r\n" + "「" + targetForm.mi_random.Text + "」";
            string msgLine5 = "\r\n" + "「" + targetForm.mi_markedRecords.Text + "」";
            string msgLine6 = "\r\nで再出題します。";

            // Read before any branch runs. Id 0 is the position of a new record: mi_newFile_Click
            // and mi_insertEof_Click both build CurrentRecord with 0.
            Int64 currentId = targetForm.Jcon.CurRecord.Id;

            // The single-text-box branch never calls RecordUpdate itself. It either delegates to
            // LL_Next_Click, shows the wrap-around prompt, or reveals through
            // RefreshControlSingle.
            if( targetForm.Jcon.PreDataSet.IsPresentSingleTextBox )
            {
                #region

                // When the link shows AUTOSLIDE_TEXT, a click advances instead of toggling the
                // hidden pane.
                if( targetForm.LL_Open.Text.Equals( targetForm.Jcon.IniParameter.AUTOSLIDE_TEXT ) )
                {
                    // Not yet at the last record in the index, so the click behaves exactly like
                    // Next.
                    if( !targetForm.Jcon.CurRecord.CurrentRowTable.IsCurrentColumnEof )
                    {
                        // The call goes through targetForm.eventHandler, so an override on the
                        // form's handler runs, not necessarily this class's version.
                        targetForm.eventHandler.LL_Next_Click();
                        return;
                    }
                    else
                    {
                        // At the end with id 0 (a new record), LL_Next_Click handles the case,
                        // including its empty-record warning.
                        if( currentId == 0 )
                        {
                            targetForm.eventHandler.LL_Next_Click();
                            return;
                        }

                        // At the last saved record, the prompt asks whether to go back to the
                        // first record.
                        message = "先頭へ移動しますか?\r\n\r\n";

                        // The hint about adding a new problem with Next is added only in
                        // sequential, unmarked mode and only when the current record allows
                        // insertion.
                        if( targetForm.Jcon.PreDataSet.IsPresentSequential &&
                            !targetForm.Jcon.PreDataSet.IsPresentMark &&
                            targetForm.Jcon.CurRecord.CanInsert )
                        {
                            // msgLine2 names the LL_Next caption so the user knows which link adds
                            // a new problem.
                            message += msgLine2;
                        }
                        // message was set just above, so this test passes and only the mode
                        // condition inside decides whether the re-present hint is added.
                        if( !message.Equals( string.Empty ) )
                        {
                            // The re-present hint is added when random order or marked-only mode
                            // is active. Example: random and marked both on gives msgLine3, then
                            // msgLine5, then msgLine4, then msgLine6.
                            if( !targetForm.Jcon.PreDataSet.IsPresentSequential ||
                                targetForm.Jcon.PreDataSet.IsPresentMark )
                            {
                                // msgLine3 starts the sentence that the mode captions below
                                // complete.
                                message += msgLine3;
                                if( targetForm.Jcon.PreDataSet.IsPresentMark )
                                {
                                    // The marked-records caption comes before the random caption,
                                    // matching the order in which the Yes branch applies the
                                    // modes.
                                    message += msgLine5;
                                }
                                if( !targetForm.Jcon.PreDataSet.IsPresentSequential )
                                {
                                    // The random caption is added only when order is not
                                    // sequential.
                                    message += msgLine4;
                                }
                                // msgLine6 closes the hint after the mode captions.
                                message += msgLine6;
                            }
                        }

                        // The filter text is the table name plus "_mark=" plus the bool, for
                        // example "T_mark=True" in marked mode or "T_mark=False" otherwise. The
                        // prompt appears only if at least one row matches.
                        if( Aswan.Querry.SelectIndex(
                            targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.DATATABLE_NAME ],
                            targetForm.Jcon.IniParameter.DATATABLE_NAME + "_mark=" + targetForm.Jcon.PreDataSet.IsPresentMark ).Rows.Count >= 1 )
                        {
                            // Button1 (Yes) is the default, so pressing Enter accepts the wrap to
                            // the start.
                            if( DialogResult.Yes == MessageBox.Show(
                            message,
                            targetForm.FormTitle,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1 ) )
                            {
                                // mi_random_Click is called again and rebuilds the index through
                                // Controller.GetIndexTable before the move to the first record.
                                if( !targetForm.Jcon.PreDataSet.IsPresentSequential )
                                {
                                    // Each mode handler runs its own RecordUpdate and builds its
                                    // own CurrentRecord, and mi_moveBof_Click then replaces it
                                    // again.
                                    this.mi_random_Click();
                                }
                                if( targetForm.Jcon.PreDataSet.IsPresentMark )
                                {
                                    // mi_markedRecords_Click sets IsPresentMark to true and
                                    // rebuilds the index over the marked rows.
                                    this.mi_markedRecords_Click();
                                }
                                // The wrap finishes on the first key of the (possibly rebuilt)
                                // index.
                                this.mi_moveBof_Click();
                            }
                        }
                    }
                }
                else
                {
                    // Outside autoslide, the click reveals the hidden part through
                    // RefreshControlSingle(true, false) and stops.
                    targetForm.presen.RefreshControlSingle( true, false );
                    return;
                }

                #endregion
            }
            else
            {
                #region 

                // The two-pane branch saves edits before any move or toggle. A failed save cancels
                // the whole click.
                if( !RecordUpdate() )
                {
                    return;
                }

                // With AUTOSLIDE_TEXT showing and more records ahead, the click is a plain Next.
                if( targetForm.LL_Open.Text == targetForm.Jcon.IniParameter.AUTOSLIDE_TEXT )
                {
                    #region
                    // IsCurrentColumnEof is false for every record except the last one in the
                    // index.
                    if( !targetForm.Jcon.CurRecord.CurrentRowTable.IsCurrentColumnEof )
                    {
                        // Returning right after the call keeps the toggle code below from running
                        // against the newly loaded record.
                        targetForm.eventHandler.LL_Next_Click();
                        return;
                    }
                    #endregion
                }

                #region
                // At the last record the click may become a wrap-to-start prompt. When it does
                // not, control falls through to the toggle below.
                if( targetForm.Jcon.CurRecord.CurrentRowTable.IsCurrentColumnEof )
                {
                    // Both AUTOSLIDE_TEXT and CLOSE_TEXT trigger the prompt at the end. With
                    // OPEN_TEXT, message stays empty and the click only reveals the pane.
                    if( targetForm.LL_Open.Text == targetForm.Jcon.IniParameter.AUTOSLIDE_TEXT )
                    {
                        // On a new record (id 0), Next handles the click instead of the prompt.
                        if( currentId == 0 )
                        {
                            targetForm.eventHandler.LL_Next_Click();
                            return;
                        }
                        // The text is the same wrap prompt as in the single-box branch.
                        message = "先頭へ移動しますか?\r\n\r\n";
                    }
                    // This check is separate from the one above, but LL_Open shows only one
                    // caption at a time, so at most one of them fires.
                    if( targetForm.LL_Open.Text == targetForm.Jcon.IniParameter.CLOSE_TEXT )
                    {
                        if( currentId == 0 )
                        {
                            // This is the same new-record hand-off as in the AUTOSLIDE_TEXT case.
                            targetForm.eventHandler.LL_Next_Click();
                            return;
                        }
                        message = "先頭へ移動しますか?\r\n\r\n";
                    }

                    // An empty message here means OPEN_TEXT was showing, so the prompt is skipped
                    // and the pane is revealed.
                    if( !message.Equals( string.Empty ) )
                    {
                        // The insert hint has the same conditions as in the single-box branch:
                        // sequential, unmarked, insertion allowed.
                        if( targetForm.Jcon.PreDataSet.IsPresentSequential &&
                            !targetForm.Jcon.PreDataSet.IsPresentMark &&
                            targetForm.Jcon.CurRecord.CanInsert )
                        {
                            message += msgLine2;
                        }

                        // message is already non-empty inside this block, so only the mode test
                        // decides whether the re-present hint is added.
                        if( !message.Equals( string.Empty ) )
                        {
                            if( !targetForm.Jcon.PreDataSet.IsPresentSequential ||
                                targetForm.Jcon.PreDataSet.IsPresentMark )
                            {
                                message += msgLine3;
                                if( targetForm.Jcon.PreDataSet.IsPresentMark )
                                {
                                    message += msgLine5;
                                }
                                if( !targetForm.Jcon.PreDataSet.IsPresentSequential )
                                {
                                    message += msgLine4;
                                }

                                message += msgLine6;
                            }
                        }

                        // The prompt needs both a message and at least one row matching the
                        // current mark filter. With no match, control falls through to the toggle
                        // code.
                        if( !message.Equals( string.Empty ) && Aswan.Querry.SelectIndex(
                            targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.DATATABLE_NAME ],
                            targetForm.Jcon.IniParameter.DATATABLE_NAME + "_mark=" + targetForm.Jcon.PreDataSet.IsPresentMark ).Rows.Count >= 1 )
                        {
                            // Button1 (Yes) is the default choice.
                            if( DialogResult.Yes == MessageBox.Show(
                                message,
                                targetForm.FormTitle,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1 ) )
                            {
                                // The modes are re-applied in the same order as in the single-box
                                // branch, and then the view moves to the first record.
                                if( !targetForm.Jcon.PreDataSet.IsPresentSequential )
                                {
                                    this.mi_random_Click();
                                }
                                if( targetForm.Jcon.PreDataSet.IsPresentMark )
                                {
                                    this.mi_markedRecords_Click();
                                }
                                this.mi_moveBof_Click();
                            }
                            // Once the prompt has been shown, the click ends whatever the answer,
                            // so the pane toggle below does not run.
                            return;
                        }
                    }
                }
                #endregion
                #region
                // "up" is the mode where the subject pane is the one hidden; mi_hiddenTop_Click
                // sets it.
                if( targetForm.Jcon.PreDataSet.PresentHidden.Equals( "up" ) )
                {
                    // Equal colors mean the subject is currently hidden, so this click reveals it.
                    if( targetForm.tx_PresentSubject.BackColor == targetForm.tx_PresentSubject.ForeColor )
                    {
                        // Both tag labels are shown because, once revealed, both panes are
                        // readable.
                        targetForm.lb_SubjectTag.Visible = true;
                        targetForm.lb_BodyTag.Visible = true;
                        // Stored text uses "\n" line breaks (SetFormValue converts "\r\n" to
                        // "\n"), so they are widened back to "\r\n" for the text box.
                        targetForm.tx_PresentSubject.Text = targetForm.Jcon.CurRecord.OriginalSubject.Replace( "\n", "\r\n" );
                        // Restoring the configured back color makes the text visible again.
                        targetForm.tx_PresentSubject.BackColor = System.Drawing.Color.FromArgb( targetForm.Jcon.PreDataSet.PresentSubjectBackColor );
                        // A marked record shows the marked color instead of the normal back color.
                        if( targetForm.Jcon.CurRecord.PresentMark )
                        {
                            targetForm.tx_PresentSubject.BackColor = System.Drawing.Color.FromArgb( targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2 );
                        }
                        // The link now offers to close, and the check at the end may turn it into
                        // AUTOSLIDE_TEXT.
                        targetForm.LL_Open.Text = targetForm.Jcon.IniParameter.CLOSE_TEXT;
                    }
                    else
                    {
                        // Hiding the subject hides its tag label; the body stays labelled.
                        targetForm.lb_SubjectTag.Visible = false;
                        targetForm.lb_BodyTag.Visible = true;
                        // Setting BackColor to ForeColor makes the text unreadable. This equality
                        // is the hidden state that other handlers test.
                        targetForm.tx_PresentSubject.BackColor = targetForm.tx_PresentSubject.ForeColor;
                        // For a marked record the back color is replaced by the marked color right
                        // after.
                        if( targetForm.Jcon.CurRecord.PresentMark )
                        {
                            targetForm.tx_PresentSubject.BackColor = System.Drawing.Color.FromArgb( targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2 );
                        }
                        // OPEN_TEXT means the next click reveals the pane again.
                        targetForm.LL_Open.Text = targetForm.Jcon.IniParameter.OPEN_TEXT;
                    }
                }

                // "down" mirrors the branch above for the body pane; mi_hiddenBottom_Click and
                // mi_setTextBox1_Click set it.
                if( targetForm.Jcon.PreDataSet.PresentHidden.Equals( "down" ) )
                {
                    // Equal colors mean the body is currently hidden.
                    if( targetForm.tx_PresentBody.BackColor == targetForm.tx_PresentBody.ForeColor )
                    {
                        targetForm.lb_SubjectTag.Visible = true;
                        targetForm.lb_BodyTag.Visible = true;
                        // The body text is restored from the stored original with its line breaks
                        // widened, as for the subject.
                        targetForm.tx_PresentBody.Text = targetForm.Jcon.CurRecord.OriginalBody.Replace( "\n", "\r\n" );
                        // This is the configured body back color.
                        targetForm.tx_PresentBody.BackColor = System.Drawing.Color.FromArgb( targetForm.Jcon.PreDataSet.PresentBodyBackColor );
                        if( targetForm.Jcon.CurRecord.PresentMark )
                        {
                            targetForm.tx_PresentBody.BackColor = System.Drawing.Color.FromArgb( targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2 );
                        }
                        // After revealing, the link shows CLOSE_TEXT until the check below
                        // replaces it.
                        targetForm.LL_Open.Text = targetForm.Jcon.IniParameter.CLOSE_TEXT;
                    }
                    else
                    {
                        // The subject stays labelled while the body tag is hidden.
                        targetForm.lb_SubjectTag.Visible = true;
                        targetForm.lb_BodyTag.Visible = false;
                        // The body is hidden by making its back color equal its fore color.
                        targetForm.tx_PresentBody.BackColor = targetForm.tx_PresentBody.ForeColor;
                        if( targetForm.Jcon.CurRecord.PresentMark )
                        {
                            // A marked record again gets the marked color.
                            targetForm.tx_PresentBody.BackColor = System.Drawing.Color.FromArgb( targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2 );
                        }
                        // The next click on this link reveals the body.
                        targetForm.LL_Open.Text = targetForm.Jcon.IniParameter.OPEN_TEXT;
                    }
                }

                // After a reveal on a saved record (id not 0) with Next available, the link
                // becomes AUTOSLIDE_TEXT, so the next click advances. Example: OPEN reveals and
                // becomes CLOSE, then AUTOSLIDE, and the next click calls LL_Next_Click.
                if( targetForm.LL_Next.Enabled &&
                    targetForm.LL_Open.Text == targetForm.Jcon.IniParameter.CLOSE_TEXT &&
                    targetForm.Jcon.CurRecord.Id != 0 )
                {
                    // A new record (id 0) keeps CLOSE_TEXT, so a further click does not
                    // auto-advance from it.
                    targetForm.LL_Open.Text = targetForm.Jcon.IniParameter.AUTOSLIDE_TEXT;
                }
                #endregion
                #endregion
            }
        }
        #endregion

        #region targetForm.LL_Next_Click()
        /// <summary>
        /// 次へクリック
        /// </summary>
        public virtual void LL_Next_Click()
        {
            // In single-text-box mode Next first reveals the hidden part; only with AUTOSLIDE_TEXT
            // showing does it move to another record.
            if( targetForm.Jcon.PreDataSet.IsPresentSingleTextBox &&
                !targetForm.LL_Open.Text.Equals( targetForm.Jcon.IniParameter.AUTOSLIDE_TEXT ) )
            {
                // The arguments (true, false) are the same as the reveal in LL_Open_Click.
                targetForm.presen.RefreshControlSingle( true, false );
                return;
            }

            // The save runs before the Enabled check below, so a click on a disabled Next still
            // stores the current edits.
            if( !RecordUpdate() )
            {
                return;
            }

            // Disabled Next ends the click after the save.
            if( !this.targetForm.LL_Next.Enabled )
            {
                return;
            }

            // This variable holds whichever warning applies below; empty means no warning.
            string message = string.Empty;
            #region NextKeyColumnValue EMPTY
            // A null next key stops the move. The message, built from the tag captions, says a new
            // problem with an empty subject or body is not saved and Next cannot move on.
            if( targetForm.Jcon.CurRecord.CurrentRowTable.NextKeyColumnValue == null )
            {
                message = "「" + targetForm.lb_SubjectTag.Text + "」";
                message += "または「" + targetForm.lb_BodyTag.Text + "」" + "\r\nに何も入力されないていない場合は、" + "\r\n";
                message += "この新しい問題は保存されません。" + "\r\n";
                message += "また「" + targetForm.LL_Next.Text + "」" + "\r\nの移動もできません。";

                // Shown with an OK button only; the user returns to the same record.
                MessageBox.Show(
                    message,
                    targetForm.FormTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.None,
                    MessageBoxDefaultButton.Button1 );

                // Returning keeps the current CurrentRecord in place.
                return;
            }
            #endregion

            #region Advanced CanInsert
            // At the last record in the index, a new problem can be added only in sequential,
            // unmarked mode.
            if( targetForm.Jcon.CurRecord.CurrentRowTable.IsCurrentColumnEof )
            {
                message = string.Empty;
                // Random order adds the caption of mi_random followed by "OFF".
                if( !targetForm.Jcon.PreDataSet.IsPresentSequential )
                {
                    message += "「" + targetForm.mi_random.Text + "」" + "OFF";
                }
                // Marked-only mode adds the caption of mi_markedRecords followed by "OFF" on its
                // own line.
                if( targetForm.Jcon.PreDataSet.IsPresentMark )
                {
                    message += "\r\n" + "「" + targetForm.mi_markedRecords.Text + "」" + "OFF";
                }
                // A non-empty message means a blocking mode is on. The message then tells the user
                // to turn those modes off or use mi_getDefault, and the move is refused.
                if( !message.Equals( string.Empty ) )
                {
                    message += "\r\n" + "に設定変更するか、";
                    message += "「" + targetForm.mi_getDefault.Text + "」";
                    message += "\r\n" + "と新しい問題が追加できます。";
                    MessageBox.Show(
                        message,
                        targetForm.FormTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand,
                        MessageBoxDefaultButton.Button1 );
                    // The move is refused, so CurRecord stays on the last record.
                    return;
                }
            }
            #endregion

            // In sequential, unmarked mode at the end, and for any record before the end, the next
            // key from the current row locates the new CurrentRecord.
            targetForm.Jcon.CurRecord = new CurrentRecord(
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.DATATABLE_NAME ],
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ],
                Convert.ToInt64( targetForm.Jcon.CurRecord.CurrentRowTable.NextKeyColumnValue ),
                targetForm.Jcon.PreDataSet.FileSize,
                targetForm.Jcon,
                targetForm.IsSaveMessaging,
                false,
                targetForm.Jcon.PreDataSet.IsPresentReadOnly );

            // The record move uses the all-false refresh.
            targetForm.presen.RefreshInitial( false, false, false );
        }
        #endregion

        #region targetForm.LL_Open_GotFocus()
        /// <summary>
        /// 隙間クリック用repace フォーカス取得
        /// </summary>
        public virtual void LL_Open_GotFocus()
        {
            // The red color marks LL_Open as the active link, and the two neighbouring links go
            // back to blue.
            targetForm.LL_Open.ForeColor = System.Drawing.Color.Red;
            targetForm.LL_Previous.ForeColor = System.Drawing.Color.Blue;
            targetForm.LL_Next.ForeColor = System.Drawing.Color.Blue;
            // Focus moves straight on to tx_dummy. The Keys* handlers test tx_dummy.Focused, so
            // arrow keys and Enter keep working after LL_Open is clicked or tabbed to.
            targetForm.tx_dummy.Focus();
        }
        #endregion

        #region targetForm.LL_Open_LostFocus()
        /// <summary>
        /// 隙間クリック用 フォーカス
        /// </summary>
        public virtual void LL_Open_LostFocus()
        {
            // Only LL_Open is reset; the other links were already set to blue on focus.
            targetForm.LL_Open.ForeColor = System.Drawing.Color.Blue;
        }
        #endregion

        #region targetForm.tx_dummy_GotFocus()
        /// <summary>
        /// 隙間クリック用 フォーカス取得
        /// </summary>
        public virtual void tx_dummy_GotFocus()
        {
            // This repeats the LL_Open_GotFocus colors, so focus on tx_dummy looks the same as
            // LL_Open being selected.
            targetForm.LL_Open.ForeColor = System.Drawing.Color.Red;
            targetForm.LL_Previous.ForeColor = System.Drawing.Color.Blue;
            targetForm.LL_Next.ForeColor = System.Drawing.Color.Blue;
        }
        #endregion

        #region targetForm.tx_dummy_LostFocus()
        /// <summary>
        /// 隙間クリック用 フォーカス
        /// </summary>
        public virtual void tx_dummy_LostFocus()
        {
            // Losing tx_dummy focus clears the red highlight on LL_Open.
            targetForm.LL_Open.ForeColor = System.Drawing.Color.Blue;
        }
        #endregion

        #region ConfirmSave()
        /// <summary>
        /// 上書き保存確認
        /// </summary>
        protected void ConfirmSave()
        {
            // Before any record exists there is nothing to save, so no prompt is shown.
            if( null == targetForm.Jcon.CurRecord )
            {
                return;
            }
            // A disabled mi_readOnly menu item turns off the whole save-confirmation step.
            if( !targetForm.mi_readOnly.Enabled )
            {
                return;
            }

            // With no file path, only the save-as prompt applies.
            if( targetForm.Jcon.PreDataSet.FilePath.Equals( string.Empty ) )
            {
                // ConfirmFileAsSave may set FilePath through mi_saveAsFile_Click.
                this.ConfirmFileAsSave();
            }
            // This is a separate if, not else. After a save-as sets FilePath, ConfirmFileSave also
            // runs against the new path in the same call.
            if( !targetForm.Jcon.PreDataSet.FilePath.Equals( string.Empty ) )
            {
                this.ConfirmFileSave();
            }
        }
        #endregion

        #region targetForm.ConfirmFileAsSave()
        /// <summary>
        /// 上書き保存確認
        /// </summary>
        protected void ConfirmFileAsSave()
        {
            // HasParameterModified needs a ref string; the text it returns is not used here.
            string errorString = string.Empty;
            // Either edited data or changed settings justify the prompt.
            if( targetForm.HasDataChanges ||
                ErrorCheck.HasParameterModified( targetForm.Jcon, false, ref errorString ) )
            {
                // An empty table has nothing worth saving, so no prompt is shown even when
                // something changed.
                if( targetForm.Jcon.CurRecord.CurrentRowTable.RowCount == 0 )
                {
                    return;
                }
                // The form's caption opens the question so the user sees which document is meant.
                string message = targetForm.Text + "\r\n\r\n名前を付けて保存しますか?";
                if( DialogResult.Yes == MessageBox.Show(
                    message,
                    targetForm.FormTitle,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1 ) )
                {
                    // Yes goes straight to the save-as handler, which has its own dialog and can
                    // still be cancelled.
                    this.mi_saveAsFile_Click();
                }
            }
        }
        #endregion

        #region targetForm.ConfirmFileSave()
        /// <summary>
        /// 上書き保存確認
        /// </summary>
        protected void ConfirmFileSave()
        {
            // As in ConfirmFileAsSave, the error text filled by HasParameterModified is not read.
            string errorString = string.Empty;
            // Changes lead to a save, with a question only when IsSaveMessaging is set. Without
            // changes, the save happens only if the current record id differs from the one at
            // open.
            if( targetForm.HasDataChanges ||
                ErrorCheck.HasParameterModified( targetForm.Jcon, false, ref errorString ) )
            {
                // With IsSaveMessaging off, changed data is written without asking.
                if( this.targetForm.IsSaveMessaging )
                {
                    string message = targetForm.Text + "\r\n\r\n変更を上書き保存しますか?";
                    // Only an explicit No skips the save; Yes falls through to mi_saveFile_Click.
                    if( DialogResult.No == MessageBox.Show(
                    message,
                    targetForm.FormTitle,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1 ) )
                    {
                        return;
                    }
                }
            }
            else
            {
                // Example: the file opened on id 5 and the user is now on id 9. The ids differ, so
                // the file is saved to store the new position.
                if( targetForm.Jcon.PreDataSet.PresentCurrentId.Equals(
                    targetForm.Jcon.PreDataSet.OriginalCurrentId ) )
                {
                    // Same id and no changes: nothing is written.
                    return;
                }
            }

            // Writing is shared with the menu's Save command, including its RecordUpdate and its
            // missing-file check.
            this.mi_saveFile_Click();
        }
        #endregion

        #region targetForm.SaveCurrentIdCheanged()
        /// <summary>
        /// 上書き保存確認
        /// </summary>
        protected void SaveCurrentIdCheanged()
        {
            // DsBackup is assigned in openFile only when IsSaveMessaging is set. Without it this
            // method does nothing.
            if( targetForm.DsBackup == null )
            {
                return;
            }
            // An untitled document has no file to update.
            if( targetForm.Jcon.PreDataSet.FilePath.Equals( string.Empty ) )
            {
                return;
            }

            // The Int64 record id is narrowed to int before the comparison with OriginalCurrentId.
            targetForm.Jcon.PreDataSet.PresentCurrentId = ( int )targetForm.Jcon.CurRecord.Id;
            // An unchanged position means nothing needs writing.
            if( targetForm.Jcon.PreDataSet.PresentCurrentId.Equals(
                targetForm.Jcon.PreDataSet.OriginalCurrentId ) )
            {
                return;
            }

            // The parameters are updated before the data set is swapped and written.
            Controller.ParameterUpdate( targetForm.Jcon, false, true );
            // CurrentDataSet is replaced by DsBackup, so the file receives that data set rather
            // than whatever the user has edited since.
            targetForm.Jcon.PreDataSet.CurrentDataSet = targetForm.DsBackup;

            // USE_ENCODE chooses between JDataSet.WriteXml with ENCODE_PASSWORD and the plain
            // DataSet.WriteXml. The same choice appears in both save handlers.
            if( targetForm.Jcon.IniParameter.USE_ENCODE )
            {
                JDataSet.WriteXml(
                    targetForm.Jcon.PreDataSet.CurrentDataSet,
                    targetForm.Jcon.PreDataSet.FilePath,
                    targetForm.Jcon.IniParameter.ENCODE_PASSWORD );
            }
            else
            {
                // The plain branch uses the standard DataSet.WriteXml to the file path.
                targetForm.Jcon.PreDataSet.CurrentDataSet.WriteXml(
                        targetForm.Jcon.PreDataSet.FilePath );
            }
        }
        #endregion

        #region targetForm.mi_openFile_Click(bool isGetFilePath)
        /// <summary>
        /// 開くメニュー
        /// </summary>
        /// <param name="isGetFilePath"></param>
        public virtual void mi_openFile_Click( bool isGetFilePath )
        {
            // Edits are saved first, and a failure cancels the open so no work is dropped.
            if( !RecordUpdate() )
            {
                return;
            }
            // This offers to save the document being replaced before it is discarded.
            ConfirmSave();
            // openFile(true) asks for a path; mi_file_Click calls openFile(false) after setting
            // FilePath itself.
            openFile( isGetFilePath );
        }

        /// <summary>
        /// 開くメニュー
        /// </summary>
        /// <param name="isGetFilePath"></param>
        public void openFile( bool isGetFilePath )
        {
            // This is filled by the dialog call through a ref argument.
            string openedFilePath = string.Empty;

            string ext;

            // When false, the caller must already have put the path into PreDataSet.FilePath,
            // because ReLoad below reads from there.
            if( isGetFilePath )
            {
                // 開くダイアログを表示
                if( !this.targetForm.eventHandler.HasFilePath(
                    this.targetForm.mi_openFile.Text,
                    this.targetForm.AConfig.OpenPathHistory,
                    this.targetForm.BothPathFilter,
                    ref openedFilePath ) )
                {
                    // HasFilePath in this class returns false, so the open stops here unless a
                    // derived handler supplies the dialog.
                    return;
                }

                // 拡張子チェック デスクトップ対応
                ext = System.IO.Path.GetExtension( openedFilePath );
                // string.Compare with ignoreCase true makes the extension check case-insensitive.
                // Example: with extension "abc", both ".ABC" and ".abc" match.
                if( string.Compare( ext, "." + this.targetForm.Jcon.IniParameter.APPLICATION_EXTENSION, true ) == 0 )
                {
                    // Only the path is set here; loading happens in the shared code below.
                    this.targetForm.Jcon.PreDataSet.FilePath = openedFilePath;
                }
                else if( string.Compare( ext, ".csv", true ) == 0 )
                {
                    // CSV files go to importCSV and leave the load path entirely.
                    this.importCSV( openedFilePath );
                    return;
                }
                else
                {
                    // Any other extension throws, and the message quotes the extension.
                    throw new Exception( "[ " + ext + " ] は未対応のファイル形式です。" );
                }
            }



            // The wait cursor stays until one of the two branches below resets it.
            Cursor.Current = Cursors.WaitCursor;
            string errorString = string.Empty;
            // ReLoad returns an empty string on success and message text on failure; the comment
            // beside the test marks it as the file-existence check.
            errorString = Controller.ReLoad( targetForm.Jcon );

            if( !errorString.Equals( string.Empty ) )    // ファイル存在チェック
            {
                // The cursor is reset before the modal message so the user isn't shown a wait
                // cursor while reading it.
                Cursor.Current = Cursors.Default;

                MessageBox.Show(
                    errorString,
                    targetForm.FormTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1 );

                // The failed path is cleared before a fresh empty document is created, so it isn't
                // kept as the current file.
                targetForm.Jcon.PreDataSet.FilePath = string.Empty;
                // mi_newFile_Click(false) skips the save confirmation, since the user was already
                // asked before this open.
                this.mi_newFile_Click( false );
            }
            else                // ファイル存在チェック
            {
                // DsBackup is captured only when IsSaveMessaging is set. SaveCurrentIdCheanged
                // writes it out later.
                if( targetForm.IsSaveMessaging )
                {
                    targetForm.DsBackup = targetForm.Jcon.PreDataSet.CurrentDataSet;
                }

                // Data rows with an empty index table mean the index must be rebuilt;
                // mi_getDefault_Click(false) resets settings and calls GetIndexTable without
                // asking.
                if( targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ].Rows.Count == 0 &&
                    targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.DATATABLE_NAME ].Rows.Count > 0 )
                {
                    // With CurRecord.Id 0, the first data row's id becomes the starting record.
                    if( targetForm.Jcon.CurRecord.Id == 0 )
                    {
                        string dataTableName = targetForm.Jcon.IniParameter.DATATABLE_NAME;
                        // The id column is named after the table. Example: table "T" gives column
                        // "T_id".
                        targetForm.Jcon.PreDataSet.PresentCurrentId =
                            Convert.ToInt32( targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ dataTableName ].Rows[ 0 ][ dataTableName + "_id" ] );
                    }
                    // The argument false suppresses the confirmation dialog and the wait cursor
                    // inside that handler.
                    this.mi_getDefault_Click( false );
                }

                // PresentCurrentId is the record position loaded with the file.
                Int64 currentId = Convert.ToInt64( targetForm.Jcon.PreDataSet.PresentCurrentId );
                // 0, or any value outside the Int32 range, is treated as no stored position, and
                // the first key of the index is used instead. Example: a stored 0 opens on the
                // index's first record.
                if( currentId == 0 ||
                    currentId > Int32.MaxValue ||
                    currentId < Int32.MinValue )
                {
                    // A fresh CurrentRow over the index table supplies the first key.
                    CurrentRow curRow = new CurrentRow(
                        targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ] );

                    currentId = Convert.ToInt64( curRow.BofKeyColumnValue );
                }

                // The loaded file's record is built with the checked id.
                targetForm.Jcon.CurRecord = new CurrentRecord(
                    targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.DATATABLE_NAME ],
                    targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ],
                    currentId,
                    targetForm.Jcon.PreDataSet.FileSize,
                    targetForm.Jcon,
                    targetForm.IsSaveMessaging,
                    false,
                    targetForm.Jcon.PreDataSet.IsPresentReadOnly );


                // The path is added to the open history after a successful load.
                this.targetForm.AConfig.OpenPathHistory = targetForm.Jcon.PreDataSet.FilePath;
                Cursor.Current = Cursors.Default;
                // Resetting the count to 0 makes PagingForm_Resize and panel2_Resize return early,
                // so the layout that ResizeForm applies is not overwritten by the resize events it
                // raises.
                Presen.subjectResizeCount = 0;
                this.targetForm.presen.ResizeForm();
                // A file load uses the all-true refresh, the same as new-file creation.
                this.targetForm.presen.RefreshInitial( true, true, true );
                // The document has just been loaded, so it starts unchanged.
                targetForm.HasDataChanges = false;
            }
        }
        #endregion

        #region mi_newFile_Click()
        /// <summary>
        /// 新規作成 advanced
        /// </summary>
        public virtual void mi_newFile_Click()
        {
            // The parameterless form used by the menu always asks about saving first.
            mi_newFile_Click( true );
        }

        /// <summary>
        /// 新規作成 basic
        /// </summary>
        /// <param name="NeedConfirmSaveCheck"></param>
        public virtual void mi_newFile_Click( bool NeedConfirmSaveCheck )
        {
            // On first use CurRecord can be null, and RecordUpdate would then have no record to
            // update.
            if( null != targetForm.Jcon.CurRecord )
            {
                if( !RecordUpdate() )
                {
                    return;
                }
            }

            // This is false when called from a failed open, where the user was already asked.
            if( NeedConfirmSaveCheck )
            {
                ConfirmSave();
            }

            // Max_Records is carried over from the old container into the new one, so the record
            // limit survives the reset.
            Int32 limitRecords = ( ( InitialParameterMaster )this.targetForm.Jcon.IniParameter ).Max_Records;
            // A new container replaces all document state: data set, parameters and current
            // record.
            this.targetForm.Jcon = new Container( this.targetForm.IsPda, this.targetForm.PdaType );
            ( ( InitialParameterMaster )this.targetForm.Jcon.IniParameter ).Max_Records = limitRecords;

            // The form's error state is reset before the new data set is built.
            targetForm.ErrorPramInitialize();
            // CreateDataSet.Create builds the empty data set. GetIndexTable must run after it,
            // because the CurrentRecord below reads the index table.
            targetForm.Jcon.PreDataSet.CurrentDataSet = CreateDataSet.Create( targetForm.Jcon, true );

            Controller.GetIndexTable( targetForm.Jcon, false );

            // Id 0 is the new-record position, so the blank document opens ready for input.
            targetForm.Jcon.CurRecord = new CurrentRecord(
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.DATATABLE_NAME ],
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ],
                0,
                targetForm.Jcon.PreDataSet.FileSize,
                targetForm.Jcon,
                targetForm.IsSaveMessaging,
                false,
                targetForm.Jcon.PreDataSet.IsPresentReadOnly );

            // FindRecord is set to the same CurrentRecord object.
            this.targetForm.Jcon.FindRecord = this.targetForm.Jcon.CurRecord;

            // The stored form and subject sizes are cleared to 0 before ResizeForm runs.
            targetForm.Jcon.PreDataSet.PresentFormHeight = 0;
            targetForm.Jcon.PreDataSet.PresentFormWidth = 0;
            targetForm.Jcon.PreDataSet.PresentSubjectHeight = 0;
            targetForm.Jcon.PreDataSet.PresentSubjectWidth = 0;

            // The count is reset to 0 so the resize events raised by ResizeForm are skipped, as in
            // openFile.
            Presen.subjectResizeCount = 0;
            this.targetForm.presen.ResizeForm();
            this.targetForm.presen.RefreshInitial( true, true, true );

            // If the subject box shows a different font than DEF_SUBJECT_FONT_NAME, its actual
            // font name becomes both the original and present name, so stored settings match the
            // display.
            if( !targetForm.tx_PresentSubject.Font.Name.Equals( targetForm.Jcon.IniParameter.DEF_SUBJECT_FONT_NAME ) )
            {
                targetForm.Jcon.PreDataSet.OriginalSubjectFontName = targetForm.tx_PresentSubject.Font.Name;
                targetForm.Jcon.PreDataSet.PresentSubjectFontName = targetForm.tx_PresentSubject.Font.Name;
            }
            // The body font gets the same check against DEF_BODY_FONT_NAME.
            if( !targetForm.tx_PresentBody.Font.Name.Equals( targetForm.Jcon.IniParameter.DEF_BODY_FONT_NAME ) )
            {
                targetForm.Jcon.PreDataSet.OriginalBodyFontName = targetForm.tx_PresentBody.Font.Name;
                targetForm.Jcon.PreDataSet.PresentBodyFontName = targetForm.tx_PresentBody.Font.Name;
            }
            // A fresh document has no unsaved changes.
            targetForm.HasDataChanges = false;
        }
        #endregion

        #region targetForm.mi_saveFile_Click()
        /// <summary>
        /// 上書き保存
        /// </summary>
        public void mi_saveFile_Click()
        {
            // The wait cursor is set before RecordUpdate, so it is already showing during the
            // record save.
            Cursor.Current = Cursors.WaitCursor;
            if( !RecordUpdate() )
            {
                return;
            }
            #region 新規編集→FilePathが未入力「上書き保存」→「名前を付けて保存」に移行
            // With no path yet, Save becomes Save As, which asks for a name.
            if( targetForm.Jcon.PreDataSet.FilePath.Equals( string.Empty ) )
            {
                // mi_saveAsFile_Click runs its own RecordUpdate again before the dialog.
                this.mi_saveAsFile_Click();
                return;
            }
            #endregion
            // Only an existing file is overwritten. A missing file gives a message and nothing is
            // written.
            if( File.Exists( targetForm.Jcon.PreDataSet.FilePath ) )
            {
                // ParameterUpdate runs before writing, so the written data set includes what it
                // changes.
                Controller.ParameterUpdate( targetForm.Jcon, false, true );

                // The try only covers the write, so access failures can be reported apart from
                // other errors.
                try
                {
                    // The same encoded/plain choice as in SaveCurrentIdCheanged.
                    if( targetForm.Jcon.IniParameter.USE_ENCODE )
                    {
                        JDataSet.WriteXml(
                            targetForm.Jcon.PreDataSet.CurrentDataSet,
                            targetForm.Jcon.PreDataSet.FilePath,
                            targetForm.Jcon.IniParameter.ENCODE_PASSWORD );
                    }
                    else
                    {
                        targetForm.Jcon.PreDataSet.CurrentDataSet.WriteXml(
                            targetForm.Jcon.PreDataSet.FilePath );
                    }
                }
                catch( System.UnauthorizedAccessException )
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(
                        "保存権限がありません。ファイル｜プロパティー｜セキュリティー｜でユーザー[everyone]を追加して、フルアクセス件をPCにて付与してください。",
                        targetForm.FormTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand,
                        MessageBoxDefaultButton.Button1 );
                    return;
                }
                catch( Exception e )
                {
                    Cursor.Current = Cursors.Default;
                    throw e;
                }
            }
            else
            {
                // The message names the missing path and says the file was not saved.
                MessageBox.Show(
                    targetForm.Jcon.PreDataSet.FilePath + " がありません。ファイルは保存されませんでした。",
                    targetForm.FormTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1 );
                return;
            }


            // The history and redraw run only after a successful write.
            this.targetForm.AConfig.SavePathHistory = targetForm.Jcon.PreDataSet.FilePath;
            this.targetForm.presen.RefreshInitial( false, false, false );

            // The save succeeded, so the document counts as unchanged.
            targetForm.HasDataChanges = false;
            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region targetForm.mi_saveAsFile_Click()
        /// <summary>
        /// 名前を付けて保存
        /// </summary>
        public void mi_saveAsFile_Click()
        {
            // This is filled through the ref argument of HasSaveFilePath.
            string savedFilePath = string.Empty;
            if( !RecordUpdate() )
            {
                return;
            }
            // The current form and pane sizes are read here and stored into PreDataSet once a path
            // is chosen, so the new file records the present layout.
            Int32 presentFormHeight = this.targetForm.Height;
            Int32 presentFormWidth = this.targetForm.Width;
            Int32 presentSubjectHeight = this.targetForm.tx_PresentSubject.Height;
            Int32 presentSubjectWidth = this.targetForm.tx_PresentSubject.Width;
            Int32 presentBodyHeight = this.targetForm.tx_PresentBody.Height;

            // The proposed file name is the form caption, and the default extension is "." plus
            // APPLICATION_EXTENSION. HasSaveFilePath returns false in this class.
            if( !this.targetForm.eventHandler.HasSaveFilePath(
                    targetForm.mi_saveAsFile.Text,
                    targetForm.Text,
                    targetForm.AConfig.SavePathHistory,
                    targetForm.XMLPathFilter,
                    ref savedFilePath,
                    "." + this.targetForm.Jcon.IniParameter.APPLICATION_EXTENSION ) )
            {
                // A cancelled or failed dialog shows that the file was not saved; no state has
                // changed at this point.
                MessageBox.Show(
                    "ファイルは保存されませんでした。",
                    targetForm.FormTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button1 );
                return;
            }
            // The old path is kept so it can be restored if the write is refused.
            string previousFilePath = targetForm.Jcon.PreDataSet.FilePath;
            // FilePath is switched before the write, because every writer below reads it from
            // PreDataSet.
            targetForm.Jcon.PreDataSet.FilePath = savedFilePath;

            Cursor.Current = Cursors.WaitCursor;

            // These sizes are the ones read before the dialog opened.
            targetForm.Jcon.PreDataSet.PresentFormHeight = presentFormHeight;
            targetForm.Jcon.PreDataSet.PresentFormWidth = presentFormWidth;
            targetForm.Jcon.PreDataSet.PresentSubjectHeight = presentSubjectHeight;
            targetForm.Jcon.PreDataSet.PresentSubjectWidth = presentSubjectWidth;
            targetForm.Jcon.PreDataSet.PresentBodyHeight = presentBodyHeight;

            // Parameters are updated after the sizes are set, so the written data includes the
            // layout.
            Controller.ParameterUpdate( targetForm.Jcon, false, true );

            try
            {
                if( targetForm.Jcon.IniParameter.USE_ENCODE )
                {
                    JDataSet.WriteXml(
                        targetForm.Jcon.PreDataSet.CurrentDataSet,
                        targetForm.Jcon.PreDataSet.FilePath,
                        targetForm.Jcon.IniParameter.ENCODE_PASSWORD );
                }
                else
                {
                    targetForm.Jcon.PreDataSet.CurrentDataSet.WriteXml(
                        targetForm.Jcon.PreDataSet.FilePath );
                }
            }
            catch( System.UnauthorizedAccessException )
            {
                // Access denial restores the previous path, so the document still points at its
                // old file.
                targetForm.Jcon.PreDataSet.FilePath = previousFilePath;
                Cursor.Current = Cursors.Default;
                MessageBox.Show(
                    "保存権限がありません。ファイル｜プロパティー｜セキュリティー｜でユーザー[everyone]を追加して、フルアクセス件をPCにて付与してください。",
                    targetForm.FormTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1 );
                return;
            }
            catch( Exception e )
            {
                // Other failures reset the cursor and rethrow, leaving FilePath on the new path.
                Cursor.Current = Cursors.Default;
                throw e;
            }

            // The saved path goes into the save history before the reload.
            this.targetForm.AConfig.SavePathHistory = targetForm.Jcon.PreDataSet.FilePath;
            // The document is reloaded from the file just written, so what is shown matches the
            // new file.
            string errorString = Controller.ReLoad( this.targetForm.Jcon );
            // A reload error is shown and the method stops; FilePath stays on the new file.
            if( !errorString.Equals( string.Empty ) )
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(
                    errorString,
                    targetForm.FormTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.None,
                    MessageBoxDefaultButton.Button1 );
                return;
            }

            // The same id check as in openFile: 0 or a value outside the Int32 range falls back to
            // the first index key.
            Int64 currentId = Convert.ToInt64( targetForm.Jcon.PreDataSet.PresentCurrentId );
            if( currentId == 0 ||
                currentId > Int32.MaxValue ||
                currentId < Int32.MinValue )
            {
                CurrentRow curRow = new CurrentRow(
                    targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ] );

                currentId = Convert.ToInt64( curRow.BofKeyColumnValue );
            }

            this.targetForm.Jcon.CurRecord = new CurrentRecord(
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.DATATABLE_NAME ],
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ],
                 currentId,
                 targetForm.Jcon.PreDataSet.FileSize,
                 targetForm.Jcon,
                 targetForm.IsSaveMessaging,
                 false,
                 targetForm.Jcon.PreDataSet.IsPresentReadOnly );

            // The new file also becomes the latest opened path.
            this.targetForm.AConfig.OpenPathHistory = targetForm.Jcon.PreDataSet.FilePath;
            // Unlike openFile, subjectResizeCount is not reset here before ResizeForm.
            this.targetForm.presen.ResizeForm();

            // The reloaded document gets the full all-true refresh.
            this.targetForm.presen.RefreshInitial( true, true, true );
            // The document was just written and reloaded, so it counts as unchanged.
            targetForm.HasDataChanges = false;
            Cursor.Current = Cursors.Default;
        }
        #endregion
 
        #region mi_insert_Click(), mi_insertEof_Click(), mi_insertOrigin_Click()
        /// <summary>
        /// 次に挿入
        /// </summary>
        public void mi_insert_Click()
        {
            // The current record is saved before Controller.Insert changes the tables.
            if( !RecordUpdate() )
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            // Controller.Insert works on the container directly; the redraw below shows its
            // result.
            Controller.Insert( targetForm.Jcon );
            Cursor.Current = Cursors.Default;
            // RefreshInitial(false, false, true) is the form used after edits to the record set.
            targetForm.presen.RefreshInitial( false, false, true );
            // Both panes are shown with their tags and normal back colors, so the inserted record
            // starts unhidden.
            targetForm.lb_SubjectTag.Visible = true;
            targetForm.lb_BodyTag.Visible = true;
            targetForm.tx_PresentSubject.BackColor = System.Drawing.Color.FromArgb( targetForm.Jcon.PreDataSet.PresentSubjectBackColor );
            targetForm.tx_PresentBody.BackColor = System.Drawing.Color.FromArgb( targetForm.Jcon.PreDataSet.PresentBodyBackColor );
            // An insert is an unsaved change to the file.
            targetForm.HasDataChanges = true;
        }

        /// <summary>
        /// 終わりに挿入
        /// </summary>
        public void mi_insertEof_Click()
        {
            // The current record is saved before moving to the end.
            if( !RecordUpdate() )
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            // Id 0 places the view on the new-record position at the end, as in mi_newFile_Click.
            // Nothing is added to the tables at this point.
            targetForm.Jcon.CurRecord = new CurrentRecord(
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.DATATABLE_NAME ],
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ],
                0,
                targetForm.Jcon.PreDataSet.FileSize,
                targetForm.Jcon,
                targetForm.IsSaveMessaging,
                false,
                targetForm.Jcon.PreDataSet.IsPresentReadOnly );

            Cursor.Current = Cursors.Default;
            // HasDataChanges is not set here; a later RecordUpdate saves the record once it has
            // content.
            targetForm.presen.RefreshInitial( false, false, true );
        }
        #endregion

        #region

        /// <summary>
        /// 削除
        /// </summary>
        public void mi_delete_Click()
        {
            // The subject text labels the confirmation.
            string message = this.targetForm.tx_PresentSubject.Text;
            // Longer subjects are cut to 10 characters plus "...". Example: "abcdefghijkl" becomes
            // "abcdefghij...".
            if( message.Length > 10 )
            {
                message = message.Substring( 0, 10 ) + "...";
            }
            // If the (possibly truncated) subject is blank after trimming, the label becomes the
            // id text instead.
            if( message.Trim().Length == 0 )
            {
                message = "問題ID:" + this.targetForm.Jcon.CurRecord.Id.ToString();
            }
            // Button2 (No) is the default, so Enter does not delete.
            if( MessageBox.Show(
                    message + "\nを削除しますか？",
                    "レコード削除確認",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button2 ) == DialogResult.Yes )
            {
                Cursor.Current = Cursors.WaitCursor;
                // Controller.Delete works on the container's current record; the redraw shows
                // whichever record results.
                Controller.Delete( targetForm.Jcon );
                Cursor.Current = Cursors.Default;
                targetForm.presen.RefreshInitial( false, false, true );
                // A deletion is an unsaved change to the file.
                targetForm.HasDataChanges = true;
            }
        }

        /// <summary>
        /// 画面更新
        /// </summary>
        public void mi_update_Click()
        {
            // Save first; a failed save skips the refresh.
            if( !RecordUpdate() )
            {
                return;
            }
            // The redraw uses the after-edit form (false, false, true).
            targetForm.presen.RefreshInitial( false, false, true );
        }

        /// <summary>
        /// 先頭に移動
        /// </summary>
        public void mi_moveBof_Click()
        {
            // The current record is saved before the jump.
            if( !RecordUpdate() )
            {
                return;
            }

            // A null first key means the index has no rows, so there is nowhere to go.
            if( targetForm.Jcon.CurRecord.CurrentRowTable.BofKeyColumnValue == null )
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            // A new CurrentRow is read from the index table to get its first key, rather than
            // relying on the current record's row object.
            CurrentRow curRow = new CurrentRow(
                             targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ] );

            // The first index record becomes current.
            this.targetForm.Jcon.CurRecord = new CurrentRecord(
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.DATATABLE_NAME ],
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ],
                Convert.ToInt64( curRow.BofKeyColumnValue ),
                targetForm.Jcon.PreDataSet.FileSize,
                targetForm.Jcon,
                targetForm.IsSaveMessaging,
                false,
                targetForm.Jcon.PreDataSet.IsPresentReadOnly );

            Cursor.Current = Cursors.Default;
            targetForm.presen.RefreshInitial( false, false, false );
        }

        /// <summary>
        /// 前へ移動
        /// </summary>
        public void mi_movePrevious_Click()
        {
            // LL_Previous_Click does not check Enabled itself, so the menu path checks it here, as
            // KeysLeft does.
            if( targetForm.LL_Previous.Enabled )
            {
                LL_Previous_Click();
            }
        }

        /// <summary>
        /// 次へ移動
        /// </summary>
        public void mi_moveNext_Click()
        {
            // LL_Next_Click checks LL_Next.Enabled after saving, so no guard is needed. Going
            // through targetForm.eventHandler lets an override run.
            this.targetForm.eventHandler.LL_Next_Click();
        }

        /// <summary>
        /// 最後に移動
        /// </summary>
        public void mi_moveEof_Click()
        {
            // The current record is saved before jumping to the end.
            if( !RecordUpdate() )
            {
                return;
            }

            // The first key is tested here too: null means the index is empty, so there is no last
            // key either.
            if( targetForm.Jcon.CurRecord.CurrentRowTable.BofKeyColumnValue == null )
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            // IsPresentMark is synced with the menu check before the index is read. The index is
            // not rebuilt here.
            targetForm.Jcon.PreDataSet.IsPresentMark = targetForm.mi_markedRecords.Checked;

            // A fresh CurrentRow supplies the last key of the index.
            CurrentRow curRow = new CurrentRow(
                             targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ] );

            // EofKeyColumnValue locates the last record.
            this.targetForm.Jcon.CurRecord = new CurrentRecord(
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.DATATABLE_NAME ],
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ],
                Convert.ToInt64( curRow.EofKeyColumnValue ),
                targetForm.Jcon.PreDataSet.FileSize,
                targetForm.Jcon,
                targetForm.IsSaveMessaging,
                false,
                targetForm.Jcon.PreDataSet.IsPresentReadOnly );

            Cursor.Current = Cursors.Default;
            targetForm.presen.RefreshInitial( false, false, false );
        }
        #endregion

        #region mi_exit_Click(), mi_search_Click(), mi_allRecords_Click(), mi_markedRecords_Click(), mi_sequential_Click(), mi_random_Click()

        #region mi_exit_Click()
        /// <summary>
        /// 終了
        /// </summary>
        public virtual void mi_exit_Click()
        {
            // Exit offers to save but does not call RecordUpdate first.
            this.ConfirmSave();
            // Application settings, such as the path histories, are written before the form
            // closes.
            this.targetForm.AConfig.Write();

            targetForm.Close();
        }
        #endregion

        #region mi_search_Click()
        /// <summary>
        /// 検索Form Adv Only
        /// </summary>
        public void mi_search_Click()
        {
            // With no rows there is nothing to search, so the form is not opened.
            if( targetForm.Jcon.CurRecord.CurrentRowTable.RowCount == 0 )
            {
                return;
            }

            // The search form receives the paging form by reference and two false flags.
            SearchForm searchForm = new SearchForm( ref targetForm, false, false );
            // The search form is published on both the handler and presen for as long as it is
            // open, so their methods can reach it.
            targetForm.eventHandler.SearchForm = searchForm;
            targetForm.presen.SearchForm = searchForm;
            // ShowDialog is modal: the lines below run only after the search form closes.
            searchForm.ShowDialog();
            // Both references are cleared after closing, so later calls see no open search form.
            targetForm.eventHandler.SearchForm = null;
            targetForm.presen.SearchForm = null;
            // The form is disposed here because ShowDialog does not dispose it on close.
            searchForm.Dispose();
            //検索画面を開いている間はこの画面が使用不可なので、閉じてから移動先を表示し直す
            targetForm.presen.RefreshInitial( false, false, false );
        }
        #endregion

        #region mi_allRecords_Click()
        /// <summary>
        /// 全レコードへ
        /// </summary>
        public void mi_allRecords_Click()
        {
            // The wait cursor is set before RecordUpdate, as in the other mode handlers.
            Cursor.Current = Cursors.WaitCursor;
            if( !RecordUpdate() )
            {
                return;
            }
            // Leaving marked-only mode must happen before GetIndexTable, which builds the index
            // from the current mode flags.
            targetForm.Jcon.PreDataSet.IsPresentMark = false;
            // The index is rebuilt, so the first key below belongs to the new ordering.
            Controller.GetIndexTable( targetForm.Jcon, false );

            // The first key is read from the rebuilt index table.
            CurrentRow curRow = new CurrentRow(
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ] );

            this.targetForm.Jcon.CurRecord = new CurrentRecord(
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.DATATABLE_NAME ],
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ],
                Convert.ToInt64( curRow.BofKeyColumnValue ),
                targetForm.Jcon.PreDataSet.FileSize,
                targetForm.Jcon,
                targetForm.IsSaveMessaging,
                false,
                targetForm.Jcon.PreDataSet.IsPresentReadOnly );

            Cursor.Current = Cursors.Default;
            // The after-change refresh (false, false, true) follows the mode switch.
            targetForm.presen.RefreshInitial( false, false, true );
        }
        #endregion

        #region mi_markedRecords_Click()
        /// <summary>
        /// マークレコードへ
        /// </summary>
        public void mi_markedRecords_Click()
        {
            Cursor.Current = Cursors.WaitCursor;
            if( !RecordUpdate() )
            {
                return;
            }
            // Marked-only mode is turned on before the index is rebuilt over the marked records.
            targetForm.Jcon.PreDataSet.IsPresentMark = true;
            Controller.GetIndexTable( targetForm.Jcon, false );

            CurrentRow curRow = new CurrentRow(
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ] );

            this.targetForm.Jcon.CurRecord = new CurrentRecord(
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.DATATABLE_NAME ],
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ],
                Convert.ToInt64( curRow.BofKeyColumnValue ),
                targetForm.Jcon.PreDataSet.FileSize,
                targetForm.Jcon,
                targetForm.IsSaveMessaging,
                false,
                targetForm.Jcon.PreDataSet.IsPresentReadOnly );

            Cursor.Current = Cursors.Default;
            targetForm.presen.RefreshInitial( false, false, true );
        }
        #endregion

        #region mi_sequential_Click()
        /// <summary>
        /// Switches to sequential order: sets the flag, rebuilds the index and moves to its first
        /// record, the same sequence as the mark handlers.
        /// </summary>
        public void mi_sequential_Click()
        {
            Cursor.Current = Cursors.WaitCursor;
            if( !RecordUpdate() )
            {
                return;
            }
            // The flag must be set before GetIndexTable, which reads it.
            targetForm.Jcon.PreDataSet.IsPresentSequential = true;
            Controller.GetIndexTable( targetForm.Jcon, false );

            CurrentRow curRow = new CurrentRow(
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ] );

            this.targetForm.Jcon.CurRecord = new CurrentRecord(
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.DATATABLE_NAME ],
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ],
                Convert.ToInt64( curRow.BofKeyColumnValue ),
                targetForm.Jcon.PreDataSet.FileSize,
                targetForm.Jcon,
                targetForm.IsSaveMessaging,
                false,
                targetForm.Jcon.PreDataSet.IsPresentReadOnly );

            Cursor.Current = Cursors.Default;
            targetForm.presen.RefreshInitial( false, false, true );
        }
        #endregion

        #region mi_random_Click()
        /// <summary>
        /// Switches to random order the same way; LL_Open_Click also calls this to re-apply random
        /// order when wrapping to the start.
        /// </summary>
        public void mi_random_Click()
        {
            Cursor.Current = Cursors.WaitCursor;
            if( !RecordUpdate() )
            {
                return;
            }
            // Setting the flag to false before the rebuild gives the non-sequential index.
            targetForm.Jcon.PreDataSet.IsPresentSequential = false;
            Controller.GetIndexTable( targetForm.Jcon, false );

            CurrentRow curRow = new CurrentRow(
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ] );

            this.targetForm.Jcon.CurRecord = new CurrentRecord(
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.DATATABLE_NAME ],
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ],
                Convert.ToInt64( curRow.BofKeyColumnValue ),
                targetForm.Jcon.PreDataSet.FileSize,
                targetForm.Jcon,
                targetForm.IsSaveMessaging,
                false,
                targetForm.Jcon.PreDataSet.IsPresentReadOnly );

            Cursor.Current = Cursors.Default;
            targetForm.presen.RefreshInitial( false, false, true );
        }
        #endregion

        #endregion

        #region mi_fontSize1_Click(), ..., mi_fontSize10_Click()
        /// <summary>
        /// フォントサイズ1
        /// </summary>
        public void mi_fontSize1_Click()
        {
            // Size items 1 to 10 map to 8 to 17 points, one point per step, and set the subject
            // and body alike. FontBinder then applies them and checks the matching menu item.
            targetForm.Jcon.PreDataSet.PresentSubjectFontSize = 8;
            targetForm.Jcon.PreDataSet.PresentBodyFontSize = 8;
            this.FontBinder();
        }

        /// <summary>
        /// フォントサイズ2
        /// </summary>
        public void mi_fontSize2_Click()
        {
            // Size 2 is 9 points.
            targetForm.Jcon.PreDataSet.PresentSubjectFontSize = 9;
            targetForm.Jcon.PreDataSet.PresentBodyFontSize = 9;
            this.FontBinder();
        }

        /// <summary>
        /// フォントサイズ3
        /// </summary>
        public void mi_fontSize3_Click()
        {
            // Size 3 is 10 points.
            targetForm.Jcon.PreDataSet.PresentSubjectFontSize = 10;
            targetForm.Jcon.PreDataSet.PresentBodyFontSize = 10;
            this.FontBinder();
        }

        /// <summary>
        /// フォントサイズ4
        /// </summary>
        public void mi_fontSize4_Click()
        {
            // Size 4 is 11 points.
            targetForm.Jcon.PreDataSet.PresentSubjectFontSize = 11;
            targetForm.Jcon.PreDataSet.PresentBodyFontSize = 11;
            this.FontBinder();
        }

        /// <summary>
        /// フォントサイズ5
        /// </summary>
        public void mi_fontSize5_Click()
        {
            // Size 5 is 12 points.
            targetForm.Jcon.PreDataSet.PresentSubjectFontSize = 12;
            targetForm.Jcon.PreDataSet.PresentBodyFontSize = 12;
            this.FontBinder();
        }

        /// <summary>
        /// フォントサイズ6
        /// </summary>
        public void mi_fontSize6_Click()
        {
            // Size 6 is 13 points.
            targetForm.Jcon.PreDataSet.PresentSubjectFontSize = 13;
            targetForm.Jcon.PreDataSet.PresentBodyFontSize = 13;
            this.FontBinder();
        }

        /// <summary>
        /// フォントサイズ7
        /// </summary>
        public void mi_fontSize7_Click()
        {
            // Size 7 is 14 points.
            targetForm.Jcon.PreDataSet.PresentSubjectFontSize = 14;
            targetForm.Jcon.PreDataSet.PresentBodyFontSize = 14;
            this.FontBinder();
        }

        /// <summary>
        /// フォントサイズ8
        /// </summary>
        public void mi_fontSize8_Click()
        {
            // Size 8 is 15 points.
            targetForm.Jcon.PreDataSet.PresentSubjectFontSize = 15;
            targetForm.Jcon.PreDataSet.PresentBodyFontSize = 15;
            this.FontBinder();
        }
        /// <summary>
        /// フォントサイズ9
        /// </summary>
        public void mi_fontSize9_Click()
        {
            // Size 9 is 16 points.
            targetForm.Jcon.PreDataSet.PresentSubjectFontSize = 16;
            targetForm.Jcon.PreDataSet.PresentBodyFontSize = 16;
            this.FontBinder();
        }

        /// <summary>
        /// フォントサイズ10
        /// </summary>
        public void mi_fontSize10_Click()
        {
            // Size 10 is 17 points, the largest menu size.
            targetForm.Jcon.PreDataSet.PresentSubjectFontSize = 17;
            targetForm.Jcon.PreDataSet.PresentBodyFontSize = 17;
            this.FontBinder();
        }
        #endregion

        #region mi_font_Click( bool isSubject, bool isBody )
        /// <summary>
        /// Opens the font dialog for the subject, the body or both, as the two flags select.
        /// </summary>
        public void mi_font_Click( bool isSubject, bool isBody )
        {
            // GetFont does the work, including the warning when the stored font isn't the one
            // shown.
            this.GetFont( isSubject, isBody );
        }
        #endregion

        #region mi_setTextBox1_Click()
        /// <summary>
        /// 1ペイン モード設定
        /// </summary>
        public void mi_setTextBox1_Click()
        {
            // The current record is saved before the layout changes.
            if( !RecordUpdate() )
            {
                return;
            }
            // Single-text-box mode always hides the lower part: PresentHidden is set to "down".
            targetForm.Jcon.PreDataSet.IsPresentSingleTextBox = true;
            targetForm.Jcon.PreDataSet.PresentHidden = "down";
            // IniParameter.IsHidden mirrors the document's hidden mode.
            targetForm.Jcon.IniParameter.IsHidden = targetForm.Jcon.PreDataSet.PresentHidden;
            // The form layout is rebuilt for the new mode before the refresh.
            targetForm.presen.ResizeForm();
            // RefreshInitial(true, false, true) is the form used for every layout-mode change.
            this.targetForm.presen.RefreshInitial( true, false, true );
        }
        #endregion

        #region mi_hiddenTop_Click()
        /// <summary>
        /// 上は出題隠す
        /// </summary>
        public void mi_hiddenTop_Click()
        {
            if( !RecordUpdate() )
            {
                return;
            }
            // Two-pane mode with the subject hidden; LL_Open_Click tests for the literal "up".
            targetForm.Jcon.PreDataSet.IsPresentSingleTextBox = false;
            targetForm.Jcon.PreDataSet.PresentHidden = "up";
            targetForm.Jcon.IniParameter.IsHidden = targetForm.Jcon.PreDataSet.PresentHidden;
            targetForm.presen.ResizeForm();
            this.targetForm.presen.RefreshInitial( true, false, true );
        }
        #endregion

        #region mi_hiddenBottom_Click()
        /// <summary>
        /// 下は解答隠す
        /// </summary>
        public void mi_hiddenBottom_Click()
        {
            if( !RecordUpdate() )
            {
                return;
            }
            // Two-pane mode with the body hidden, the literal "down".
            targetForm.Jcon.PreDataSet.IsPresentSingleTextBox = false;
            targetForm.Jcon.PreDataSet.PresentHidden = "down";
            targetForm.Jcon.IniParameter.IsHidden = targetForm.Jcon.PreDataSet.PresentHidden;
            targetForm.presen.ResizeForm();
            this.targetForm.presen.RefreshInitial( true, false, true );
        }
        #endregion

        #region mi_hiddenNothing_Click()
        /// <summary>
        /// 隠すペインなし
        /// </summary>
        public void mi_hiddenNothing_Click()
        {
            if( !RecordUpdate() )
            {
                return;
            }
            // "nothing" matches neither test in LL_Open_Click, so no pane is hidden or toggled.
            targetForm.Jcon.PreDataSet.IsPresentSingleTextBox = false;
            targetForm.Jcon.PreDataSet.PresentHidden = "nothing";
            targetForm.Jcon.IniParameter.IsHidden = targetForm.Jcon.PreDataSet.PresentHidden;
            targetForm.presen.ResizeForm();
            this.targetForm.presen.RefreshInitial( true, false, true );
        }
        #endregion

        #region mi_readOnly_Click()
        /// <summary>
        /// 編集可能
        /// </summary>
        public void mi_readOnly_Click()
        {
            // The current record is saved under the old read-only setting before the setting
            // changes.
            if( !RecordUpdate() )
            {
                return;
            }
            // IsPresentReadOnly ends up as the opposite of mi_readOnly.Checked: checked gives
            // false (editable), unchecked gives true.
            targetForm.Jcon.PreDataSet.IsPresentReadOnly = true;
            if( targetForm.mi_readOnly.Checked )
            {
                targetForm.Jcon.PreDataSet.IsPresentReadOnly = false;
            }

            // Read-only is a constructor argument of CurrentRecord, so the record at the current
            // key is rebuilt for the new setting to take effect.
            targetForm.Jcon.CurRecord = new CurrentRecord(
                    targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.DATATABLE_NAME ],
                    targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ],
                    Convert.ToInt64( targetForm.Jcon.CurRecord.CurrentRowTable.CurrentkeyColumnValue ),
                    targetForm.Jcon.PreDataSet.FileSize,
                    targetForm.Jcon,
                    targetForm.IsSaveMessaging,
                    false,
                    targetForm.Jcon.PreDataSet.IsPresentReadOnly );

            // The refresh shows the new editable state.
            this.targetForm.presen.RefreshInitial( true, false, true );
        }
        #endregion

        #region mi_orikaesi_Click()
        /// <summary>
        /// 折り返し表示
        /// </summary>
        public void mi_orikaesi_Click()
        {
            if( !RecordUpdate() )
            {
                return;
            }
            // As with read-only, the flag becomes the opposite of the menu's Checked state.
            targetForm.Jcon.PreDataSet.IsPresentOrikaesi = true;
            if( targetForm.mi_orikaesi.Checked )
            {
                targetForm.Jcon.PreDataSet.IsPresentOrikaesi = false;
            }

            // The refresh applies the new setting; the record itself is not rebuilt.
            this.targetForm.presen.RefreshInitial( true, false, true );
        }
        #endregion

        #region targetForm.mi_getDefault_Click advanced
        /// <summary>
        /// システム初期化
        /// </summary>
        public virtual void mi_getDefault_Click()
        {
            // The menu form always asks for confirmation first.
            mi_getDefault_Click( true );
        }

        /// <summary>
        /// システム初期化
        /// </summary>
        public virtual void mi_getDefault_Click( bool isMassage )
        {
            // The confirmation is shown only when requested; openFile passes false to reset an
            // index-less file silently.
            if( isMassage )
            {
                string message = "このファイルの出題条件・設定を\r\n初期化しますか？\r\n\r\n";
                message += "「はい」を選択すると、\r\n";
                // The form size is mentioned only when not on a PDA.
                if( !targetForm.IsPda )
                {
                    message += "フォームサイズ、\r\n";
                }
                message += "フォント設定も\r\n初期化されます。";
                // Button2 (No) is the default; No cancels before anything is saved or reset.
                if( DialogResult.No == MessageBox.Show(
                    message,
                    targetForm.FormTitle,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button2 ) )
                {
                    return;
                }
            }

            if( isMassage )
            {
                // The wait cursor is used only on the interactive path.
                Cursor.Current = Cursors.WaitCursor;
            }

            // The record is saved before the settings it displays under are replaced.
            if( !RecordUpdate() )
            {
                return;
            }

            // A subject height of 0 clears the stored pane height.
            targetForm.Jcon.PreDataSet.PresentSubjectHeight = 0;

            // The subject font name, size, styles and colors come back from the IniParameter
            // defaults.
            targetForm.Jcon.PreDataSet.PresentSubjectFontName = targetForm.Jcon.IniParameter.DEF_SUBJECT_FONT_NAME;
            targetForm.Jcon.PreDataSet.PresentSubjectFontSize = targetForm.Jcon.IniParameter.DEF_SUBJECT_FONT_SIZE;
            targetForm.Jcon.PreDataSet.IsPresentSubjectFontBold = targetForm.Jcon.IniParameter.DEF_SUBJECT_IS_BOLD;
            targetForm.Jcon.PreDataSet.IsPresentSubjectFontItalic = targetForm.Jcon.IniParameter.DEF_SUBJECT_IS_ITALIC;
            targetForm.Jcon.PreDataSet.IsPresentSubjectFontStrikeout = targetForm.Jcon.IniParameter.DEF_SUBJECT_IS_STRIKEOUT;
            targetForm.Jcon.PreDataSet.IsPresentSubjectFontUnderline = targetForm.Jcon.IniParameter.DEF_SUBJECT_IS_UNDERLINE;
            targetForm.Jcon.PreDataSet.PresentSubjectFontColor = targetForm.Jcon.IniParameter.DEF_SUBJECT_FONT_COLOR;
            targetForm.Jcon.PreDataSet.PresentSubjectBackColor = targetForm.Jcon.IniParameter.DEF_SUBJECT_BACK_COLOR;

            // The body settings are reset the same way.
            targetForm.Jcon.PreDataSet.PresentBodyFontName = targetForm.Jcon.IniParameter.DEF_BODY_FONT_NAME;
            targetForm.Jcon.PreDataSet.PresentBodyFontSize = targetForm.Jcon.IniParameter.DEF_BODY_FONT_SIZE;
            targetForm.Jcon.PreDataSet.IsPresentBodyFontBold = targetForm.Jcon.IniParameter.DEF_BODY_IS_BOLD;
            targetForm.Jcon.PreDataSet.IsPresentBodyFontItalic = targetForm.Jcon.IniParameter.DEF_BODY_IS_ITALIC;
            targetForm.Jcon.PreDataSet.IsPresentBodyFontStrikeout = targetForm.Jcon.IniParameter.DEF_BODY_IS_STRIKEOUT;
            targetForm.Jcon.PreDataSet.IsPresentBodyFontUnderline = targetForm.Jcon.IniParameter.DEF_BODY_IS_UNDERLINE;
            targetForm.Jcon.PreDataSet.PresentBodyFontColor = targetForm.Jcon.IniParameter.DEF_BODY_FONT_COLOR;
            targetForm.Jcon.PreDataSet.PresentBodyBackColor = targetForm.Jcon.IniParameter.DEF_BODY_BACK_COLOR;

            // Layout, hidden mode, wrapping, header and keyword selection, mark mode, order and
            // read-only all return to defaults.
            targetForm.Jcon.PreDataSet.IsPresentSingleTextBox = targetForm.Jcon.IniParameter.DEF_IS_SINGLE_TEXTBOX;
            targetForm.Jcon.PreDataSet.PresentHidden = targetForm.Jcon.IniParameter.HIDDEN;
            targetForm.Jcon.IniParameter.IsHidden = targetForm.Jcon.PreDataSet.PresentHidden;
            targetForm.Jcon.PreDataSet.IsPresentOrikaesi = targetForm.Jcon.IniParameter.DEF_IS_ORIKAESI;
            targetForm.Jcon.PreDataSet.IsPresentHeaderIndexSelect = false;
            targetForm.Jcon.PreDataSet.PresentSelectedHeaderString = string.Empty;
            targetForm.Jcon.PreDataSet.IsPresentKeywordSelect = false;
            targetForm.Jcon.PreDataSet.PresentSelectedKeywordString = string.Empty;
            targetForm.Jcon.PreDataSet.IsPresentMark = targetForm.Jcon.IniParameter.IS_MARK;
            targetForm.Jcon.PreDataSet.IsPresentSequential = targetForm.Jcon.IniParameter.IS_SEQUENTIAL;
            targetForm.Jcon.PreDataSet.IsPresentReadOnly = targetForm.Jcon.IniParameter.DEF_IS_READONLY;
            // IsFreeProduct forces read-only whatever DEF_IS_READONLY says.
            if( targetForm.IsFreeProduct )
            {
                targetForm.Jcon.PreDataSet.IsPresentReadOnly = true;
            }

            // The index is rebuilt because mark and order modes may have changed.
            Controller.GetIndexTable( targetForm.Jcon, false );
            // The record at the current key is rebuilt, since read-only is a constructor argument.
            targetForm.Jcon.CurRecord = new CurrentRecord(
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.DATATABLE_NAME ],
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ],
                Convert.ToInt64( targetForm.Jcon.CurRecord.CurrentRowTable.CurrentkeyColumnValue ),
                targetForm.Jcon.PreDataSet.FileSize,
                targetForm.Jcon,
                targetForm.IsSaveMessaging,
                false,
                targetForm.Jcon.PreDataSet.IsPresentReadOnly );

            // The cursor is reset only if one is set.
            if( Cursor.Current != null )
            {
                Cursor.Current = Cursors.Default;
            }
            // The layout is rebuilt and then refreshed for the reset settings.
            targetForm.presen.ResizeForm();
            targetForm.presen.RefreshInitial( true, false, true );
        }
        #endregion

        #region targetForm.mi_help_Click
        /// <summary>
        /// help
        /// </summary>
        public virtual void mi_help_Click()
        {
            string helpPath = string.Empty;
            // The help path starts from the folder of the executing assembly's first module.
            helpPath = Path.GetDirectoryName(
                Assembly.GetExecutingAssembly().GetModules()[ 0 ].FullyQualifiedName );
            // Path.Combine with three parts gives "<folder>/help/index.htm".
            helpPath = Path.Combine( helpPath, "help", "index.htm" );
            // A missing file gives a message naming help/index.htm in the install folder, and
            // nothing is started.
            if( !File.Exists( helpPath ) )
            {
                MessageBox.Show(
                    "HELPファイルが見つかりませんでした。\r\n" +
                    "インストールフォルダのhelp/index.htmを確認ください。",
                    targetForm.FormTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1 );
                return;
            }

            // The Process is given the document path itself as FileName, except on Unix below.
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = helpPath;
            if( Environment.OSVersion.Platform == PlatformID.Unix )
            {
                //Monoは文書を関連付けられたプログラムに渡さないので、xdg-openで開く
                p.StartInfo.FileName = "xdg-open";
                // The path is wrapped in double quotes so spaces in it stay one argument to
                // xdg-open.
                p.StartInfo.Arguments = "\"" + helpPath + "\"";
            }
            // Start launches the viewer; the Process object is not kept.
            p.Start();
        }
        #endregion

        #region mi_licenceKey_Click()
        /// <summary>
        /// mi_licenceKey_Click() for Licence
        /// </summary>
        public void mi_licenseKey_Click()
        {
        }
        #endregion

        #region mi_about()
        /// <summary>
        /// mi_about()
        /// </summary>
        public void mi_about_Click()
        {
            // Each line starts with "\r\n", so the message opens with a blank line.
            string message = string.Empty;
            message += "\r\n" + "[製品]" + targetForm.ProductName;
            message += "\r\n" + "[製品Version]" + targetForm.ProductVersion;
            // LatestFormatVersion is the newest data format CreateDataSet knows.
            message += "\r\n" + "[ファイルフォーマット]" + Convert.ToString( CreateDataSet.LatestFormatVersion );
            message += "\r\n" + "[著作権]" + "\r\n" + targetForm.Jcon.IniParameter.COPYLIGHT;

            MessageBox.Show(
                message,
                targetForm.FormTitle,
                MessageBoxButtons.OK,
                MessageBoxIcon.None,
                MessageBoxDefaultButton.Button1 );
        }
        #endregion

        #region targetForm.cb_PresentMark_Click()
        /// <summary>
        /// チェックボックスコントロール
        /// </summary>
        public virtual void cb_PresentMark_Click()
        {
            // This save is what stores a mark change in read-only mode, where RecordUpdate copies
            // only the checkbox.
            if( !RecordUpdate() )
            {
                return;
            }

            // In single-text-box mode both boxes take the marked or normal back color together.
            if( targetForm.Jcon.PreDataSet.IsPresentSingleTextBox )
            {
                // Marked records use DEF_MARKED_COLOR2 on both boxes.
                if( targetForm.Jcon.CurRecord.PresentMark )
                {
                    targetForm.tx_PresentSubject.BackColor = System.Drawing.Color.FromArgb( targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2 );
                    targetForm.tx_PresentBody.BackColor = System.Drawing.Color.FromArgb( targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2 );
                }
                else
                {
                    // Unmarked records go back to the configured back colors.
                    targetForm.tx_PresentSubject.BackColor = System.Drawing.Color.FromArgb( targetForm.Jcon.PreDataSet.PresentSubjectBackColor );
                    targetForm.tx_PresentBody.BackColor = System.Drawing.Color.FromArgb( targetForm.Jcon.PreDataSet.PresentBodyBackColor );
                }
            }
            else
            {
                // In two-pane mode only a visible pane (BackColor not equal to ForeColor) is
                // recolored, so a hidden pane stays hidden.
                if( targetForm.Jcon.CurRecord.PresentMark )
                {
                    // The subject is recolored only while visible.
                    if( targetForm.tx_PresentSubject.BackColor != targetForm.tx_PresentSubject.ForeColor )
                    {
                        targetForm.tx_PresentSubject.BackColor = System.Drawing.Color.FromArgb( targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2 );
                    }
                    // The body gets the same visibility test.
                    if( targetForm.tx_PresentBody.BackColor != targetForm.tx_PresentBody.ForeColor )
                    {
                        targetForm.tx_PresentBody.BackColor = System.Drawing.Color.FromArgb( targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2 );
                    }
                }
                else
                {
                    // Unmarking restores normal colors, again only on visible panes.
                    if( targetForm.tx_PresentSubject.BackColor != targetForm.tx_PresentSubject.ForeColor )
                    {
                        targetForm.tx_PresentSubject.BackColor = System.Drawing.Color.FromArgb( targetForm.Jcon.PreDataSet.PresentSubjectBackColor );
                    }
                    if( targetForm.tx_PresentBody.BackColor != targetForm.tx_PresentBody.ForeColor )
                    {
                        targetForm.tx_PresentBody.BackColor = System.Drawing.Color.FromArgb( targetForm.Jcon.PreDataSet.PresentBodyBackColor );
                    }
                }
            }

            // MarkedCount counts marked records and drives the menu states below.
            int markedCount = ErrorCheck.MarkedCount( targetForm.Jcon );
            // Any mark makes marked-only mode available.
            if( markedCount >= 1 )
            {
                targetForm.mi_markedRecords.Enabled = true;
            }
            else
            {
                // With no marks, the menu is disabled only outside marked-only mode, so it is not
                // switched off while that mode is active.
                if( !targetForm.Jcon.PreDataSet.IsPresentMark )
                {
                    targetForm.mi_markedRecords.Enabled = false;
                }
            }

            // In marked-only mode, random order is enabled unless fewer than 2 records are marked
            // and order is sequential. Example: 1 mark in sequential order disables mi_random.
            if( targetForm.Jcon.PreDataSet.IsPresentMark )
            {
                targetForm.mi_random.Enabled = true;
                if( markedCount < 2 && this.targetForm.Jcon.PreDataSet.IsPresentSequential )
                {
                    targetForm.mi_random.Enabled = false;
                }
            }

            // Removing the last mark while in marked-only mode offers a switch to all records.
            if( markedCount == 0 &&
                targetForm.Jcon.PreDataSet.IsPresentMark )
            {
                string message = string.Empty;
                string msgStr1 = "すべてのマークが解除されました！" + "\r\n\r\n";
                string msgStr = "全問出題に設定変更しますか？";
                message = msgStr1 + msgStr;
                // Button1 (Yes) is the default; Yes calls mi_allRecords_Click, which saves again
                // and rebuilds the index.
                if( DialogResult.Yes == MessageBox.Show(
                            message,
                            targetForm.FormTitle,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1 ) )
                {
                    this.mi_allRecords_Click();
                }
            }

            // Focus returns to tx_dummy so the arrow and Enter keys keep working.
            targetForm.tx_dummy.Focus();
        }
        #endregion

        #region
        /// <summary>
        /// キーダウン上
        /// </summary>
        public virtual void KeysUp()
        {
        }

        /// <summary>
        /// キーダウン下
        /// </summary>
        public virtual void KeysDown()
        {
            // Down toggles the mark only while tx_dummy has focus, the idle state after
            // navigation.
            if( targetForm.tx_dummy.Focused )
            {
                // The checkbox takes focus, and LL_Open loses its red highlight.
                targetForm.cb_PresentMark.Focus();
                targetForm.LL_Open.ForeColor = System.Drawing.Color.Blue;
                // The checked state is flipped by hand; cb_PresentMark_Click below then saves it
                // and updates colors and menus.
                if( targetForm.cb_PresentMark.Checked )
                {
                    targetForm.cb_PresentMark.Checked = false;
                }
                else
                {
                    targetForm.cb_PresentMark.Checked = true;
                }
                // The handler is called directly so the keyboard toggle takes the same path as a
                // click.
                this.cb_PresentMark_Click();
            }
        }

        /// <summary>
        /// キーダウン左
        /// </summary>
        public virtual void KeysLeft()
        {
            // Left and Right act only from tx_dummy or LL_Open, so in a text box they keep moving
            // the caret.
            if( targetForm.tx_dummy.Focused || targetForm.LL_Open.Focused )
            {
                // Focus moves to tx_dummy first, so repeated key presses keep working after the
                // move.
                targetForm.tx_dummy.Focus();

                // The Enabled check matters here because LL_Previous_Click has none.
                if( targetForm.LL_Previous.Enabled )
                {
                    LL_Previous_Click();
                }
            }
        }

        /// <summary>
        /// キーダウン右
        /// </summary>
        public virtual void KeysRight()
        {
            if( targetForm.tx_dummy.Focused || targetForm.LL_Open.Focused )
            {
                // Right has no Enabled check because LL_Next_Click tests LL_Next.Enabled itself.
                targetForm.tx_dummy.Focus();
                this.targetForm.eventHandler.LL_Next_Click();
            }
        }

        /// <summary>
        /// キーダウン確定
        /// </summary>
        public virtual void KeysEnter()
        {
            // Enter acts like clicking LL_Open when tx_dummy or LL_Open has focus.
            if( targetForm.tx_dummy.Focused || targetForm.LL_Open.Focused )
            {
                targetForm.tx_dummy.Focus();
                // In read-only mode a hidden subject gets its stored original text back before the
                // toggle; the stored "\n" breaks are copied as they are.
                if( targetForm.tx_PresentSubject.BackColor == targetForm.tx_PresentSubject.ForeColor &&
                    targetForm.Jcon.PreDataSet.IsPresentReadOnly )
                {
                    targetForm.tx_PresentSubject.Text = targetForm.Jcon.CurRecord.OriginalSubject;
                }
                // The same restore applies to a hidden body.
                if( targetForm.tx_PresentBody.BackColor == targetForm.tx_PresentBody.ForeColor &&
                    targetForm.Jcon.PreDataSet.IsPresentReadOnly )
                {
                    targetForm.tx_PresentBody.Text = targetForm.Jcon.CurRecord.OriginalBody;
                }

                // The toggle or advance runs through LL_Open_Click, which saves first in two-pane
                // mode.
                this.LL_Open_Click();
                return;
            }
            // In read-only mode Enter in a pane only moves focus to tx_dummy, without toggling.
            if( targetForm.Jcon.PreDataSet.IsPresentReadOnly &&
                targetForm.tx_PresentSubject.Focused )
            {
                targetForm.tx_dummy.Focus();
                return;
            }
            // The same applies to the body pane.
            if( targetForm.Jcon.PreDataSet.IsPresentReadOnly &&
                targetForm.tx_PresentBody.Focused )
            {
                targetForm.tx_dummy.Focus();
                return;
            }
        }
        /// <summary>
        /// キーダウンinsert
        /// </summary>
        public virtual void KeysInsert()
        {
        }

        /// <summary>
        /// キーダウンBacksEpace
        /// </summary>
        public virtual void KeysDelete()
        {
        }
        #endregion
        #endregion

        #region RecordUpdate()
        /// <summary>
        /// RecordUpdate()
        /// </summary>
        /// <returns></returns>
        protected bool RecordUpdate()
        {
            // Stays true unless Controller.Save returns error text.
            bool Ok = true;
            // Empty means no save was attempted or the save succeeded.
            string errorString = string.Empty;

            // In read-only mode the text boxes are not copied back; only the mark can change.
            if( targetForm.Jcon.PreDataSet.IsPresentReadOnly ) //以前の状態を引き継ぐ
            {
                // The checkbox state is copied into the record before comparing it with
                // OriginalMark.
                targetForm.Jcon.CurRecord.PresentMark = targetForm.cb_PresentMark.Checked;
                // A save happens only when the mark differs from its value at load. Example:
                // OriginalMark false and checkbox checked leads to a save.
                if( !targetForm.Jcon.CurRecord.PresentMark.Equals(
                    targetForm.Jcon.CurRecord.OriginalMark ) )
                {
                    // HasDataChanges is set before the save, so the document is flagged even if
                    // the save returns an error.
                    targetForm.HasDataChanges = true;
                    errorString = Controller.Save(
                    this.targetForm.Jcon,
                    targetForm.IsSaveMessaging,
                    false,
                    targetForm.Jcon.PreDataSet.IsPresentReadOnly );
                }
            }
            else
            {
                // In editable mode both text boxes and the mark are copied into CurRecord;
                // HasModified then decides whether anything changed.
                SetFormValue();
            if( ErrorCheck.HasModified( targetForm.Jcon ) )
            {
                // Any modification flags the document and saves the record.
                targetForm.HasDataChanges = true;
                errorString = Controller.Save(
                    this.targetForm.Jcon,
                    targetForm.IsSaveMessaging,
                    false,
                    targetForm.Jcon.PreDataSet.IsPresentReadOnly );
                    }
                }

            // Non-empty error text cancels the caller's action: the message is shown and false is
            // returned.
            if( !errorString.Equals( string.Empty ) )
            {
                Ok = false;
                MessageBox.Show(
                    errorString,
                    targetForm.FormTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.None,
                    MessageBoxDefaultButton.Button1 );
            }

            // Callers check this and return without touching CurRecord when it is false.
            return Ok;
        }
        #endregion

        #region SetFormValue()
        /// <summary>
        /// SetFormValue()
        /// </summary>
        protected void SetFormValue()
        {
            // "\r\n" from the text box is stored as "\n"; LL_Open_Click and presen widen it back
            // for display.
            targetForm.Jcon.CurRecord.PresentSubject = targetForm.tx_PresentSubject.Text.Replace( "\r\n", "\n" );
            targetForm.Jcon.CurRecord.PresentBody = targetForm.tx_PresentBody.Text.Replace( "\r\n", "\n" );
            // The mark is copied as well, so HasModified can see a changed checkbox.
            targetForm.Jcon.CurRecord.PresentMark = targetForm.cb_PresentMark.Checked;
        }
        #endregion

        #region HasFilePath(string title, ref string openedFilePath)
        /// <summary>
        /// HasFilePath ： present, base.<br />
        /// Confirm file path, or not.<br />
        /// [Warning : Base class method considered only.]
        /// </summary>
        /// <param name="formText">Form text</param>
        /// <param name="openInitialDirectory">Open form Initial directory</param>
        /// <param name="openPathFilter">Open path filter</param>
        /// <param name="openedFilePath">Opened file path</param>
        /// <returns>True, when opened file path is able to confirm.</returns>
        public virtual bool HasFilePath(string formText, string openInitialDirectory, string openPathFilter, ref string openedFilePath)
        {
            // This class offers no open dialog and returns false, which callers treat as
            // cancelled; a derived handler overriding it supplies the dialog and fills
            // openedFilePath.
            return false;
        }
        #endregion

        #region targetForm.HasSaveFilePath(string title, string proposedFileName, string saveInitialDirectory, string pathFilter, ref string savedFilePath, string defaultExtension)
        /// <summary>
        ///  ： present, base.<br />
        /// Confirm save file path, or not.<br />
        /// [Warning : Base class method considered only.]
        /// </summary>
        /// <param name="formText">Form text</param>
        /// <param name="fileName"></param>
        /// <param name="saveInitialDirectory">Save form Initial directory</param>
        /// <param name="savePathFilter">save path filter</param>
        /// <param name="savedFilePath">Saved file path</param>
        /// <param name="defaultExtension"></param>
        /// <returns>True, when saved file path is able to confirm.</returns>
        public virtual bool HasSaveFilePath(string formText, string fileName, string saveInitialDirectory, string savePathFilter, ref string savedFilePath, string defaultExtension)
        {
            // As with HasFilePath, false here means cancelled to mi_saveAsFile_Click and
            // mi_exportCSV_Click unless a derived handler overrides it.
            return false;
        }
        #endregion

        #region GetFont(bool isSubject, bool isBody)
        /// <summary>
        /// GetFont
        /// </summary>
        /// <param name="isSubject"></param>
        /// <param name="isBody"></param>
        protected void GetFont( bool isSubject, bool isBody )
        {
            // This holds the warning text; it is assigned only when a font mismatch is found.
            string errorString;
            // If either box shows a different font than the stored name, the stored font was not
            // used. The message names the subject's stored and actual fonts.
            if( !targetForm.tx_PresentSubject.Font.Name.Equals(
                targetForm.Jcon.PreDataSet.PresentSubjectFontName ) ||
                !targetForm.tx_PresentBody.Font.Name.Equals(
                targetForm.Jcon.PreDataSet.PresentBodyFontName ) )
            {
                errorString = "このファイルで設定されている\r\nフォント\r\n" + "「" + targetForm.Jcon.PreDataSet.PresentSubjectFontName;
                errorString += "」\r\nが見つかりませんでしたので、" +
                    "\r\n「" + targetForm.tx_PresentSubject.Font.Name;
                errorString += "」\r\nが使用されています。" +
                    "\r\n次の画面でフォント変更できます。";
                // The warning comes before the dialog so the user knows why the displayed font
                // differs.
                MessageBox.Show(
                    errorString,
                    targetForm.FormTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1 );
            }

            // These receive the dialog's choice; Size is the point size cut to an int.
            string fontName = string.Empty;
            string fontStyle = string.Empty;
            int Size = 0;

            // The dialog is configured only when not on a PDA; otherwise it opens with its
            // defaults.
            FontDialog dlg = new FontDialog();
            if( !targetForm.IsPda )
            {
                // The dialog starts from the current font. With both flags true, the body's font
                // and color win, because they are assigned second.
                if( isSubject )
                {
                    dlg.Font = targetForm.tx_PresentSubject.Font;
                }
                if( isBody )
                {
                    dlg.Font = targetForm.tx_PresentBody.Font;
                }

                // The starting color follows the same subject-then-body order.
                if( isSubject )
                {
                    dlg.Color = targetForm.tx_PresentSubject.ForeColor;
                }
                if( isBody )
                {
                    dlg.Color = targetForm.tx_PresentBody.ForeColor;
                }

                // The selectable sizes run from 5 to 45 points.
                dlg.MaxSize = 45;
                dlg.MinSize = 5;
                dlg.FontMustExist = true;
                dlg.AllowVerticalFonts = true;
                dlg.ShowColor = true;
                dlg.ShowEffects = true;
                dlg.FixedPitchOnly = false;
                dlg.AllowVectorFonts = true;
            }

            // Only OK applies the choice; Cancel changes nothing except disposing the dialog.
            if( dlg.ShowDialog() == DialogResult.OK )
            {
                // The style becomes a string such as "Bold, Italic", and the size is truncated, so
                // 10.5 becomes 10.
                fontName = dlg.Font.Name;
                fontStyle = dlg.Font.Style.ToString();
                Size = ( int )dlg.Font.Size;
                if( isSubject )
                {
                    this.targetForm.Jcon.PreDataSet.PresentSubjectFontName = fontName;
                    this.targetForm.Jcon.PreDataSet.PresentSubjectFontSize = Size;
                    // All four style flags are cleared first, so only styles named in the chosen
                    // style turn back on.
                    this.targetForm.Jcon.PreDataSet.IsPresentSubjectFontBold = false;
                    this.targetForm.Jcon.PreDataSet.IsPresentSubjectFontItalic = false;
                    this.targetForm.Jcon.PreDataSet.IsPresentSubjectFontStrikeout = false;
                    this.targetForm.Jcon.PreDataSet.IsPresentSubjectFontUnderline = false;
                    // A flag is set when its FontStyle name appears in the style string. Example:
                    // "Bold, Italic" sets Bold and Italic.
                    if( fontStyle.IndexOf( FontStyle.Bold.ToString() ) > -1 )
                    {
                        this.targetForm.Jcon.PreDataSet.IsPresentSubjectFontBold = true;
                    }
                    if( fontStyle.IndexOf( FontStyle.Italic.ToString() ) > -1 )
                    {
                        this.targetForm.Jcon.PreDataSet.IsPresentSubjectFontItalic = true;
                    }
                    if( fontStyle.IndexOf( FontStyle.Strikeout.ToString() ) > -1 )
                    {
                        this.targetForm.Jcon.PreDataSet.IsPresentSubjectFontStrikeout = true;
                    }
                    if( fontStyle.IndexOf( FontStyle.Underline.ToString() ) > -1 )
                    {
                        this.targetForm.Jcon.PreDataSet.IsPresentSubjectFontUnderline = true;
                    }
                    // Color is stored only when not on a PDA, where the dialog showed the color
                    // picker; the same value fills the PDA color field.
                    if( !targetForm.IsPda )
                    {
                        this.targetForm.Jcon.PreDataSet.PresentSubjectFontColor = dlg.Color.ToArgb();
                        this.targetForm.Jcon.PreDataSet.PresentPdaSubjectFontColor = dlg.Color.ToArgb();
                    }
                }

                // The body takes the same name, size, style and color as the subject when both
                // flags are set.
                if( isBody )
                {
                    this.targetForm.Jcon.PreDataSet.PresentBodyFontName = fontName;
                    this.targetForm.Jcon.PreDataSet.PresentBodyFontSize = Size;
                    this.targetForm.Jcon.PreDataSet.IsPresentBodyFontBold = false;
                    this.targetForm.Jcon.PreDataSet.IsPresentBodyFontItalic = false;
                    this.targetForm.Jcon.PreDataSet.IsPresentBodyFontStrikeout = false;
                    this.targetForm.Jcon.PreDataSet.IsPresentBodyFontUnderline = false;
                    if( fontStyle.IndexOf( FontStyle.Bold.ToString() ) > -1 )
                    {
                        this.targetForm.Jcon.PreDataSet.IsPresentBodyFontBold = true;
                    }
                    if( fontStyle.IndexOf( FontStyle.Italic.ToString() ) > -1 )
                    {
                        this.targetForm.Jcon.PreDataSet.IsPresentBodyFontItalic = true;
                    }
                    if( fontStyle.IndexOf( FontStyle.Strikeout.ToString() ) > -1 )
                    {
                        this.targetForm.Jcon.PreDataSet.IsPresentBodyFontStrikeout = true;
                    }
                    if( fontStyle.IndexOf( FontStyle.Underline.ToString() ) > -1 )
                    {
                        this.targetForm.Jcon.PreDataSet.IsPresentBodyFontUnderline = true;
                    }
                    // The body color is stored only on the non-PDA path, like the subject.
                    if( !targetForm.IsPda )
                    {
                        this.targetForm.Jcon.PreDataSet.PresentBodyFontColor = dlg.Color.ToArgb();
                        this.targetForm.Jcon.PreDataSet.PresentPdaBodyFontColor = dlg.Color.ToArgb();
                    }
                }
                // FontBinder applies the stored settings and checks the menu item for the subject
                // size.
                this.FontBinder();

                // The size menu is then reset: an item stays checked only if subject and body
                // sizes match. Example: subject 10 and body 12 leave all ten items unchecked.
                this.targetForm.mi_fontSize1.Checked = false;
                this.targetForm.mi_fontSize2.Checked = false;
                this.targetForm.mi_fontSize3.Checked = false;
                this.targetForm.mi_fontSize4.Checked = false;
                this.targetForm.mi_fontSize5.Checked = false;
                this.targetForm.mi_fontSize6.Checked = false;
                this.targetForm.mi_fontSize7.Checked = false;
                this.targetForm.mi_fontSize8.Checked = false;
                this.targetForm.mi_fontSize9.Checked = false;
                this.targetForm.mi_fontSize10.Checked = false;
                // Only equal sizes that match a menu step (8 to 17) get a check.
                if( targetForm.Jcon.PreDataSet.PresentSubjectFontSize ==
                           targetForm.Jcon.PreDataSet.PresentBodyFontSize )
                {
                    if( targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals( 8 ) )
                    {
                        this.targetForm.mi_fontSize1.Checked = true;
                    }
                    if( targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals( 9 ) )
                    {
                        this.targetForm.mi_fontSize2.Checked = true;
                    }
                    if( targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals( 10 ) )
                    {
                        this.targetForm.mi_fontSize3.Checked = true;
                    }
                    if( targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals( 11 ) )
                    {
                        this.targetForm.mi_fontSize4.Checked = true;
                    }
                    if( targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals( 12 ) )
                    {
                        this.targetForm.mi_fontSize5.Checked = true;
                    }
                    if( targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals( 13 ) )
                    {
                        this.targetForm.mi_fontSize6.Checked = true;
                    }
                    if( targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals( 14 ) )
                    {
                        this.targetForm.mi_fontSize7.Checked = true;
                    }
                    if( targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals( 15 ) )
                    {
                        this.targetForm.mi_fontSize8.Checked = true;
                    }
                    if( targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals( 16 ) )
                    {
                        this.targetForm.mi_fontSize9.Checked = true;
                    }
                    if( targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals( 17 ) )
                    {
                        this.targetForm.mi_fontSize10.Checked = true;
                    }
                }

            }
            // The dialog is disposed on both the OK and Cancel paths.
            dlg.Dispose();
        }
        #endregion

        #region FontBinder()
        /// <summary>
        /// FontBinder()
        /// </summary>
        protected void FontBinder()
        {
            // Both fonts are rebuilt from PreDataSet through Jupiter.Controller.SetFont, with the
            // int size cast to float.
            targetForm.tx_PresentSubject.Font = Jupiter.Controller.SetFont(
                targetForm.Jcon.PreDataSet.PresentSubjectFontName,
                ( float )targetForm.Jcon.PreDataSet.PresentSubjectFontSize,
                targetForm.Jcon.PreDataSet.IsPresentSubjectFontBold,
                targetForm.Jcon.PreDataSet.IsPresentSubjectFontItalic,
                targetForm.Jcon.PreDataSet.IsPresentSubjectFontStrikeout,
                targetForm.Jcon.PreDataSet.IsPresentSubjectFontUnderline );

            targetForm.tx_PresentBody.Font = Jupiter.Controller.SetFont(
                 targetForm.Jcon.PreDataSet.PresentBodyFontName,
                 ( float )targetForm.Jcon.PreDataSet.PresentBodyFontSize,
                 targetForm.Jcon.PreDataSet.IsPresentBodyFontBold,
                 targetForm.Jcon.PreDataSet.IsPresentBodyFontItalic,
                 targetForm.Jcon.PreDataSet.IsPresentBodyFontStrikeout,
                 targetForm.Jcon.PreDataSet.IsPresentBodyFontUnderline );

            // All ten size items are cleared, then the one matching the subject size is checked.
            targetForm.mi_fontSize1.Checked = false;
            targetForm.mi_fontSize2.Checked = false;
            targetForm.mi_fontSize3.Checked = false;
            targetForm.mi_fontSize4.Checked = false;
            targetForm.mi_fontSize5.Checked = false;
            targetForm.mi_fontSize6.Checked = false;
            targetForm.mi_fontSize7.Checked = false;
            targetForm.mi_fontSize8.Checked = false;
            targetForm.mi_fontSize9.Checked = false;
            targetForm.mi_fontSize10.Checked = false;
            // Sizes 8 to 17 check items 1 to 10. A size outside that range, for example 20 from
            // the font dialog, leaves all unchecked.
            if( targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals( 8 ) )
            {
                this.targetForm.mi_fontSize1.Checked = true;
            }
            if( targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals( 9 ) )
            {
                this.targetForm.mi_fontSize2.Checked = true;
            }
            if( targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals( 10 ) )
            {
                this.targetForm.mi_fontSize3.Checked = true;
            }
            if( targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals( 11 ) )
            {
                this.targetForm.mi_fontSize4.Checked = true;
            }
            if( targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals( 12 ) )
            {
                this.targetForm.mi_fontSize5.Checked = true;
            }
            if( targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals( 13 ) )
            {
                this.targetForm.mi_fontSize6.Checked = true;
            }
            if( targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals( 14 ) )
            {
                this.targetForm.mi_fontSize7.Checked = true;
            }
            if( targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals( 15 ) )
            {
                this.targetForm.mi_fontSize8.Checked = true;
            }
            if( targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals( 16 ) )
            {
                this.targetForm.mi_fontSize9.Checked = true;
            }
            if( targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals( 17 ) )
            {
                this.targetForm.mi_fontSize10.Checked = true;
            }



            // Colors are reapplied from PreDataSet. Setting BackColor also ends the hidden state
            // (BackColor equal to ForeColor) unless the stored colors are themselves equal.
            targetForm.tx_PresentSubject.ForeColor = System.Drawing.Color.FromArgb( targetForm.Jcon.PreDataSet.PresentSubjectFontColor );
            targetForm.tx_PresentBody.ForeColor = System.Drawing.Color.FromArgb( targetForm.Jcon.PreDataSet.PresentBodyFontColor );
            targetForm.tx_PresentSubject.BackColor = System.Drawing.Color.FromArgb( targetForm.Jcon.PreDataSet.PresentSubjectBackColor );
            targetForm.tx_PresentBody.BackColor = System.Drawing.Color.FromArgb( targetForm.Jcon.PreDataSet.PresentBodyBackColor );
            // MonoではFontを変えたTextBoxが1行の高さになるので、ペインを配置し直す
            targetForm.panel2.PerformLayout();
        }
        #endregion

        #region targetForm.PagingForm_Load
        /// <summary>
        /// フォーム読み込み時
        /// </summary>
        public virtual void PagingForm_Load()
        {
        }
        #endregion

        #region targetForm.PagingForm_Resize()
        /// <summary>
        /// Reset Form size and pane length
        /// </summary>
        public virtual void PagingForm_Resize()
        {
            // A count of 0 means openFile or mi_newFile_Click is laying out the form, so the sizes
            // it applies are not overwritten.
            if( Presen.subjectResizeCount == 0 )
            {
                return;
            }
            // 処理を迂回する必要あり
            if( targetForm.presen == null )
            {
                return;
            }

            //formのサイズが変わるたびにformHeightが変動する。

            targetForm.Jcon.PreDataSet.PresentFormHeight = targetForm.Height;
            // The form size is stored on every resize, so a later save records the latest size.
            targetForm.Jcon.PreDataSet.PresentFormWidth = targetForm.Width;
            // Pane sizes are stored only in two-pane mode.
            if( !targetForm.Jcon.PreDataSet.IsPresentSingleTextBox )
            {
                targetForm.Jcon.PreDataSet.PresentSubjectHeight = targetForm.tx_PresentSubject.Height;
                targetForm.Jcon.PreDataSet.PresentSubjectWidth = targetForm.tx_PresentSubject.Width;
                targetForm.Jcon.PreDataSet.PresentBodyHeight = targetForm.tx_PresentBody.Height;
            }

            // The search form, while open, keeps its focus; otherwise focus returns to tx_dummy.
            if( searchForm == null )
            {
                targetForm.tx_dummy.Focus();
            }
        }
        #endregion

        #region targetForm.panel2_Resize()
        /// <summary>
        /// panel 2 resize
        /// </summary>
        public virtual void panel2_Resize()
        {
            //ファイルを開いた時のResizeFormでは、ファイルの上段ペイン高を消さない
            if( Presen.subjectResizeCount == 0 )
            {
                // Skipped while the count is 0 so that opening a file keeps the stored upper-pane
                // height, as the comment above says.
                return;
            }
            //存在チェック
            if( targetForm.presen == null )
            {
                return;
            }
            // Single-text-box mode has its own layout routine.
            if( targetForm.Jcon.PreDataSet.IsPresentSingleTextBox )
            {
                targetForm.presen.ResizeTextBox1();
                return;
            }
            // In two-pane mode, clearing the stored subject height before ResizeTextBox2 makes the
            // panes lay out afresh rather than from the saved height.
            targetForm.Jcon.PreDataSet.PresentSubjectHeight = 0;
            targetForm.presen.ResizeTextBox2();
        }
        #endregion

        #region splitter1_Resize()
        /// <summary>
        /// splitter1 resize
        /// </summary>
        public virtual void splitter1_Resize()
        {
            // Moving the splitter stores the new pane sizes through the same code as a form
            // resize.
            this.PagingForm_Resize();
        }
        #endregion

        #region tx_ID_GotFocus(), tx_ID_LostFocus()
        /// <summary>
        /// フォーカス取得時
        /// </summary>
        public virtual void tx_ID_GotFocus()
        {
            // The box is cleared when focused so a new id can be typed.
            targetForm.tx_ID.Text = string.Empty;
        }

        /// <summary>
        /// フォーカス喪失時
        /// </summary>
        public virtual void tx_ID_LostFocus()
        {
            // Leaving the box restores its text from tx_dummy.Text.
            targetForm.tx_ID.Text = targetForm.tx_dummy.Text;
        }
        #endregion

        #region tx_IDSearch()
        /// <summary>
        /// ユーザー任意のID検索
        /// </summary>
        public void tx_IDSearch()
        {
            // The typed text is read once, both for parsing and for the not-found message.
            string strText = targetForm.tx_ID.Text;
            Int64 Id = 0;

            try
            {
                // Int64.Parse only validates here; its result is discarded and the id is converted
                // again below.
                Int64.Parse( strText );
            }
            catch
            {
                // The message asks for a number of at most Int32.MaxValue.ToString().Length
                // digits, which is 10.
                MessageBox.Show(
                    Int32.MaxValue.ToString().Length + "桁以内の数字を入力してください。",
                    targetForm.FormTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1 );
                return;
            }

            // The text has already parsed, so this conversion does not fail.
            Id = System.Convert.ToInt64( targetForm.tx_ID.Text );
            // The key is passed to Find as a string.
            object[] keys = new object[] { ( System.Convert.ToString( Id ) ) };

            DataTable table = Aswan.Querry.Find(
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ], keys );

            // Exactly one index row must match; 0 rows, or more, count as not found.
            if( table.Rows.Count != 1 )
            {
                MessageBox.Show(
                    "ID: " + strText + " が見つかりませんでした。",
                    targetForm.FormTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1 );
                return;
            }

            // The save happens only after the id is known to exist, so a failed lookup leaves the
            // current record untouched.
            if( !RecordUpdate() )
            {
                return;
            }

            // The new record is built with the requested id directly.
            targetForm.Jcon.CurRecord = new CurrentRecord(
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.DATATABLE_NAME ],
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ],
                Id,
                targetForm.Jcon.PreDataSet.FileSize,
                targetForm.Jcon,
                targetForm.IsSaveMessaging,
                false,
                targetForm.Jcon.PreDataSet.IsPresentReadOnly );

            targetForm.presen.RefreshInitial( false, false, false );
        }
        #endregion

        #region New

        #region cm_undo_Click(), cm_cut_Click(), cm_copy_Click(), cm_paste_Click(), cm_delete_Click(), cm_selectAll_Click()
        /// <summary>
        /// 元に戻す
        /// </summary>
        public void cm_undo_Click()
        {
            // Only the focused pane with something to undo is affected.
            if( targetForm.tx_PresentSubject.Focused && targetForm.tx_PresentSubject.CanUndo )
            {
                targetForm.tx_PresentSubject.Undo();
            }
            if( targetForm.tx_PresentBody.Focused && targetForm.tx_PresentBody.CanUndo )
            {
                targetForm.tx_PresentBody.Undo();
            }
        }

        /// <summary>
        /// 元に戻す　検索画面
        /// </summary>
        public void cm_undo_Click_Search()
        {
            // The search-form versions act on the keyword box of the open search form, reached
            // through eventHandler.SearchForm.
            if( targetForm.eventHandler.SearchForm.tx_KeyWord.Focused && targetForm.eventHandler.SearchForm.tx_KeyWord.CanUndo )
            {
                targetForm.eventHandler.SearchForm.tx_KeyWord.Undo();
            }
        }


        /// <summary>
        /// 切り取り
        /// </summary>
        public void cm_cut_Click()
        {
            // Cut copies the selection to the clipboard and then clears it, only in the focused
            // pane with a non-empty selection.
            if( targetForm.tx_PresentSubject.Focused && targetForm.tx_PresentSubject.SelectionLength > 0 )
            {
                Clipboard.SetDataObject( targetForm.tx_PresentSubject.SelectedText );
                targetForm.tx_PresentSubject.SelectedText = "";
            }
            if( targetForm.tx_PresentBody.Focused && targetForm.tx_PresentBody.SelectionLength > 0 )
            {
                Clipboard.SetDataObject( targetForm.tx_PresentBody.SelectedText );
                targetForm.tx_PresentBody.SelectedText = "";
            }
        }

        /// <summary>
        /// 切り取り 検索画面
        /// </summary>
        public void cm_cut_Click_Search()
        {
            // The same cut on the search form's keyword box.
            if( targetForm.eventHandler.SearchForm.tx_KeyWord.Focused && targetForm.eventHandler.SearchForm.tx_KeyWord.SelectionLength > 0 )
            {
                Clipboard.SetDataObject( targetForm.eventHandler.SearchForm.tx_KeyWord.SelectedText );
                targetForm.eventHandler.SearchForm.tx_KeyWord.SelectedText = "";
            }
        }

        /// <summary>
        /// コピー
        /// </summary>
        public void cm_copy_Click()
        {
            // Copy leaves the text in place.
            if( targetForm.tx_PresentSubject.Focused && targetForm.tx_PresentSubject.SelectionLength > 0 )
            {
                Clipboard.SetDataObject( targetForm.tx_PresentSubject.SelectedText );
            }
            if( targetForm.tx_PresentBody.Focused && targetForm.tx_PresentBody.SelectionLength > 0 )
            {
                Clipboard.SetDataObject( targetForm.tx_PresentBody.SelectedText );
            }
        }

        /// <summary>
        /// コピー検索画面
        /// </summary>
        public void cm_copy_Click_Search()
        {
            // The same copy for the keyword box.
            if( targetForm.eventHandler.SearchForm.tx_KeyWord.Focused && targetForm.eventHandler.SearchForm.tx_KeyWord.SelectionLength > 0 )
            {
                Clipboard.SetDataObject( targetForm.eventHandler.SearchForm.tx_KeyWord.SelectedText );
            }
        }
        /// <summary>
        /// 貼り付け
        /// </summary>
        public void cm_paste_Click()
        {
            // クリップボードから貼り付け
            if( targetForm.tx_PresentSubject.Focused && Clipboard.GetDataObject().GetDataPresent( DataFormats.Text ) )
            {
                // The clipboard is read again for the actual data, and the Text check is repeated
                // on that object.
                IDataObject data = Clipboard.GetDataObject();
                if( data.GetDataPresent( System.Windows.Forms.DataFormats.Text ) )
                {
                    // Pasting replaces the selection, or inserts at the caret when nothing is
                    // selected.
                    targetForm.tx_PresentSubject.SelectedText = ( string )data.GetData( System.Windows.Forms.DataFormats.Text );
                }
            }
            // クリップボードから貼り付け
            if( targetForm.tx_PresentBody.Focused && Clipboard.GetDataObject().GetDataPresent( DataFormats.Text ) )
            {
                // The body pane follows the same steps.
                IDataObject data = Clipboard.GetDataObject();
                if( data.GetDataPresent( System.Windows.Forms.DataFormats.Text ) )
                {
                    targetForm.tx_PresentBody.SelectedText = ( string )data.GetData( System.Windows.Forms.DataFormats.Text );
                }
            }
        }

        /// <summary>
        /// 貼り付け　検索画面
        /// </summary>
        public void cm_paste_Click_Search()
        {
            // クリップボードから貼り付け
            if( targetForm.eventHandler.SearchForm.tx_KeyWord.Focused && Clipboard.GetDataObject().GetDataPresent( DataFormats.Text ) )
            {
                // The same paste for the keyword box.
                IDataObject data = Clipboard.GetDataObject();
                if( data.GetDataPresent( System.Windows.Forms.DataFormats.Text ) )
                {
                    targetForm.eventHandler.SearchForm.tx_KeyWord.SelectedText = ( string )data.GetData( System.Windows.Forms.DataFormats.Text );
                }
            }
        }
        /// <summary>
        /// 削除
        /// </summary>
        public void cm_delete_Click()
        {
            // Delete clears the selection without touching the clipboard.
            if( targetForm.tx_PresentSubject.Focused && targetForm.tx_PresentSubject.SelectionLength > 0 )
            {
                targetForm.tx_PresentSubject.SelectedText = "";
            }
            if( targetForm.tx_PresentBody.Focused && targetForm.tx_PresentBody.SelectionLength > 0 )
            {
                targetForm.tx_PresentBody.SelectedText = "";
            }
        }

        /// <summary>
        /// 削除 検索画面
        /// </summary>
        public void cm_delete_Click_Search()
        {
            // The same delete for the keyword box.
            if( targetForm.eventHandler.SearchForm.tx_KeyWord.Focused && targetForm.eventHandler.SearchForm.tx_KeyWord.SelectionLength > 0 )
            {
                targetForm.eventHandler.SearchForm.tx_KeyWord.SelectedText = "";
            }
        }

        /// <summary>
        /// 全選択
        /// </summary>
        public void cm_selectAll_Click()
        {
            // Select-all affects only whichever pane has focus.
            if( targetForm.tx_PresentSubject.Focused )
            {
                targetForm.tx_PresentSubject.SelectAll();
            }
            if( targetForm.tx_PresentBody.Focused )
            {
                targetForm.tx_PresentBody.SelectAll();
            }
        }

        /// <summary>
        /// 全選択 検索画面
        /// </summary>
        public void cm_selectAll_Click_Search()
        {
            // The same select-all for the keyword box.
            if( targetForm.eventHandler.SearchForm.tx_KeyWord.Focused )
            {
                targetForm.eventHandler.SearchForm.tx_KeyWord.SelectAll();
            }
        }

        #endregion

        #region contextMenu1_Popup()
        /// <summary>
        /// 右クリック
        /// </summary>
        public void contextMenu1_Popup()
        {
            // Every item is disabled first, so only the rules below can enable one.
            targetForm.cm_cut.Enabled = false;
            targetForm.cm_copy.Enabled = false;
            targetForm.cm_paste.Enabled = false;
            targetForm.cm_delete.Enabled = false;
            targetForm.cm_selectAll.Enabled = false;

            // Paste depends only on the clipboard holding text, whatever has focus.
            targetForm.cm_paste.Enabled = Clipboard.GetDataObject().GetDataPresent( DataFormats.Text );

            // Cut, copy and delete need a selection in the focused pane.
            if( targetForm.tx_PresentSubject.Focused )
            {
                if( targetForm.tx_PresentSubject.SelectionLength > 0 )
                {
                    targetForm.cm_cut.Enabled = true;
                }
                if( targetForm.tx_PresentSubject.SelectionLength > 0 )
                {
                    targetForm.cm_copy.Enabled = true;
                }
                if( targetForm.tx_PresentSubject.SelectionLength > 0 )
                {
                    targetForm.cm_delete.Enabled = true;
                }
                // Select-all is offered when the trimmed text with every presen.TargetPeriod
                // removed is non-empty.
                if( targetForm.tx_PresentSubject.Text.Trim().Replace( targetForm.presen.TargetPeriod, "" ).Length > 0 )
                {
                    targetForm.cm_selectAll.Enabled = true;
                }
            }
            // The body pane uses the same rules.
            if( targetForm.tx_PresentBody.Focused )
            {
                if( targetForm.tx_PresentBody.SelectionLength > 0 )
                {
                    targetForm.cm_cut.Enabled = true;
                }
                if( targetForm.tx_PresentBody.SelectionLength > 0 )
                {
                    targetForm.cm_copy.Enabled = true;
                }
                if( targetForm.tx_PresentBody.SelectionLength > 0 )
                {
                    targetForm.cm_delete.Enabled = true;
                }
                if( targetForm.tx_PresentBody.Text.Trim().Replace( targetForm.presen.TargetPeriod, "" ).Length > 0 )
                {
                    targetForm.cm_selectAll.Enabled = true;
                }
            }
        }

        /// <summary>
        /// 右クリック
        /// </summary>
        public void contextMenu1_Popup_Search()
        {
            // The search-form menu is rebuilt with the same rules for its keyword box.
            targetForm.eventHandler.SearchForm.cm_cut.Enabled = false;
            targetForm.eventHandler.SearchForm.cm_copy.Enabled = false;
            targetForm.eventHandler.SearchForm.cm_paste.Enabled = false;
            targetForm.eventHandler.SearchForm.cm_delete.Enabled = false;
            targetForm.eventHandler.SearchForm.cm_selectAll.Enabled = false;

            // Paste again depends only on clipboard text.
            targetForm.eventHandler.SearchForm.cm_paste.Enabled = Clipboard.GetDataObject().GetDataPresent( DataFormats.Text );

            if( targetForm.eventHandler.SearchForm.tx_KeyWord.Focused )
            {
                if( targetForm.eventHandler.SearchForm.tx_KeyWord.SelectionLength > 0 )
                {
                    targetForm.eventHandler.SearchForm.cm_cut.Enabled = true;
                }
                if( targetForm.eventHandler.SearchForm.tx_KeyWord.SelectionLength > 0 )
                {
                    targetForm.eventHandler.SearchForm.cm_copy.Enabled = true;
                }
                if( targetForm.eventHandler.SearchForm.tx_KeyWord.SelectionLength > 0 )
                {
                    targetForm.eventHandler.SearchForm.cm_delete.Enabled = true;
                }
                // Select-all on the keyword box uses the same TargetPeriod test as the panes.
                if( targetForm.eventHandler.SearchForm.tx_KeyWord.Text.Trim().Replace( targetForm.presen.TargetPeriod, "" ).Length > 0 )
                {
                    targetForm.eventHandler.SearchForm.cm_selectAll.Enabled = true;
                }
            }
        }
        #endregion

        #region targetForm.cb_Body_CheckStateChanged()
        /// <summary>
        /// cb_Body_CheckStateChanged for advanced tx keyword change
        /// </summary>
        public virtual void cb_Body_CheckStateChanged()
        {
            // 検索ボックスGridStyle更新
            searchForm.SetGridStyleInitial();
        }
        #endregion

        #region targetForm.tx_KeyWord_Up()
        /// <summary>
        /// tx_KeyWord_Up for advanced 検索ボックスから
        /// </summary>
        public virtual void tx_KeyWord_Up()
        {
            // Up in the keyword box flips the cb_Body checkbox.
            if( searchForm.cb_Body.Checked )
            {
                searchForm.cb_Body.Checked = false;
            }
            else
            {
                searchForm.cb_Body.Checked = true;
            }
        }
        #endregion

        #region targetForm.tx_KeyWord_Down()
        /// <summary>
        /// tx_KeyWord_Down for advanced 検索ボックスから
        /// </summary>
        public virtual void tx_KeyWord_Down()
        {
            // 表示ボックスにフォーカスを移す。
            DataTable gridTable = ( DataTable )searchForm.dg_SearchedResult.DataSource;
            // With results present, focus moves to the grid at row 0, column 0, and the tracking
            // indices are reset to match.
            if( gridTable.Rows.Count > 0 )
            {
                searchForm.dg_SearchedResult.Focus();
                // BeforeMovedIndex 0 lets dg_SearchedResult_Up send focus back to the keyword box
                // on the next Up.
                searchForm.BeforeMovedIndex = 0;
                searchForm.RowNum = 0;
                searchForm.ColumnNum = 0;
                searchForm.GridHidden();
                // Setting CurrentCell raises dg_SearchedResult_CurrentCellChanged, which returns
                // at once because RowNum and ColumnNum already match.
                searchForm.dg_SearchedResult.CurrentCell = new DataGridCell( searchForm.RowNum, searchForm.ColumnNum );
            }
        }
        #endregion

        #region targetForm.tx_KeyWord_Enter()
        /// <summary>
        /// システム独自可能 for advanced
        /// </summary>
        public virtual void tx_KeyWord_Enter()
        {
            // 表示ボックスが１件の場合はその問題をカレントにした状態で終了
            DataTable gridTable = ( DataTable )searchForm.dg_SearchedResult.DataSource;
            // A non-empty keyword with exactly one result jumps to that record before the search
            // form closes.
            if( !searchForm.tx_KeyWord.Text.Equals( string.Empty ) && gridTable.Rows.Count == 1 )
            {
                System.Data.DataRow dataRow = gridTable.Rows[ 0 ];
                // The id column is named after TargetTableName, for example "T_id" for table "T".
                targetForm.tx_ID.Text = Convert.ToString( dataRow[ ( searchForm.TargetTableName + "_id" ) ] );
                // The jump goes through tx_IDSearch, which validates, saves and loads the record.
                targetForm.eventHandler.tx_IDSearch();
            }

            //Form終了させます。
            searchForm.Close();
        }
        #endregion

        #region targetForm.tx_KeyWord_TextChanged()
        /// <summary>
        /// システム独自可能 for advanced
        /// </summary>
        public virtual void tx_KeyWord_TextChanged()
        {
            // Each edit reruns the search and then applies GridHidden to the results.
            searchForm.Search();
            searchForm.GridHidden();
        }
        #endregion

        #region targetForm.dg_SearchedResult_Up()
        /// <summary>
        /// システム独自可能 for advanced
        /// </summary>
        public virtual void dg_SearchedResult_Up()
        {
            // Up leaves the grid for the keyword box only from row 0.
            if( searchForm.BeforeMovedIndex == 0 )
            {
                // The tracking indices are reset before focus leaves, matching the top-left cell.
                searchForm.RowNum = 0;
                searchForm.ColumnNum = 0;
                // フォーカスを検索ボックスに戻す。
                searchForm.tx_KeyWord.Focus();
            }
        }
        #endregion

        #region targetForm.dg_SearchedResult_Down()
        /// <summary>
        /// システム独自可能 for advanced
        /// </summary>
        public virtual void dg_SearchedResult_Down()
        {
            // This resets the grid to its first cell and then gives focus back to the keyword box.
            this.tx_KeyWord_Down();
            searchForm.tx_KeyWord.Focus();
        }
        #endregion

        #region targetForm.dg_SearchedResult_Enter()
        /// <summary>
        /// システム独自可能 for advanced
        /// </summary>
        public virtual void dg_SearchedResult_Enter()
        {
            // PickUpID supplies the selected row's id, which goes through the same tx_ID path as a
            // typed id.
            targetForm.tx_ID.Text = searchForm.PickUpID();
            // tx_IDSearch saves the current record and loads the chosen one before the search form
            // closes.
            targetForm.eventHandler.tx_IDSearch();
            //Form終了させます。
            searchForm.Close();
        }
        #endregion

        #region targetForm.dg_SearchedResult_CurrentCellChanged()
        /// <summary>
        /// システム独自可能 for advanced
        /// </summary>
        public virtual void dg_SearchedResult_CurrentCellChanged()
        {
            //表示ボックスのCurrentが移動して、二回呼出しを回避するためのチェック
            DataGridCell currentCell = searchForm.dg_SearchedResult.CurrentCell;
            // Setting CurrentCell at the end raises this event again. The second call finds RowNum
            // and ColumnNum unchanged and returns, so the update runs once per move.
            if( currentCell.RowNumber == searchForm.RowNum )
            {
                currentCell = searchForm.dg_SearchedResult.CurrentCell;
                if( currentCell.ColumnNumber == searchForm.ColumnNum )
                {
                    return;
                }
            }
            // The new cell position is recorded before it is reassigned.
            searchForm.RowNum = searchForm.dg_SearchedResult.CurrentCell.RowNumber;
            searchForm.ColumnNum = searchForm.dg_SearchedResult.CurrentCell.ColumnNumber;
            searchForm.dg_SearchedResult.CurrentCell = new DataGridCell( searchForm.RowNum, searchForm.ColumnNum );
            // The row is stored for the next Up-key check in dg_SearchedResult_Up.
            searchForm.BeforeMovedIndex = searchForm.dg_SearchedResult.CurrentRowIndex;
        }
        #endregion

        #region New 2007-1-9

        #region mi_file_Click( System.Windows.Forms.MenuItem objectSender )
        /// <summary>
        /// Event Method
        /// </summary>
        /// <param name="objectSender"></param>
        public void mi_file_Click( System.Windows.Forms.MenuItem objectSender )
        {
            // The current record is saved, and saving the open document is offered, before a
            // history file replaces it.
            if( !RecordUpdate() )
            {
                return;
            }
            ConfirmSave();
            // Starts as an empty MenuItem; the loop swaps in the sibling whose caption matches the
            // clicked item.
            MenuItem mi = new MenuItem();
            // The clicked item is matched among its parent's items by caption text.
            foreach( MenuItem pmi in objectSender.Parent.MenuItems )
            {
                if( pmi.Text.Equals( objectSender.Text ) )
                {
                    mi = pmi;
                    break;
                }
            }

            string openedFilePath = string.Empty;
            {
                // Any failure below, including no matching history row, an unsupported extension
                // or an error inside openFile, lands in the catch.
                try
                {
                    // 開くダイアログを表示
                    openedFilePath = System.Convert.ToString( this.targetForm.AConfig.FileHistorys.Select(
                        this.targetForm.AConfig.FileHistorys.TableName + "_FILENAME='" + ( mi.Text ).Replace( "'", "''" ) + "'" )[ 0 ][
                           this.targetForm.AConfig.FileHistorys.TableName + "_FULL_PATH" ] );

                    // The extension rules are the same as in openFile.
                    string ext = System.IO.Path.GetExtension( openedFilePath );
                    if( string.Compare( ext, "." + this.targetForm.Jcon.IniParameter.APPLICATION_EXTENSION, true ) == 0 )
                    {
                        // FilePath is set first because openFile(false) loads from it without a
                        // dialog.
                        this.targetForm.Jcon.PreDataSet.FilePath = openedFilePath;
                        openFile( false );
                    }
                    else if( string.Compare( ext, ".csv", true ) == 0 )
                    {
                        // CSV history entries go to importCSV.
                        this.importCSV( openedFilePath );
                        return;
                    }
                    else
                    {
                        // Unsupported extensions throw into the catch below.
                        throw new Exception( "[ " + ext + " ] は未対応のファイル形式です。" );
                    }
                }
                catch( Exception e )
                {
                    // On any failure the history menu is rebuilt, which disables entries whose
                    // files no longer exist.
                    this.targetForm.eventHandler.AddHistoryIndex( this.targetForm.mi_fileHistory );

                    // The exception text is followed by the path and a hint to use the Open
                    // command.
                    string message = e.Message;

                    message += "\r\n" + "\r\n" + openedFilePath;
                    message += "\r\n" + "\r\n" + "「開く」からファイルを開いてください。";

                    MessageBox.Show(
                    message,
                    targetForm.FormTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1 );
                }
            }

        }
        #endregion

        #region EventHandler.AddHistoryIndex()
        /// <summary>
        /// AddHistoryIndex()
        /// </summary>
        /// <param name="parentMenuItem"></param>
        public void AddHistoryIndex( System.Windows.Forms.MenuItem parentMenuItem )
        {
            // The menu is rebuilt from scratch on each call.
            parentMenuItem.MenuItems.Clear();
            DataTable dTable = this.targetForm.AConfig.FileHistorys;
            MenuItem menuItem;
            // Each history row becomes one menu item captioned with its file name.
            for( int rowCount = 0; rowCount < dTable.Rows.Count; rowCount++ )
            {
                menuItem = new MenuItem();
                menuItem.Text = System.Convert.ToString( dTable.Rows[ rowCount ][ this.targetForm.AConfig.FileHistorys.TableName + "_FILENAME" ] );
                // An item starts disabled and is enabled only if its full path still exists on
                // disk.
                menuItem.Enabled = false;

                if( System.IO.File.Exists( System.Convert.ToString(
                    dTable.Rows[ rowCount ][ this.targetForm.AConfig.FileHistorys.TableName + "_FULL_PATH" ] ) ) )
                {
                    menuItem.Enabled = true;
                }
                // Every item, enabled or not, routes clicks to the form's mi_file_Click.
                menuItem.Click += new System.EventHandler( this.targetForm.mi_file_Click );
                parentMenuItem.MenuItems.Add( menuItem );
            }
            dTable.Dispose();
        }
        #endregion

        #region mi_fileHistoryCleanUp_Click()
        /// <summary>
        /// mi_fileHistoryCleanUp_Click()
        /// </summary>
        public void mi_fileHistoryCleanUp_Click()
        {
            // Button2 (No) is the default; only Yes clears the history.
            string message = this.targetForm.mi_fileHistory.Text + "\r\n\r\n" + "全履歴を削除しますか?";
            if( MessageBox.Show(
                message,
                targetForm.FormTitle,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2 ) == DialogResult.Yes )
            {
                // CleanUp receives three true flags, then the redraw updates the menus.
                this.targetForm.AConfig.CleanUp( true, true, true );
                this.targetForm.presen.RefreshInitial( false, false, true );
            }
        }
        #endregion

        #region CSV操作
        /// <summary>
        /// CSVファイルをインポート
        /// </summary>
        public void mi_importCSV_Click()
        {
            if( !RecordUpdate() )
            {
                return;
            }
            // Saving the open document is offered before the import, after the record save above.
            ConfirmSave();
            // importCSV receives an empty path.
            this.importCSV( string.Empty );
        }

        /// <summary>
        /// CSVファイルを書出し
        /// </summary>
        public void mi_exportCSV_Click( int encode )
        {
            // This holds the trial-limit warning.
            string errorString = string.Empty;
            string filePath = string.Empty;
            DataTable dt;
            string Extension = ".csv";
            string fileTitle = string.Empty;
            string initialDirectory = string.Empty;
            string condition = string.Empty;

            // The try/finally restores the cursor on every exit, including the early returns.
            try
            {
                // The current record is saved first so the export includes it.
                if( !RecordUpdate() )
                {
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;

                // The whole data table is exported, or in marked-only mode only rows matching
                // "<table>_mark=true".
                dt = targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.DATATABLE_NAME ];
                if( targetForm.Jcon.PreDataSet.IsPresentMark )
                {
                    // マークしている問題だけ表示する場合
                    dt = Aswan.Querry.Select(
                        targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.DATATABLE_NAME ], targetForm.Jcon.IniParameter.DATATABLE_NAME + "_mark=true" );
                }

                // A single FormatExchange checks the rows and then writes them in exportCSV.
                FormatExchange formatExchange = new FormatExchange();

                #region xmlの要素名に数字で始まらない禁則
                // Non-empty text from HasXmlFieldError aborts the export with that message.
                string errorXml = formatExchange.HasXmlFieldError( dt );
                if( !errorXml.Equals( string.Empty ) )
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(
                        errorXml,
                        targetForm.FormTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand,
                        MessageBoxDefaultButton.Button1 );
                    return;
                }
                #endregion


                #region ライセンスオーバーチェック
                // The limit applies when Max_Records equals the form's LimitedRecords value.
                if( ( ( InitialParameterMaster )this.targetForm.Jcon.IniParameter ).Max_Records == this.targetForm.LimitedRecords )
                {
                    // Extra rows are filtered by id, not by count. Example: Max_Records 50 gives
                    // the filter "<table>_id<=50".
                    if( dt.Rows.Count > ( ( InitialParameterMaster )this.targetForm.Jcon.IniParameter ).Max_Records )
                    {
                        dt = Aswan.Querry.Select( ( DataTable )dt, string.Concat( ( ( InitialParameterMaster )this.targetForm.Jcon.IniParameter ).DATATABLE_NAME, "_id<=", ( ( InitialParameterMaster )this.targetForm.Jcon.IniParameter ).Max_Records ) );
                        errorString = "試用版のレコード制限 " + ( ( InitialParameterMaster )this.targetForm.Jcon.IniParameter ).Max_Records + " 件\r\n";
                        errorString += "まで書出し可能です。ライセンス登録すると制限が解除されます。";

                        // The limit warning is shown, and the export continues with the reduced
                        // table.
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show(
                        errorString,
                        targetForm.FormTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand,
                        MessageBoxDefaultButton.Button1 );
                    }
                }
                #endregion

                // 932 and 65001 are the code page numbers behind the Shift-JIS and UTF-8 export
                // items; each picks its menu caption as the dialog title. Any other value leaves
                // the title empty.
                if( encode == 932 )
                {
                    condition = this.targetForm.mi_exportCSVsjis.Text;
                }
                else if( encode == 65001 )
                {
                    condition = this.targetForm.mi_exportCSVutf8.Text;
                }

                // An untitled document suggests the form caption and the last save folder;
                // otherwise the open file's name and folder.
                if( targetForm.Jcon.PreDataSet.FilePath.Equals( string.Empty ) )
                {
                    fileTitle = System.IO.Path.GetFileNameWithoutExtension( this.targetForm.Text );
                    initialDirectory = this.targetForm.AConfig.SavePathHistory;
                }
                else
                {
                    fileTitle = System.IO.Path.GetFileNameWithoutExtension( targetForm.Jcon.PreDataSet.FilePath );
                    initialDirectory = System.IO.Path.GetDirectoryName( targetForm.Jcon.PreDataSet.FilePath );
                }

                // A false result means cancelled, and the message quotes the caption and the
                // export name.
                if( !this.targetForm.eventHandler.HasSaveFilePath(
                    condition,
                    fileTitle,
                    initialDirectory,
                    this.targetForm.CSVPathFilter,
                    ref filePath,
                    Extension ) )
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(
                        this.targetForm.Text + "\r\n" + condition + "\r\nはキャンセルされました。",
                        targetForm.FormTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand,
                        MessageBoxDefaultButton.Button1 );
                    return;
                }
                // The chosen path, encoding and caption go to exportCSV.
                this.exportCSV( formatExchange, dt, filePath, encode, condition );
            }
            catch( Exception e)
            {
                // Rethrown to the caller after the finally block resets the cursor.
                throw e;
            }
            finally
            {
                // The cursor is reset only when one is set.
                if( Cursor.Current != null )
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        private void exportCSV( FormatExchange jfe, DataTable dt, string savedFilePath, int encode, string formText )
        {
            try
            {
                // The writing is done by FormatExchange.WriteCSV with the given encoding number.
                Cursor.Current = Cursors.WaitCursor;
                jfe.WriteCSV(
                    dt,
                    savedFilePath,
                    encode );

                // A successful export updates the save history.
                this.targetForm.AConfig.SavePathHistory = savedFilePath;
                Cursor.Current = Cursors.Default;

                // The completion message reports the number of rows written.
                MessageBox.Show(
                this.targetForm.Text + "\r\n" + dt.Rows.Count.ToString() + " 件の" + "\r\n" + formText + "\r\n" + "が完了しました。",
                targetForm.FormTitle,
                MessageBoxButtons.OK,
                MessageBoxIcon.None,
                MessageBoxDefaultButton.Button1 );
            }
            catch( Exception e )
            {
                // Failures propagate after the cursor reset in finally.
                throw e;
            }
            finally
            {
                if( Cursor.Current != null )
                {
                    Cursor.Current = Cursors.Default;
                }
            }

        }
        #endregion

        #region PagingForm_Closing()
        /// <summary>
        /// PagingForm_Closing()
        /// </summary>
        public virtual void PagingForm_Closing()
        {
        }
        #endregion

        #region mi_moveHeaderIndex_Click()
        /// <summary>
        /// mi_moveHeaderIndex_Click()
        /// </summary>
        /// <param name="objectSender"></param>
        public void mi_moveHeaderIndex_Click( System.Windows.Forms.MenuItem objectSender )
        {
            // The header index table lives in the same data set as the records.
            string datatableName = targetForm.Jcon.IniParameter.DATATABLE_NAME;
            string headerIndexDatatableName = targetForm.Jcon.IniParameter.HEADER_INDEX_DATATABLE_NAME;
            DataTable headerIndexTable = targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ headerIndexDatatableName ];
            MenuItem mi = new MenuItem();
            // "0" stays as the default until a matching header row supplies the real id.
            string id = "0";

            // The current record is saved before the jump.
            if( !RecordUpdate() )
            {
                return;
            }
            // The clicked item is matched among its siblings by caption.
            foreach( MenuItem pmi in objectSender.Parent.MenuItems )
            {
                if( pmi.Text.Equals( objectSender.Text ) )
                {
                    mi = pmi;
                    break;
                }
            }

            string errorMessage = objectSender.Text + "\r\nが見つかりませんでした。目次を再作成してください。";
            // An empty caption gets the message asking the user to rebuild the index.
            if( mi == null ||
                mi.Text.Equals( string.Empty ) )
            {
                MessageBox.Show(
                errorMessage,
                targetForm.FormTitle,
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand,
                MessageBoxDefaultButton.Button1 );

                return;
            }
            // Single quotes are doubled for the Select filter on the "<table>_header" column.
            DataRow[] rows = headerIndexTable.Select(
                datatableName + "_header='" + mi.Text.Replace( "'", "''" ) + "'" );

            // Exactly one matching header is required; zero or several give the rebuild-index
            // message.
            if( rows.Length == 1 )
            {
                id = System.Convert.ToString( rows[ 0 ][ datatableName + "_id" ] );
                // The jump uses the same tx_ID path as a typed id.
                targetForm.tx_ID.Text = id;
                tx_IDSearch();
            }
            else
            {
                MessageBox.Show(
                errorMessage,
                targetForm.FormTitle,
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand,
                MessageBoxDefaultButton.Button1 );
            }
        }
        #endregion

        #region AddHeaderIndex()
        /// <summary>
        /// AddHeaderIndex()
        /// </summary>
        /// <param name="parentMenuItem"></param>
        public void AddHeaderIndex( System.Windows.Forms.MenuItem parentMenuItem, bool isMoveHeaderIndexClicked )
        {
            // The menu is rebuilt from scratch on each call.
            parentMenuItem.MenuItems.Clear();
            DataTable headerTable = targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.HEADER_INDEX_DATATABLE_NAME ];
            DataTable table = new DataTable();
            string datatableName = targetForm.Jcon.IniParameter.DATATABLE_NAME;
            string extractId = string.Empty;
            // Each header row becomes a disabled menu item; the check below may enable it.
            for( int rowCount = 0; rowCount < headerTable.Rows.Count; rowCount++ )
            {
                //該当する問題のidを取得
                extractId = System.Convert.ToString( headerTable.Rows[ rowCount ][ datatableName + "_id" ] );

                // table is reset to the full data table each time, because the Select below
                // reassigns it.
                table = targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ datatableName ];
                MenuItem menuItem = new MenuItem();
                menuItem.Text = System.Convert.ToString( headerTable.Rows[ rowCount ][ datatableName + "_header" ] );
                menuItem.Enabled = false;
                // Items are checked and wired for clicks only when isMoveHeaderIndexClicked is
                // true; otherwise they stay disabled and unwired.
                if( isMoveHeaderIndexClicked )
                {
                    //該当する問題が見つからない場合は目次順序が壊れているので、使用しない。
                    table = Aswan.Querry.Select( table, datatableName + "_id=" + extractId );
                    // The header's record must exist exactly once by id.
                    if( table.Rows.Count == 1 )
                    {
                        // 同じ目次が複数あると不整合が起こるので警告のみだして、使用不可とする。
                        table = Controller.SearchTableHeader( table, datatableName + "_subject", menuItem.Text );
                        if( table.Rows.Count == 1 )
                        {
                            menuItem.Enabled = true;
                        }
                    }

                    // Clicks go to the form's mi_moveHeaderIndex_Click whether or not the item was
                    // enabled.
                    menuItem.Click += new System.EventHandler( this.targetForm.mi_moveHeaderIndex_Click );
                }
                parentMenuItem.MenuItems.Add( menuItem );
            }
            headerTable.Dispose();
        }
        #endregion

        #region mi_createHeaderIndex_Click()
        /// <summary>
        /// mi_createHeaderIndex_Click()
        /// </summary>
        public void mi_createHeaderIndex_Click()
        {
            // The first line of each subject becomes its header; the third message, used when none
            // is found, adds that subjects without a line break give no header.
            string message1 = "問題（上段）ペインの改行された最初の1行目が目次として作成されます。\r\n";
            string message2 = "問題数が多い場合はやや時間がかかる場合があります。\r\nOKで目次作成を開始します。\r\n";
            string message3 = "改行されていないと目次作成されません。\r\n";
            MessageBox.Show(
                message1 + message2,
                targetForm.FormTitle,
                MessageBoxButtons.OK,
                MessageBoxIcon.None,
                MessageBoxDefaultButton.Button1 );

            // The wait cursor is set before the save, as in the other long operations.
            Cursor.Current = Cursors.WaitCursor;
            if( !RecordUpdate() )
            {
                return;
            }

            // The header index is built from the records after the save.
            DataTable dtHeader = Controller.GetHeaderIndexTable( targetForm.Jcon );

            // An existing header table is removed first, since the new one is added under the same
            // name.
            if( targetForm.Jcon.PreDataSet.CurrentDataSet.Tables.Contains( targetForm.Jcon.IniParameter.HEADER_INDEX_DATATABLE_NAME ) )
            {
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables.Remove( targetForm.Jcon.IniParameter.HEADER_INDEX_DATATABLE_NAME );
            }
            targetForm.Jcon.PreDataSet.CurrentDataSet.Tables.Add( dtHeader );

            // AcceptChanges marks the new rows as unchanged.
            targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.HEADER_INDEX_DATATABLE_NAME ].AcceptChanges();
            Cursor.Current = Cursors.Default;
            // The redraw updates the header menu.
            targetForm.presen.RefreshInitial( false, false, true );
            // Zero headers reuses the opening explanation plus the line-break hint; otherwise the
            // message reports the count created.
            if( dtHeader.Rows.Count == 0 )
            {
                message1 = "作成できる目次がありませんでした。\r\n" + message1 + message3;
            }
            else
            {
                message1 = dtHeader.Rows.Count.ToString() + " 件の目次を作成しました。";
            }

            MessageBox.Show(
                message1,
                targetForm.FormTitle,
                MessageBoxButtons.OK,
                MessageBoxIcon.None,
                MessageBoxDefaultButton.Button1 );
        }
        #endregion

        #endregion

        #endregion
    }
}
