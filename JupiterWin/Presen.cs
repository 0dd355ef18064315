/*
 * Presenter for the paging form: it pushes the controller's current record and saved display
 * settings (PreDataSet, IniParameter) into the form's text boxes, link labels, progress bar and
 * menu items, and sizes and centres the window. The refresh entry points build on one another:
 * RefreshInitial focuses the dummy box, then calls RefreshControl, which optionally runs the
 * one-argument RefreshControl (tab order, fonts, colours, title) before filling in record content
 * and navigation, and the three-argument RefreshInitial also calls RefreshMenu. SetCaretInfo and
 * its Get helpers separately record the character ranges of the first and last
 * targetPeriod-delimited segments of both text boxes in public fields.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Jupiter;

namespace JupiterWin
{
	/// <summary>
    /// Presenterのクラス、Formに表示されるロジック担当
	/// </summary>
	public class Presen:IPresen
	{
		#region メンバ、コンストラクター
        /// <summary>
        /// Vertical margin in pixels, subtracted from the available height by ResizeTextBox1 and
        /// halved by ResizeTextBox2.
        /// </summary>
        public int mgnHight = 4;
        public int mgnWidth;

		/// <summary>
		/// The one form this presenter drives; every method reads and writes controls and settings
		/// through it.
		/// </summary>
		protected PagingForm targetForm;
        public SearchForm searchForm;

		/// <summary>
		/// Static counter, incremented once per ResizeForm call that gets past the null-controller
		/// check.
		/// </summary>
		public static int subjectResizeCount;
		/// <summary>
		/// Static guard read by the constructor; it is only ever incremented here, so one Presen
		/// can be built per process.
		/// </summary>
		static int presentCount;

        /// <summary>
        /// Separator string used by the caret helpers to split text into segments.
        /// </summary>
        public string targetPeriod="";
        /// <summary>
        /// Must equal targetPeriod.Length, because GetEofStart uses it to take and remove the
        /// trailing separator.
        /// </summary>
        public int targetPeriodLength;

        /// <summary>
        /// Character ranges of the first (Bof) and last (Eof) segment of the subject text, filled
        /// by SetCaretInfo; -1 when the text is empty.
        /// </summary>
        public int SubjectBofStart = 0;
        public int SubjectBofEnd = 0;
        public int SubjectEofStart = 0;
        public int SubjectEofEnd = 0;

        /// <summary>
        /// The same four range values for the body text box.
        /// </summary>
        public int BodyBofStart = 0;
        public int BodyBofEnd = 0;
        public int BodyEofStart = 0;
        public int BodyEofEnd = 0;

		/// <summary>
		/// A second construction throws, because presentCount stays above zero once the first
		/// instance exists.
		/// </summary>
		public Presen (ref PagingForm argTargetForm)
		{
			if( presentCount!=0 )
			{
				throw new Exception ("This was already created!");
			}
			presentCount++;

            targetForm = argTargetForm;
        }
        #endregion

        #region フォームのリサイズと動かしかた
        /// <summary>
        /// Sizes the form from saved settings and lays out the text boxes; call it after the
        /// controller (Jcon) is attached, since it returns without doing anything while Jcon is
        /// null.
        /// </summary>
        public virtual void ResizeForm()
        {
            if (targetForm.Jcon == null)
            {
                return;
            }

            // A saved height or width of zero or less means none was stored, so that dimension
            // keeps its current value.
            if (targetForm.Jcon.PreDataSet.PresentFormHeight > 0)
            {
                targetForm.Height = targetForm.Jcon.PreDataSet.PresentFormHeight;
            }
            if (targetForm.Jcon.PreDataSet.PresentFormWidth > 0)
            {
                targetForm.Width = targetForm.Jcon.PreDataSet.PresentFormWidth;
            }
                        
            // Both boxes share the same maximum input length from IniParameter.
            targetForm.tx_PresentSubject.MaxLength = targetForm.Jcon.IniParameter.MAX_STRING_LENGTH;
            targetForm.tx_PresentBody.MaxLength = targetForm.Jcon.IniParameter.MAX_STRING_LENGTH;

            // Single-box mode gives the subject box the whole panel height; two-box mode splits
            // it, using a saved subject height when it fits.
            if (targetForm.Jcon.PreDataSet.IsPresentSingleTextBox)
            {
                ResizeTextBox1();
            }
            else
            {
                ResizeTextBox2();
            }
            subjectResizeCount++;
        }

        /// <summary>
        /// Centres the form on the primary screen. For example, a 1920x1080 screen and an 800x600
        /// form give (560, 240); a form larger than the screen gets a negative coordinate.
        /// </summary>
        public void MoveCenterForm()
        {
            System.Drawing.Rectangle ScreenRec = System.Windows.Forms.Screen.PrimaryScreen.Bounds;

            int WorkPointX = (ScreenRec.Width - targetForm.Width) / 2;
            int WorkPointY = (ScreenRec.Height - targetForm.Height) / 2;

            targetForm.Location = new System.Drawing.Point(WorkPointX, WorkPointY);
        }
        #endregion

        #region 初期表示
        /// <summary>
        /// Moves focus to the hidden dummy box before the refresh, then dispatches through the
        /// form's presen reference rather than this instance directly.
        /// </summary>
        public virtual void RefreshInitial(bool isNeedInitial, bool isNeedTitleInitial)
        {
            targetForm.tx_dummy.Focus();
            targetForm.presen.RefreshControl(isNeedInitial, isNeedTitleInitial);
        }

        /// <summary>
        /// Same as the two-argument overload, followed by a menu refresh that rebuilds all menus
        /// only when isParamChanged is true.
        /// </summary>
        public virtual void RefreshInitial(bool isNeedInitial, bool isNeedTitleInitial, bool isParamChanged)
        {
            targetForm.tx_dummy.Focus();
            targetForm.presen.RefreshControl(isNeedInitial, isNeedTitleInitial);
            targetForm.presen.RefreshMenu(isParamChanged);
            
        }
        #endregion

        #region コントロールの表示更新
        /// <summary>
        /// Applies the layout that does not depend on which record is shown: tab order, read-only
        /// flags, word wrap, fonts, colours and the window title.
        /// </summary>
        public virtual void RefreshControl(bool isNeedTitleInitial)
        {
            // Puts the dummy box first in tab order, so focus lands there rather than on an
            // editable field.
            targetForm.tx_dummy.TabIndex = 0;
            targetForm.tx_ID.TabIndex = 1;
            targetForm.tx_PresentSubject.TabIndex = 2;
            targetForm.tx_PresentBody.TabIndex = 3;
            targetForm.LL_Open.TabIndex = 4;
            targetForm.cb_PresentMark.TabIndex = 5;
            targetForm.LL_Previous.TabIndex = 6;
            targetForm.LL_Next.TabIndex = 7;

            // Free editions force both read-only flags on in the shared PreDataSet, so later menu
            // refreshes also see them as read-only.
            if (targetForm.IsFreeProduct)
            {
                targetForm.Jcon.PreDataSet.IsOriginalReadOnly = true;
                targetForm.Jcon.PreDataSet.IsPresentReadOnly = true;
            }

            // In single-box mode the subject tag is shown; a marked record overrides both back
            // colours with DEF_MARKED_COLOR2.
            if (targetForm.Jcon.PreDataSet.IsPresentSingleTextBox)
            {
                targetForm.lb_SubjectTag.Visible = true;
                targetForm.lb_BodyTag.Visible = false;
                targetForm.tx_PresentSubject.BackColor = System.Drawing.Color.FromArgb(targetForm.Jcon.PreDataSet.PresentSubjectBackColor);
                targetForm.tx_PresentBody.BackColor = System.Drawing.Color.FromArgb(targetForm.Jcon.PreDataSet.PresentBodyBackColor);
                if (targetForm.Jcon.CurRecord.PresentMark)
                {
                    targetForm.tx_PresentSubject.BackColor = System.Drawing.Color.FromArgb(targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2);
                    targetForm.tx_PresentBody.BackColor = System.Drawing.Color.FromArgb(targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2);
                }
            }
            // Both boxes are made visible here; the two-argument RefreshControl then hides one of
            // them in single-box mode.
            targetForm.tx_PresentSubject.Visible = true;
            targetForm.tx_PresentBody.Visible = true;

            targetForm.tx_PresentSubject.WordWrap = targetForm.Jcon.PreDataSet.IsPresentOrikaesi;
            targetForm.tx_PresentBody.WordWrap = targetForm.Jcon.PreDataSet.IsPresentOrikaesi;

            // Fonts are built for both boxes from saved name, size and style flags, but they are
            // assigned only in non-free editions; free editions keep the existing fonts.
            System.Drawing.Font WorkFont1 = Controller.SetFont(targetForm.Jcon.PreDataSet.PresentSubjectFontName, 
                (float)targetForm.Jcon.PreDataSet.PresentSubjectFontSize, targetForm.Jcon.PreDataSet.IsPresentSubjectFontBold,
                targetForm.Jcon.PreDataSet.IsPresentSubjectFontItalic, targetForm.Jcon.PreDataSet.IsPresentSubjectFontStrikeout, 
                targetForm.Jcon.PreDataSet.IsPresentSubjectFontUnderline);

            System.Drawing.Font WorkFont2 = Controller.SetFont(targetForm.Jcon.PreDataSet.PresentBodyFontName, 
                (float)targetForm.Jcon.PreDataSet.PresentBodyFontSize, targetForm.Jcon.PreDataSet.IsPresentBodyFontBold,
                targetForm.Jcon.PreDataSet.IsPresentBodyFontItalic, targetForm.Jcon.PreDataSet.IsPresentBodyFontStrikeout, 
                targetForm.Jcon.PreDataSet.IsPresentBodyFontUnderline);

            targetForm.tx_PresentSubject.ForeColor = System.Drawing.Color.FromArgb(targetForm.Jcon.PreDataSet.PresentSubjectFontColor);
            targetForm.tx_PresentBody.ForeColor = System.Drawing.Color.FromArgb(targetForm.Jcon.PreDataSet.PresentBodyFontColor);

            if (!targetForm.IsFreeProduct)
            {
                targetForm.tx_PresentSubject.Font = WorkFont1;
            }
            if (!targetForm.IsFreeProduct)
            {
                targetForm.tx_PresentBody.Font = WorkFont2;
            }

            // The title is the file name without its directory, or DEF_CREATED_FILENAME when no
            // file path is stored yet.
            if (isNeedTitleInitial)
            {
                string WorkFileName = string.Empty;
                if (targetForm.Jcon.PreDataSet.FilePath.Equals(string.Empty))
                {
                    WorkFileName = targetForm.Jcon.IniParameter.DEF_CREATED_FILENAME;
                }
                else
                {
                    WorkFileName =  Path.GetFileName(targetForm.Jcon.PreDataSet.FilePath);
                }
                targetForm.Text = WorkFileName;
            }
        }

        /// <summary>
        /// Shows the current record: applies the hiding mode, loads subject and body text, sets the
        /// ID box, enables navigation links and updates the progress bar and counter. isNeedInitial
        /// first runs the one-argument overload.
        /// </summary>
        public virtual void RefreshControl(bool isNeedInitial, bool isNeedTitleInitial)
        {
            if (isNeedInitial)
            {
                RefreshControl(isNeedTitleInitial);
            }

            // Mode precedence: single-box wins; otherwise "nothing" or a new record (Id 0) shows
            // both sides; otherwise "up" or "down" hides one side.
            if (targetForm.Jcon.PreDataSet.IsPresentSingleTextBox)
            {
                targetForm.lb_SubjectTag.Visible = true;
                targetForm.lb_BodyTag.Visible = false;
                targetForm.tx_PresentSubject.Visible = true;
                targetForm.tx_PresentBody.Visible = false;
                targetForm.tx_PresentSubject.BackColor = System.Drawing.Color.FromArgb(targetForm.Jcon.PreDataSet.PresentSubjectBackColor);
                targetForm.tx_PresentBody.BackColor = System.Drawing.Color.FromArgb(targetForm.Jcon.PreDataSet.PresentBodyBackColor);
                if (targetForm.Jcon.CurRecord.PresentMark)
                {
                    targetForm.tx_PresentSubject.BackColor = System.Drawing.Color.FromArgb(targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2);
                    targetForm.tx_PresentBody.BackColor = System.Drawing.Color.FromArgb(targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2);
                }
            }
            else if (targetForm.Jcon.PreDataSet.PresentHidden.Equals("nothing") || (targetForm.Jcon.CurRecord.Id == 0))
            {
                targetForm.lb_SubjectTag.Visible = true;
                targetForm.lb_BodyTag.Visible = true;
                targetForm.tx_PresentSubject.BackColor = System.Drawing.Color.FromArgb(targetForm.Jcon.PreDataSet.PresentSubjectBackColor);
                targetForm.tx_PresentBody.BackColor = System.Drawing.Color.FromArgb(targetForm.Jcon.PreDataSet.PresentBodyBackColor);
                if (targetForm.Jcon.CurRecord.PresentMark)
                {
                    targetForm.tx_PresentSubject.BackColor = System.Drawing.Color.FromArgb(targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2);
                    targetForm.tx_PresentBody.BackColor = System.Drawing.Color.FromArgb(targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2);
                }
            }
            else
            {
                // "up" hides the subject by painting its background in its own text colour, so the
                // text is present but cannot be seen; only the body can get the marked colour.
                if( targetForm.Jcon.PreDataSet.PresentHidden.Equals("up") )
                {
                    targetForm.lb_SubjectTag.Visible = false;
                    targetForm.lb_BodyTag.Visible = true;
                    targetForm.tx_PresentSubject.BackColor = targetForm.tx_PresentSubject.ForeColor;
                    targetForm.tx_PresentBody.BackColor = System.Drawing.Color.FromArgb(targetForm.Jcon.PreDataSet.PresentBodyBackColor);
                    if (targetForm.Jcon.CurRecord.PresentMark)
                    {
                        targetForm.tx_PresentBody.BackColor = System.Drawing.Color.FromArgb(targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2);
                    }
                }

                // "down" hides the body the same way, leaving the subject with its normal or
                // marked background.
                if( targetForm.Jcon.PreDataSet.PresentHidden.Equals("down") )
                {
                    targetForm.lb_SubjectTag.Visible = true;
                    targetForm.lb_BodyTag.Visible = false;
                    targetForm.tx_PresentBody.BackColor = targetForm.tx_PresentBody.ForeColor;
                    targetForm.tx_PresentSubject.BackColor = System.Drawing.Color.FromArgb(targetForm.Jcon.PreDataSet.PresentSubjectBackColor);
                    if (targetForm.Jcon.CurRecord.PresentMark)
                    {
                        targetForm.tx_PresentSubject.BackColor = System.Drawing.Color.FromArgb(targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2);
                    }
                }
            }

            // Record text is stored with bare line feeds, and the text boxes need CR LF pairs to
            // show line breaks.
            targetForm.tx_PresentSubject.Text = targetForm.Jcon.CurRecord.PresentSubject.Replace("\n", "\r\n");
            targetForm.tx_PresentBody.Text = targetForm.Jcon.CurRecord.PresentBody.Replace("\n", "\r\n");
            
            targetForm.cb_PresentMark.Checked = targetForm.Jcon.CurRecord.PresentMark;

            // Stores the shown record's Id in the settings as an int.
            targetForm.Jcon.PreDataSet.PresentCurrentId = (int)targetForm.Jcon.CurRecord.Id;

            // The ID box shows a fixed label for a new record (Id 0), dashes in read-only mode,
            // and the numeric Id otherwise; the dummy box then mirrors that text.
            if (targetForm.Jcon.CurRecord.Id == 0)
            {
                targetForm.tx_ID.Text = "新しい問題";
            }
            else if (targetForm.Jcon.PreDataSet.IsPresentReadOnly)
            {
                targetForm.tx_ID.Text = "------";
            }
            else
            {
                targetForm.tx_ID.Text = targetForm.Jcon.CurRecord.Id.ToString();
            }
            targetForm.tx_dummy.Text = targetForm.tx_ID.Text;
            targetForm.cb_PresentMark.Text = targetForm.Jcon.IniParameter.MARK_TEXT;
            targetForm.LL_Previous.Text = targetForm.Jcon.IniParameter.PREVIOUS_TEXT;
            // All three links start enabled; the blocks below disable them at the first or last
            // record.
            targetForm.LL_Previous.Enabled = true;
            targetForm.LL_Open.Text = targetForm.Jcon.IniParameter.OPEN_TEXT;
            targetForm.LL_Open.Enabled = true;
            targetForm.LL_Next.Text = targetForm.Jcon.IniParameter.NEXT_TEXT;
            targetForm.LL_Next.Enabled = true;

            // In single-box mode, at the first record Previous stays enabled only while the body
            // is showing, since it can still step back to the subject. At the last record with the
            // body showing, Next is allowed only in sequential, unmarked browsing and only when a
            // new record can be inserted.
            if (targetForm.Jcon.PreDataSet.IsPresentSingleTextBox)
            {
                if (targetForm.Jcon.CurRecord.CurrentRowTable.IsCurrentColumnBof)
                {
                    targetForm.LL_Previous.Enabled = targetForm.tx_PresentBody.Visible;
                }
                if (targetForm.Jcon.CurRecord.CurrentRowTable.IsCurrentColumnEof &&
                    targetForm.tx_PresentBody.Visible)
                {
                    if( targetForm.Jcon.PreDataSet.IsPresentSequential &&
                        !targetForm.Jcon.PreDataSet.IsPresentMark )
                    {
                        targetForm.LL_Next.Enabled = targetForm.Jcon.CurRecord.CanInsert;
                    }
                    else
                    {
                        targetForm.LL_Next.Enabled = false;
                    }
                }
            }
            else
            {
                // Two-box mode: Previous is off at the first record, the Open link reads
                // AUTOSLIDE_TEXT for a new record and is disabled when nothing is hidden, and Next
                // at the last record follows the same sequential/insert rule.
                if (targetForm.Jcon.CurRecord.CurrentRowTable.IsCurrentColumnBof)
                {
                    targetForm.LL_Previous.Enabled = false;
                }
                if (targetForm.Jcon.CurRecord.Id == 0)
                {
                    targetForm.LL_Open.Text = targetForm.Jcon.IniParameter.AUTOSLIDE_TEXT;
                }
                if (targetForm.Jcon.PreDataSet.PresentHidden.Equals("nothing"))
                {
                    targetForm.LL_Open.Enabled = false;
                }
                if (targetForm.Jcon.CurRecord.CurrentRowTable.IsCurrentColumnEof)
                {
                    if (targetForm.Jcon.PreDataSet.IsPresentSequential &&
                        !targetForm.Jcon.PreDataSet.IsPresentMark)
                    {
                        targetForm.LL_Next.Enabled = targetForm.Jcon.CurRecord.CanInsert;
                    }
                    else
                    {
                        targetForm.LL_Next.Enabled = false;
                    }
                }
            }

            // Maximum is set before Value so Value never exceeds it. The loop looks up the current
            // Id in ResultArrey; with {"5","9","12"} and Id 9, Value is 2 and the counter reads
            // "2/3". A new record (Id 0) is shown at the end, RowCount.
            if (targetForm.Jcon.CurRecord.CurrentRowTable.RowCount > 0)
            {
                targetForm.pb_Level.Maximum = targetForm.Jcon.CurRecord.CurrentRowTable.RowCount;
                for (int i = 0; i < targetForm.Jcon.CurRecord.CurrentRowTable.ResultArrey.Length; i++)
                {
                    if (targetForm.Jcon.CurRecord.CurrentRowTable.ResultArrey[i].Equals(targetForm.Jcon.CurRecord.Id.ToString()))
                    {
                        targetForm.pb_Level.Value = i + 1;
                    }
                    else if (targetForm.Jcon.CurRecord.Id == 0)
                    {
                        targetForm.pb_Level.Value = targetForm.Jcon.CurRecord.CurrentRowTable.RowCount;
                    }
                }
            }
            else
            {
                // With no rows both bar values are zero, so the counter shows "0/0".
                targetForm.pb_Level.Maximum = 0;
                targetForm.pb_Level.Value = 0;
            }
            targetForm.lb_Counter.Text = targetForm.pb_Level.Value.ToString() + "/" + targetForm.pb_Level.Maximum.ToString();
        }

        /// <summary>
        /// Switches single-box mode between the subject side (isToNext false) and the body side
        /// (isToNext true) of the current record, and swaps the Open link's caption.
        /// </summary>
        public virtual void RefreshControlSingle(bool isToNext, bool isMatagi)
        {
            // Every navigation link and menu item starts disabled; each branch enables only what
            // applies to the side now shown.
            targetForm.LL_Previous.Enabled = false;
            targetForm.mi_movePrevious.Enabled = false;
            targetForm.LL_Next.Enabled = false;
            targetForm.mi_moveNext.Enabled = false;

            if (isToNext)
            {
                if (isMatagi)
                {
                    throw new System.NotImplementedException();
                }
                // On the body side only the body box is visible, and Previous always works because
                // it returns to the subject.
                targetForm.lb_SubjectTag.Visible = false;
                targetForm.lb_BodyTag.Visible = true;
                targetForm.tx_PresentSubject.Visible = targetForm.lb_SubjectTag.Visible;
                targetForm.tx_PresentBody.Visible = targetForm.lb_BodyTag.Visible;
                targetForm.LL_Previous.Enabled = true;
                targetForm.mi_movePrevious.Enabled = true;
                // At the last record Next depends on sequential, unmarked browsing and CanInsert;
                // elsewhere Next is enabled and the insert items follow CanInsert.
                if (targetForm.Jcon.CurRecord.CurrentRowTable.IsCurrentColumnEof)
                {
                    if( targetForm.Jcon.PreDataSet.IsPresentSequential &&
                        !targetForm.Jcon.PreDataSet.IsPresentMark )
                    {
                        targetForm.LL_Next.Enabled = targetForm.Jcon.CurRecord.CanInsert;
                        targetForm.mi_moveNext.Enabled = targetForm.LL_Next.Enabled;
                    }
                    else
                    {
                        targetForm.LL_Next.Enabled = false;
                        targetForm.mi_moveNext.Enabled = false;
                    }
                }
                else
                {
                    targetForm.mi_insertEof.Enabled = targetForm.Jcon.CurRecord.CanInsert;
                    targetForm.mi_insert.Enabled = targetForm.Jcon.CurRecord.CanInsert;
                    targetForm.LL_Next.Enabled = true;
                    targetForm.mi_moveNext.Enabled = true;
                }
            }
            else
            {
                if (isMatagi)
                {
                    throw new System.NotImplementedException();
                }
                // On the subject side Next always works because it reveals the body; Previous is
                // off only at the first record.
                targetForm.lb_SubjectTag.Visible = true;
                targetForm.lb_BodyTag.Visible = false;
                targetForm.tx_PresentSubject.Visible = targetForm.lb_SubjectTag.Visible;
                targetForm.tx_PresentBody.Visible = targetForm.lb_BodyTag.Visible;
                targetForm.LL_Next.Enabled = true;
                targetForm.mi_moveNext.Enabled = true;
                if (targetForm.Jcon.CurRecord.CurrentRowTable.IsCurrentColumnBof)
                {
                    targetForm.LL_Previous.Enabled = false;
                    targetForm.mi_movePrevious.Enabled = false;
                }
                else
                {
                    targetForm.LL_Previous.Enabled = true;
                    targetForm.mi_movePrevious.Enabled = true;
                }
            }

            // The Open link alternates each call: if it reads AUTOSLIDE_TEXT it becomes OPEN_TEXT,
            // and any other text becomes AUTOSLIDE_TEXT.
            if (targetForm.LL_Open.Text.Equals(targetForm.Jcon.IniParameter.AUTOSLIDE_TEXT))
            {
                targetForm.LL_Open.Text = targetForm.Jcon.IniParameter.OPEN_TEXT;
            }
            else
            {
                targetForm.LL_Open.Text = targetForm.Jcon.IniParameter.AUTOSLIDE_TEXT;
            }
        }

        public void ResizeTextBox1()
        {
            // Single-box layout: subject height is panel2 minus panel3 minus the margin, e.g. 400
            // - 40 - 4 = 356.
            targetForm.tx_PresentSubject.Height = targetForm.panel2.Height - targetForm.panel3.Height - mgnHight;
        }
        
        public void ResizeTextBox2()
        {
            // Default half split: with panel2 400, panel3 40 and margin 4, heightMax is 360/2 - 2
            // = 178 and heightMax2 is 360.
            int heightMax = (targetForm.panel2.Height - targetForm.panel3.Height) /2 - mgnHight/2;
            int heightMax2 = targetForm.panel2.Height - targetForm.panel3.Height;

            // A saved subject height is used only when it is above zero and below the full
            // available height (360 in that example); otherwise the half split applies.
            if (targetForm.Jcon.PreDataSet.PresentSubjectHeight > 0
                && targetForm.Jcon.PreDataSet.PresentSubjectHeight < heightMax2)
            {
                targetForm.tx_PresentSubject.Height = targetForm.Jcon.PreDataSet.PresentSubjectHeight;
            }
            else
            {
                targetForm.tx_PresentSubject.Height = heightMax;
            }
        }
        #endregion

        #region メニューのアイテム初期化
        /// <summary>
        /// Rebuilds menus that depend on settings: file history, header index, font-size checks,
        /// display mode, read-only and free-edition limits.
        /// </summary>
        public virtual void RefreshMenu()
        {
            // History stays disabled unless the config holds at least one history row.
            targetForm.mi_fileHistory.Enabled = false;

            if (targetForm.AConfig.FileHistorys != null && targetForm.AConfig.FileHistorys.Rows.Count > 0)
            {
                targetForm.mi_fileHistory.Enabled = true;

                // After the history entries are added, a separator, a clear-all item, another
                // separator and an Open item are appended.
                targetForm.eventHandler.AddHistoryIndex(targetForm.mi_fileHistory);

                System.Windows.Forms.MenuItem WorkMenuItem = new MenuItem();
                WorkMenuItem.Text = "-";
                WorkMenuItem.Enabled = true;
                targetForm.mi_fileHistory.MenuItems.Add(WorkMenuItem);

                WorkMenuItem = new MenuItem();
                WorkMenuItem.Text = "全履歴を削除";
                WorkMenuItem.Click += new System.EventHandler(targetForm.mi_fileHistoryCleanUp_Click);
                WorkMenuItem.Enabled = true;
                targetForm.mi_fileHistory.MenuItems.Add(WorkMenuItem);

                WorkMenuItem = new MenuItem();
                WorkMenuItem.Text = "-";
                WorkMenuItem.Enabled = true;
                targetForm.mi_fileHistory.MenuItems.Add(WorkMenuItem);

                WorkMenuItem = new MenuItem();
                WorkMenuItem.Text = "開く";
                WorkMenuItem.Click += new System.EventHandler (targetForm.mi_openFile_Click);
                WorkMenuItem.Enabled = true;
                targetForm.mi_fileHistory.MenuItems.Add(WorkMenuItem);
            }
            targetForm.mi_openFile.Enabled = true;
            
            targetForm.mi_newFile.Enabled = true;
            // Save is disabled in read-only mode, and for a new record (Id 0) unless browsing is
            // sequential and not limited to marked records.
            if (targetForm.Jcon.PreDataSet.IsPresentReadOnly)
            {
                targetForm.mi_saveFile.Enabled = false;
            }
            else
            {
                targetForm.mi_saveFile.Enabled = true;
            }
            if (targetForm.Jcon.CurRecord.Id == 0)
            {
                if (!targetForm.Jcon.PreDataSet.IsPresentSequential ||
                     targetForm.Jcon.PreDataSet.IsPresentMark)
                {
                    targetForm.mi_saveFile.Enabled = false;
                }
            }

            targetForm.mi_saveAsFile.Enabled = true;
            targetForm.mi_exit.Enabled = true;

            // The header index menu is filled first; the create-index item is appended only when
            // the current table has rows.
            targetForm.eventHandler.AddHeaderIndex(targetForm.mi_moveHeaderIndex, true);

            if (targetForm.Jcon.CurRecord.CurrentRowTable.RowCount > 0)
            {
                System.Windows.Forms.MenuItem WorkMenuItem = new MenuItem();
                WorkMenuItem.Text = "-";
                WorkMenuItem.Enabled = true;
                targetForm.mi_moveHeaderIndex.MenuItems.Add(WorkMenuItem);

                WorkMenuItem = new MenuItem();
                WorkMenuItem.Text = "目次を作成";
                WorkMenuItem.Click += new System.EventHandler(targetForm.mi_createHeaderIndex_Click);
                WorkMenuItem.Enabled = true;
                targetForm.mi_moveHeaderIndex.MenuItems.Add(WorkMenuItem);
            }

            // All ten size items are cleared, then each is checked only when the subject font size
            // Equals its literal, 8 through 17 for items 1 to 10; any other size leaves none
            // checked.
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
            if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals(8))
            {
                targetForm.mi_fontSize1.Checked = true;
            }
            if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals(9))
            {
                targetForm.mi_fontSize2.Checked = true;
            }
            if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals(10))
            {
                targetForm.mi_fontSize3.Checked = true;
            }
            if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals(11))
            {
                targetForm.mi_fontSize4.Checked = true;
            }
            if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals(12))
            {
                targetForm.mi_fontSize5.Checked = true;
            }
            if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals(13))
            {
                targetForm.mi_fontSize6.Checked = true;
            }
            if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals(14))
            {
                targetForm.mi_fontSize7.Checked = true;
            }
            if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals(15))
            {
                targetForm.mi_fontSize8.Checked = true;
            }
            if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals(16))
            {
                targetForm.mi_fontSize9.Checked = true;
            }
            if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals(17))
            {
                targetForm.mi_fontSize10.Checked = true;
            }

            // Display-mode checks are exclusive: single-box takes precedence over the hidden
            // setting, and an unrecognised hidden value leaves all unchecked.
            targetForm.mi_setTextBox1.Enabled = true;
            targetForm.mi_setTextBox1.Checked = false;
            targetForm.mi_hiddenTop.Checked = false;
            targetForm.mi_hiddenBottom.Checked = false;
            targetForm.mi_hiddenNothing.Checked = false;
            if (targetForm.Jcon.PreDataSet.IsPresentSingleTextBox)
            {
                targetForm.mi_setTextBox1.Checked = true;
            }
            else if (targetForm.Jcon.PreDataSet.PresentHidden.Equals("up"))
            {
                targetForm.mi_hiddenTop.Checked = true;
            }
            else if (targetForm.Jcon.PreDataSet.PresentHidden.Equals("down"))
            {
                targetForm.mi_hiddenBottom.Checked = true;
            }
            else if (targetForm.Jcon.PreDataSet.PresentHidden.Equals("nothing"))
            {
                targetForm.mi_hiddenNothing.Checked = true;
            }

            targetForm.mi_orikaesi.Checked = targetForm.Jcon.PreDataSet.IsPresentOrikaesi;

            // The marked-records item is enabled according to ErrorCheck.HasMarked for the current
            // controller.
            targetForm.mi_markedRecords.Enabled = ErrorCheck.HasMarked(targetForm.Jcon, true);

            // Free editions disable file creation, saving, export, search, font and layout
            // options; the font item is changed only on PDA builds in either branch.
            if (targetForm.IsFreeProduct)
            {
                targetForm.mi_newFile.Enabled = false;
                targetForm.mi_saveAsFile.Enabled = false;
                targetForm.mi_saveFile.Enabled = false;
                targetForm.mi_exportCSVsjis.Enabled = false;
                targetForm.mi_exportCSVutf8.Enabled = false;
                targetForm.mi_search.Enabled = false;
                if (targetForm.IsPda)
                {
                    targetForm.mi_font.Enabled = false;
                }
                targetForm.mi_fontSize.Enabled = false;
                targetForm.mi_setTextBox1.Enabled = false;
                targetForm.mi_readOnly.Enabled = false;
            }
            else
            {
                targetForm.mi_newFile.Enabled = true;
                targetForm.mi_saveAsFile.Enabled = true;
                targetForm.mi_exportCSVsjis.Enabled = true;
                targetForm.mi_exportCSVutf8.Enabled = true;
                targetForm.mi_search.Enabled = true;
                if (targetForm.IsPda)
                {
                    targetForm.mi_font.Enabled = true;
                }
                targetForm.mi_fontSize.Enabled = true;
                targetForm.mi_setTextBox1.Enabled = true;
                targetForm.mi_readOnly.Enabled = true;
            }

            // Read-only mode disables all four editing items; RefreshMenu(bool) later decides them
            // again.
            if (targetForm.Jcon.PreDataSet.IsPresentReadOnly)
            {
                targetForm.mi_insertEof.Enabled = false;
                targetForm.mi_insert.Enabled = false;
                targetForm.mi_delete.Enabled = false;
                targetForm.mi_update.Enabled = false;
            }
            targetForm.mi_readOnly.Checked = targetForm.Jcon.PreDataSet.IsPresentReadOnly;
        }

        /// <summary>
        /// Updates the record-dependent menu items after every move; the full rebuild runs only
        /// when isParamChanged is true.
        /// </summary>
        public virtual void RefreshMenu(bool isParamChanged)
        {
            if (isParamChanged)
            {
                RefreshMenu();
            }
            // Insert and delete are disabled first, then enabled only for an existing record,
            // outside read-only mode, during sequential unmarked browsing. Update follows
            // CanUpdate except in read-only mode.
            targetForm.mi_insertEof.Enabled = false;
            targetForm.mi_insert.Enabled = false;
            targetForm.mi_delete.Enabled = false;

            targetForm.mi_update.Enabled = targetForm.Jcon.CurRecord.CanUpdate;
            if (targetForm.Jcon.PreDataSet.IsPresentReadOnly)
            {
                targetForm.mi_update.Enabled = false;
            }
            else if(targetForm.Jcon.CurRecord.Id != 0)
            {
                if (targetForm.Jcon.PreDataSet.IsPresentSequential &&
                    !targetForm.Jcon.PreDataSet.IsPresentMark)
                {
                    if (targetForm.Jcon.CurRecord.CanInsert)
                    {
                        targetForm.mi_insertEof.Enabled = targetForm.Jcon.CurRecord.CanInsert;
                        targetForm.mi_insert.Enabled = targetForm.Jcon.CurRecord.CanInsert;
                    }
                    targetForm.mi_delete.Enabled = true;
                }
            }

            targetForm.mi_movePrevious.Enabled = true;
            targetForm.mi_moveNext.Enabled = true;

            // Previous is off at the first record; Next at the last record is allowed only when a
            // new record could be appended in sequential unmarked browsing.
            if (targetForm.Jcon.CurRecord.CurrentRowTable.IsCurrentColumnBof)
            {
                targetForm.mi_movePrevious.Enabled = false;
            }
            if (targetForm.Jcon.CurRecord.CurrentRowTable.IsCurrentColumnEof)
            {
                if (targetForm.Jcon.PreDataSet.IsPresentSequential &&
                    !targetForm.Jcon.PreDataSet.IsPresentMark)
                {
                    targetForm.mi_moveNext.Enabled = targetForm.Jcon.CurRecord.CanInsert;
                }
                else
                {
                    targetForm.mi_moveNext.Enabled = false;
                }
            }

            targetForm.mi_moveBof.Enabled = true;
            targetForm.mi_moveEof.Enabled = true;

            // Jumping to first or last needs at least one row.
            if (targetForm.Jcon.CurRecord.CurrentRowTable.RowCount == 0)
            {
                targetForm.mi_moveBof.Enabled = false;
                targetForm.mi_moveEof.Enabled = false;
            }

            // The header index item is enabled only if RefreshMenu put at least one entry under
            // it.
            targetForm.mi_moveHeaderIndex.Enabled = false;
            if(targetForm.mi_moveHeaderIndex.MenuItems.Count > 0)
            {
                targetForm.mi_moveHeaderIndex.Enabled = true;
            }

            if (targetForm.Jcon.CurRecord.CurrentRowTable.RowCount > 0)
            {
                targetForm.mi_search.Enabled = true;
            }
            else
            {
                targetForm.mi_search.Enabled = false;
            }

            targetForm.mi_markedRecords.Checked = targetForm.Jcon.PreDataSet.IsPresentMark;

            targetForm.mi_random.Enabled = true;

            // Random order is blocked when the index table has fewer than two rows while browsing
            // is sequential; the check mark shows random mode, the inverse of IsPresentSequential.
            if (targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME].Rows.Count < 2
                && targetForm.Jcon.PreDataSet.IsPresentSequential)
            {
                targetForm.mi_random.Enabled = false;
            }

            if (targetForm.Jcon.PreDataSet.IsPresentSequential)
            {
                targetForm.mi_random.Checked = false;
            }
            else
            {
                targetForm.mi_random.Checked = true;
            }

            // CSV export needs a non-free edition and at least one row in the index table.
            if (!targetForm.IsFreeProduct &&
                 targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME].Rows.Count > 0)
            {
                targetForm.mi_exportCSVsjis.Enabled = true;
                targetForm.mi_exportCSVutf8.Enabled = true;
            }
            else
            {
                targetForm.mi_exportCSVsjis.Enabled = false;
                targetForm.mi_exportCSVutf8.Enabled = false;
            }
        }
        #endregion

        #region キャレットの位置を保存
        /// <summary>
        /// System.Windows.Forms.TextBox.SelectionStartはLinefeedを１文字に数えるので\r\nとなる改行の\rに値がかぶる
        /// </summary>
        public virtual void SetCaretInfo()
        {
            //textbox1のcount
            SubjectBofStart = GetBofStart(targetForm.tx_PresentSubject.Text);
            // Each text box gets a first segment from its start up to the first targetPeriod, and
            // a last segment from after the second-to-last separator to the end. For "ab。cd。" with
            // targetPeriod "。": Bof is 0..2 ("ab") and Eof is 3..6 ("cd。").
            SubjectBofEnd = GetBofEnd(targetForm.tx_PresentSubject.Text);
            SubjectEofStart = GetEofStart(targetForm.tx_PresentSubject.Text);
            SubjectEofEnd = GetEofEnd(targetForm.tx_PresentSubject.Text);
            // When a segment's text equals targetPeriod itself, its end is moved back to its
            // start, leaving a zero-width range. The Length check keeps Substring away from the -1
            // values returned for empty text.
            if (targetForm.tx_PresentSubject.Text.Length > 0
                && targetForm.tx_PresentSubject.Text.Substring(SubjectBofStart, SubjectBofEnd - SubjectBofStart).Equals(targetPeriod))
            {
                SubjectBofEnd = SubjectBofStart;
            }

            if (targetForm.tx_PresentSubject.Text.Length > 0
                && targetForm.tx_PresentSubject.Text.Substring(SubjectEofStart, SubjectEofEnd - SubjectEofStart).Equals(targetPeriod))
            {
                SubjectEofEnd = SubjectEofStart;
            }

            //textbox2のcount
            BodyBofStart = GetBofStart(targetForm.tx_PresentBody.Text);
            BodyBofEnd = GetBofEnd(targetForm.tx_PresentBody.Text);
            BodyEofStart = GetEofStart(targetForm.tx_PresentBody.Text);
            BodyEofEnd = GetEofEnd(targetForm.tx_PresentBody.Text);

            // The same range calculation and collapse as for the subject, applied to the body
            // text.
            if (targetForm.tx_PresentBody.Text.Length > 0
                && targetForm.tx_PresentBody.Text.Substring(BodyBofStart, BodyBofEnd - BodyBofStart).Equals(targetPeriod))
            {
                BodyBofEnd = BodyBofStart;
            }

            if (targetForm.tx_PresentBody.Text.Length > 0
                && targetForm.tx_PresentBody.Text.Substring(BodyEofStart, BodyEofEnd - BodyEofStart).Equals(targetPeriod))
            {
                BodyEofEnd = BodyEofStart;
            }
        }

        /// <summary>
        /// Start of the first segment: 0 for any non-empty text, -1 for empty text.
        /// </summary>
        private int GetBofStart(string contents)
        {
            int caretIndex = -1;
            if (contents.Length > 0)
            {
                caretIndex = 0;
            }
            return caretIndex;
        }

        /// <summary>
        /// End of the first segment: the index of the first targetPeriod, or the full length when
        /// the text has none. For "ab。cd" this is 2; for "abc" it is 3; empty text gives -1.
        /// </summary>
        private int GetBofEnd(string contents)
        {
            int caretIndex = -1;
            if (contents.Length > 0)
            {
                caretIndex = contents.IndexOf(targetPeriod);
                if (caretIndex <= -1)
                {
                    caretIndex = contents.Length;
                }
            }
            return caretIndex;
        }

        /// <summary>
        /// Start of the last segment, found from a working copy so the trailing separator can be
        /// removed without touching the input.
        /// </summary>
        private int GetEofStart(string contents)
        {
            string wkCont = contents;
            int caretIndex = -1;
            if (wkCont.Length > 0)
            {
                // With no separator anywhere, the last segment is the whole text and starts at 0.
                if (wkCont.LastIndexOf(targetPeriod) > -1)
                {
                    // Reads the final targetPeriodLength characters to test whether the text ends
                    // with the separator.
                    string tmp = contents.Substring(wkCont.Length - targetPeriodLength, targetPeriodLength);
                    if (tmp == targetPeriod)
                    {
                        // A trailing separator is removed so the search finds the one before it.
                        // In "ab。cd。" removing index 5 leaves "ab。cd"; the remaining separator at
                        // 2 gives a start of 3.
                        wkCont = wkCont.Remove(wkCont.LastIndexOf(targetPeriod), targetPeriodLength);
                        // When no separator remains, or it sits at index 0, the start falls back
                        // to 0.
                        if (wkCont.LastIndexOf(targetPeriod) > 0)
                        {
                            caretIndex = wkCont.LastIndexOf(targetPeriod) + targetPeriodLength;
                        }
                        else
                        {
                            caretIndex = GetBofStart(wkCont);
                        }
                    }
                    else
                    {
                        // Text that does not end with the separator starts its last segment just
                        // after the final separator: "ab。cd" gives 3.
                        caretIndex = wkCont.LastIndexOf(targetPeriod) + targetPeriodLength;
                    }
                }
                else
                {
                    caretIndex = GetBofStart(wkCont);
                }
            }
            return caretIndex;
        }

        /// <summary>
        /// End of the last segment: the text length, or -1 for empty text.
        /// </summary>
        private int GetEofEnd(string contents)
        {
            int caretIndex = -1;
            if (contents.Length > 0)
            {
                caretIndex = contents.Length;
            }
            return caretIndex;
        }
        #endregion
    }
}
