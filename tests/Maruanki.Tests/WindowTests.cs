/*
 * Runs the real window on its own STA thread and drives it through its eventHandler methods,
 * checking the controls and the Container behind form.Jcon. WindowFixture starts Program.Main once
 * and waits for the PagingForm's handle. All tests share that one form, so each starts with
 * NewFile. All form access goes through Ui, which runs on the window thread. Modal handles dialogs
 * that a handler opens, using a timer that fires inside the dialog's message loop.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Jupiter;
using JupiterWin;
using Xunit;

namespace Maruanki.Tests
{
	/// <summary>
	/// 起動したまる暗記のウィンドウ。Presen と EventHandler はプロセスに一つなので、テストはこれを共有する。
	/// </summary>
	public class WindowFixture
	{
		public readonly PagingForm Form;

		public WindowFixture()
		{
			// Main is not public, so it is called by reflection. Application.Run then blocks this
			// thread for the life of the form.
			Thread thread = new Thread(() => typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
			// WinForms needs a single-threaded apartment, which Main's STAThread attribute gives
			// on a normal start.
			thread.SetApartmentState(ApartmentState.STA);
			// A background thread does not keep the test process alive after the tests end.
			thread.IsBackground = true;
			thread.Start();
			// Polls up to 300 times at 100 ms intervals, about 30 seconds, for a PagingForm whose
			// handle exists, since Invoke needs a handle. If none appears, Form stays null and
			// each test's constructor fails.
			for (int i = 0; i < 300 && Form == null; i++)
			{
				Thread.Sleep(100);
				Form = Application.OpenForms.OfType<PagingForm>().FirstOrDefault(f => f.IsHandleCreated);
			}
		}
	}

	public class WindowTests : IClassFixture<WindowFixture>, IDisposable
	{
		readonly PagingForm form;
		readonly string folder = Path.Combine(Path.GetTempPath(), "maruanki-" + Guid.NewGuid().ToString("N"));

		public WindowTests(WindowFixture fixture)
		{
			form = fixture.Form;
			Assert.NotNull(form);
			Directory.CreateDirectory(folder);
		}

		public void Dispose()
		{
			Directory.Delete(folder, true);
		}

		#region ヘルパー
		/// <summary>ウィンドウのスレッドで実行する</summary>
		void Ui(Action action)
		{
			// Invoke runs the action synchronously on the window thread and rethrows its exception
			// here, so a failed assert inside fails the test.
			form.Invoke(action);
		}

		/// <summary>保存を尋ねずに新規作成する</summary>
		void NewFile(params string[] subjects)
		{
			form.Jcon.CurRecord = null;
			form.eventHandler.mi_newFile_Click();
			foreach (string subject in subjects)
			{
				// Each subject goes through the same steps as a user: go to the end, type both
				// panes, then update.
				form.eventHandler.mi_insertEof_Click();
				form.tx_PresentSubject.Text = subject;
				form.tx_PresentBody.Text = "answer of " + subject;
				form.eventHandler.mi_update_Click();
			}
		}

		DataTable Data()
		{
			return form.Jcon.PreDataSet.CurrentDataSet.Tables[form.Jcon.IniParameter.DATATABLE_NAME];
		}

		long[] IndexIds()
		{
			return form.Jcon.PreDataSet.CurrentDataSet.Tables[form.Jcon.IniParameter.INDEX_DATATABLE_NAME].Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r[0])).ToArray();
		}

		bool Hidden(TextBox textBox)
		{
			// A pane counts as hidden when its text is painted in its background colour.
			return textBox.BackColor == textBox.ForeColor;
		}

		/// <summary>open が開くモーダル画面で action を実行してから、その画面を閉じる</summary>
		void Modal(Action open, Action<Form> action)
		{
			Exception error = null;
			// A WinForms timer ticks on the UI thread inside the dialog's own message loop, which
			// is needed because open blocks until the dialog closes.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += (sender, e) =>
			{
				timer.Stop();
				// The newest open form other than the main window is taken as the dialog just
				// shown.
				Form modal = Application.OpenForms.Cast<Form>().Last(f => f != form);
				try
				{
					action(modal);
				}
				catch (Exception ex)
				{
					// The error is kept and asserted after open returns, and the dialog is closed
					// either way so that open can return.
					error = ex;
				}
				modal.Close();
			};
			timer.Start();
			open();
			// Stopping again covers the case where open showed no dialog, so a later tick cannot
			// close another form.
			timer.Stop();
			Assert.Null(error);
		}

		/// <summary>検索画面を開き、開いている間に action を実行する</summary>
		void Search(Action<SearchForm> action)
		{
			Modal(form.eventHandler.mi_search_Click, modal => action((SearchForm)modal));
		}
		#endregion

		[Fact]
		public void Starts_on_a_new_empty_file()
		{
			Ui(() =>
			{
				Assert.Equal("無題", form.Text);
				Assert.Equal("まる暗記  Ver2.2.2", form.FormTitle);
				Assert.NotNull(form.Icon);
				Assert.Equal(20, form.Jcon.IniParameter.Max_Records);
				Assert.Equal(form.LimitedRecords, form.InitialMaxRecords);
				// The license key item is not attached to any menu. A null Parent counts as having
				// no items.
				Assert.DoesNotContain(form.mi_licenseKey, form.mi_licenseKey.Parent?.MenuItems.Cast<MenuItem>() ?? new MenuItem[0]);
				NewFile();
				// The body pane reaches exactly down to panel3. A new file shows only the new
				// slot, with counter 0/0 and backward moves disabled.
				Assert.Equal(form.panel3.Top, form.tx_PresentBody.Bottom);
				Assert.Equal("新しい問題", form.tx_ID.Text);
				Assert.Equal("0/0", form.lb_Counter.Text);
				Assert.False(form.LL_Previous.Enabled);
				Assert.False(form.mi_moveBof.Enabled);
			});
		}

		[Fact]
		public void Typing_a_question_and_moving_on_stores_it()
		{
			Ui(() =>
			{
				NewFile();
				// The text box uses CRLF while the table stores LF. Moving on with LL_Next saves
				// the typed question and lands on the new slot, with counter 1/1.
				form.tx_PresentSubject.Text = "apple\r\nline 2";
				form.tx_PresentBody.Text = "ringo";
				form.eventHandler.LL_Next_Click();
				Assert.Equal("apple\nline 2", Data().Rows[0]["data_subject"]);
				Assert.Equal("新しい問題", form.tx_ID.Text);
				Assert.Equal("1/1", form.lb_Counter.Text);
				Assert.True(form.HasDataChanges);

				// Going back turns LF into CRLF again for display. mi_update_Click stores the edit
				// without moving.
				form.eventHandler.LL_Previous_Click();
				Assert.Equal("1", form.tx_ID.Text);
				Assert.Equal("apple\r\nline 2", form.tx_PresentSubject.Text);
				form.tx_PresentBody.Text = "りんご";
				form.eventHandler.mi_update_Click();
				Assert.Equal("りんご", Data().Rows[0]["data_body"]);
			});
		}

		[Fact]
		public void Moves_to_the_first_previous_next_and_last_question()
		{
			Ui(() =>
			{
				NewFile("q1", "q2", "q3");
				form.eventHandler.mi_moveBof_Click();
				Assert.Equal("1", form.tx_ID.Text);
				Assert.Equal("1/3", form.lb_Counter.Text);
				Assert.False(form.BT_Previous.Enabled);
				form.eventHandler.KeysRight();
				Assert.Equal("2/3", form.lb_Counter.Text);
				// pb_Level follows the position: 2 at the second of three questions.
				Assert.Equal(2, form.pb_Level.Value);
				form.eventHandler.mi_moveEof_Click();
				Assert.Equal("3", form.tx_ID.Text);
				form.eventHandler.mi_movePrevious_Click();
				Assert.Equal("q2", form.tx_PresentSubject.Text);
				form.eventHandler.mi_moveEof_Click();
				// Next from the last question reaches the new slot, and Previous from there
				// returns to 3.
				form.eventHandler.mi_moveNext_Click();
				Assert.Equal("新しい問題", form.tx_ID.Text);
				form.eventHandler.mi_movePrevious_Click();
				Assert.Equal("3", form.tx_ID.Text);
			});
		}

		[Fact]
		public void Open_shows_the_hidden_answer_then_moves_on()
		{
			Ui(() =>
			{
				NewFile("q1", "q2");
				form.eventHandler.mi_moveBof_Click();
				// The body starts hidden. The first Open click reveals it and relabels the button
				// with AUTOSLIDE_TEXT. The second click moves on and hides the body again.
				Assert.True(Hidden(form.tx_PresentBody));
				Assert.Equal("答えを見る", form.BT_Open.Text);
				form.eventHandler.LL_Open_Click();
				Assert.False(Hidden(form.tx_PresentBody));
				Assert.Equal("answer of q1", form.tx_PresentBody.Text);
				Assert.Equal(form.Jcon.IniParameter.AUTOSLIDE_TEXT, form.BT_Open.Text);
				form.eventHandler.LL_Open_Click();
				Assert.Equal("2", form.tx_ID.Text);
				Assert.True(Hidden(form.tx_PresentBody));
			});
		}

		[Fact]
		public void Insert_before_adds_a_question_in_front_of_the_current_one()
		{
			Ui(() =>
			{
				NewFile("q1", "q2");
				form.eventHandler.mi_moveEof_Click();
				Assert.True(form.mi_insert.Enabled);
				// Inserting before 2 gives id 3, which shows HINT_SUBJECT and sits second in the
				// index, hence the counter 2/3.
				form.eventHandler.mi_insert_Click();
				Assert.Equal("3", form.tx_ID.Text);
				Assert.Equal(CurrentRecord.HINT_SUBJECT, form.tx_PresentSubject.Text);
				Assert.Equal(new long[] { 1, 3, 2 }, IndexIds());
				Assert.Equal("2/3", form.lb_Counter.Text);
			});
		}

		[Fact]
		public void Mark_and_marked_only_questions()
		{
			Ui(() =>
			{
				NewFile("q1", "q2", "q3");
				Assert.False(form.mi_markedRecords.Enabled);
				form.eventHandler.mi_moveBof_Click();
				form.eventHandler.mi_moveNext_Click();
				form.cb_PresentMark.Checked = true;
				// The click handler is what writes data_mark and recolours the subject with
				// DEF_MARKED_COLOR2.
				form.eventHandler.cb_PresentMark_Click();
				Assert.Equal(true, Data().Rows[1]["data_mark"]);
				Assert.Equal(Color.FromArgb(form.Jcon.IniParameter.DEF_MARKED_COLOR2), form.tx_PresentSubject.BackColor);
				Assert.True(form.mi_markedRecords.Enabled);

				// Marked-only mode narrows the index to id 2 and jumps there, and appending at the
				// end is disabled. All-records mode restores 1,2,3.
				form.eventHandler.mi_markedRecords_Click();
				Assert.True(form.mi_markedRecords.Checked);
				Assert.Equal(new long[] { 2 }, IndexIds());
				Assert.Equal("2", form.tx_ID.Text);
				Assert.False(form.mi_insertEof.Enabled);
				form.eventHandler.mi_allRecords_Click();
				Assert.Equal(new long[] { 1, 2, 3 }, IndexIds());
				Assert.False(form.mi_markedRecords.Checked);
			});
		}

		[Fact]
		public void Random_order_and_back()
		{
			Ui(() =>
			{
				NewFile("q1", "q2", "q3", "q4");
				// Random order keeps every id (compared after sorting) and shows the index's first
				// id.
				form.eventHandler.mi_random_Click();
				Assert.True(form.mi_random.Checked);
				Assert.Equal(new long[] { 1, 2, 3, 4 }, IndexIds().OrderBy(i => i));
				Assert.Equal(IndexIds()[0].ToString(), form.tx_ID.Text);
				form.eventHandler.mi_sequential_Click();
				Assert.False(form.mi_random.Checked);
				Assert.Equal(new long[] { 1, 2, 3, 4 }, IndexIds());

				// OnKeyDown is protected, so reflection sends Ctrl+R. Two presses turn random on
				// and off and restore sequential order.
				MethodInfo keyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
				keyDown.Invoke(form, new object[] { new KeyEventArgs(Keys.Control | Keys.R) });
				Assert.True(form.mi_random.Checked);
				keyDown.Invoke(form, new object[] { new KeyEventArgs(Keys.Control | Keys.R) });
				Assert.False(form.mi_random.Checked);
				Assert.Equal(new long[] { 1, 2, 3, 4 }, IndexIds());
			});
		}

		[Fact]
		public void Screen_modes_hide_the_chosen_pane()
		{
			Ui(() =>
			{
				NewFile("q1", "q2");
				form.eventHandler.mi_moveBof_Click();
				// This mode shows one pane at a time: the body stays hidden until Open, and then
				// the subject is hidden instead.
				form.eventHandler.mi_setTextBox1_Click();
				Assert.True(form.mi_setTextBox1.Checked);
				Assert.False(form.tx_PresentBody.Visible);
				form.eventHandler.LL_Open_Click();
				Assert.True(form.tx_PresentBody.Visible);
				Assert.False(form.tx_PresentSubject.Visible);

				// Top hides the subject and Bottom hides the body. Nothing hides neither pane and
				// disables Open.
				form.eventHandler.mi_hiddenTop_Click();
				Assert.True(form.mi_hiddenTop.Checked);
				Assert.True(Hidden(form.tx_PresentSubject));
				Assert.False(Hidden(form.tx_PresentBody));
				form.eventHandler.mi_hiddenNothing_Click();
				Assert.False(Hidden(form.tx_PresentSubject) || Hidden(form.tx_PresentBody));
				Assert.False(form.BT_Open.Enabled);
				form.eventHandler.mi_hiddenBottom_Click();
				Assert.True(form.mi_hiddenBottom.Checked);
				Assert.True(Hidden(form.tx_PresentBody));
			});
		}

		[Fact]
		public void Font_size_read_only_and_word_wrap_settings()
		{
			Ui(() =>
			{
				NewFile("q1", "q2");
				form.eventHandler.mi_fontSize10_Click();
				// After a font size change, the layout still ends the body at panel3. Size 10
				// gives 17 pt and size 1 gives 8 pt, and only one size item stays checked.
				Assert.Equal(form.panel3.Top, form.tx_PresentBody.Bottom);
				Assert.Equal(17f, form.tx_PresentSubject.Font.Size);
				Assert.Equal(17f, form.tx_PresentBody.Font.Size);
				Assert.True(form.mi_fontSize10.Checked);
				form.eventHandler.mi_fontSize1_Click();
				Assert.Equal(8f, form.tx_PresentBody.Font.Size);
				Assert.False(form.mi_fontSize10.Checked);

				Assert.True(form.tx_PresentSubject.WordWrap);
				// Each click toggles WordWrap on both panes together with the menu check.
				form.eventHandler.mi_orikaesi_Click();
				Assert.False(form.tx_PresentSubject.WordWrap);
				Assert.False(form.mi_orikaesi.Checked);
				form.eventHandler.mi_orikaesi_Click();
				Assert.True(form.tx_PresentBody.WordWrap);

				form.eventHandler.mi_moveBof_Click();
				// Read-only shows "------" as the ID and disables editing menus. On moving, the
				// subject edit is dropped but the mark is stored.
				form.eventHandler.mi_readOnly_Click();
				Assert.True(form.mi_readOnly.Checked);
				Assert.Equal("------", form.tx_ID.Text);
				Assert.False(form.mi_insertEof.Enabled || form.mi_delete.Enabled || form.mi_saveFile.Enabled);
				form.tx_PresentSubject.Text = "edited";
				form.cb_PresentMark.Checked = true;
				form.eventHandler.mi_moveNext_Click();
				Assert.Equal("q1", Data().Rows[0]["data_subject"]);
				Assert.Equal(true, Data().Rows[0]["data_mark"]);
				form.eventHandler.mi_readOnly_Click();
				// Leaving read-only shows the current question, 2.
				Assert.Equal("2", form.tx_ID.Text);
			});
		}

		[Fact]
		public void The_ID_box_and_the_table_of_contents_jump_to_a_question()
		{
			Ui(() =>
			{
				NewFile("Chapter A\nq1", "Chapter B\nq2", "q3");
				form.tx_ID.Text = "2";
				// The ID box jumps to the typed id. "1.5" opens a dialog, which Modal closes, and
				// the question stays the same.
				form.eventHandler.tx_IDSearch();
				Assert.Equal("Chapter B\r\nq2", form.tx_PresentSubject.Text);
				form.tx_ID.Text = "1.5";
				Modal(form.eventHandler.tx_IDSearch, modal => { });
				Assert.Equal("Chapter B\r\nq2", form.tx_PresentSubject.Text);

				DataSet ds = form.Jcon.PreDataSet.CurrentDataSet;
				DataTable header = Controller.GetHeaderIndexTable(form.Jcon);
				// The header table replaces any copy stored under the same name before
				// RefreshInitial builds the contents menu from it.
				ds.Tables.Remove(header.TableName);
				ds.Tables.Add(header);
				form.presen.RefreshInitial(false, false, true);
				MenuItem[] items = form.mi_moveHeaderIndex.MenuItems.Cast<MenuItem>().ToArray();
				// The menu lists the headers, then a separator and a create item. q3 has no header
				// line.
				Assert.Equal(new[] { "Chapter A", "Chapter B", "-", "目次を作成" }, items.Select(m => m.Text));
				form.eventHandler.mi_moveHeaderIndex_Click(items[0]);
				Assert.Equal("1", form.tx_ID.Text);
			});
		}

		[Fact]
		public void The_search_window_filters_and_jumps()
		{
			// The values are copied out while the dialog is open and asserted after it closes.
			int all = 0, found = 0, subjectWidth = 0, bodyWidth = 0, gridWidth = 0;
			Ui(() =>
			{
				NewFile("apple", "banana", "cherry pie");
				Search(search =>
				{
					all = search.resultTable.Rows.Count;
					search.tx_KeyWord.Text = "of b";
					// Typing refilters the grid at once: "of b" matches only banana's body.
					found = ((DataTable)search.dg_SearchedResult.DataSource).Rows.Count;
					// Checking cb_Body adds a body column, whose width is compared to the subject
					// column's below.
					search.cb_Body.CheckState = CheckState.Checked;
					DataGridTableStyle style = search.dg_SearchedResult.TableStyles[0];
					subjectWidth = style.GridColumnStyles[0].Width;
					bodyWidth = style.GridColumnStyles[1].Width;
					gridWidth = search.dg_SearchedResult.Width;
					// Enter in the keyword box jumps to the found question and closes the search
					// form, so SearchForm becomes null and id 2 is shown.
					form.eventHandler.tx_KeyWord_Enter();
				});
				Assert.Null(form.eventHandler.SearchForm);
				Assert.Equal(3, all);
				Assert.Equal(1, found);
				Assert.Equal(subjectWidth, bodyWidth);
				// The two columns are equal, and each is narrower than half the grid.
				Assert.True(subjectWidth < gridWidth / 2);
				Assert.Equal("2", form.tx_ID.Text);
				Assert.True(form.BT_Open.Enabled && form.BT_Previous.Enabled);

				// 2件のうち2行目をクリックしたとき(MouseDownの後にCurrentCellが移る)
				Search(search =>
				{
					search.tx_KeyWord.Text = "p";
					// Setting Is_Mouse_Down before changing CurrentCell imitates a click. Row 1 of
					// the "p" results (apple, cherry pie) is id 3.
					search.Is_Mouse_Down = true;
					search.dg_SearchedResult.CurrentCell = new DataGridCell(1, 0);
				});
				Assert.Equal("3", form.tx_ID.Text);

				// 見出しで並べ替えた表示ボックスの2行目をクリックしたとき
				Search(search =>
				{
					search.tx_KeyWord.Text = "p";
					((DataTable)search.dg_SearchedResult.DataSource).DefaultView.Sort = "data_subject DESC";
					search.Is_Mouse_Down = true;
					// With the view sorted descending, row 1 is apple, id 1, so the jump follows
					// the view, not the table order.
					search.dg_SearchedResult.CurrentCell = new DataGridCell(1, 0);
				});
				Assert.Equal("1", form.tx_ID.Text);

				// 検索ボックスから下キーで表示ボックスへ、下キーで2行目へ移り、Enterキー
				form.eventHandler.mi_moveBof_Click();
				Search(search =>
				{
					search.tx_KeyWord.Text = "p";
					// ProcessKeyMessage is protected and is reached by reflection.
					MethodInfo processKeyMessage = typeof(Control).GetMethod("ProcessKeyMessage", BindingFlags.NonPublic | BindingFlags.Instance);
					foreach (Keys key in new[] { Keys.Down, Keys.Down, Keys.Return })
					{
						// WM_KEYDOWN をフォーカスのある部品へ、メッセージループと同じ順に渡す
						Message message = Message.Create(IntPtr.Zero, 0x100, (IntPtr)key, IntPtr.Zero);
						// Focus is either on the keyword box or on one of the grid's child
						// controls.
						Control focused = search.tx_KeyWord.Focused
							? search.tx_KeyWord
							: search.dg_SearchedResult.Controls.Cast<Control>().First(c => c.Focused);
						if (!focused.PreProcessMessage(ref message))
						{
							processKeyMessage.Invoke(focused, new object[] { message });
						}
					}
				});
				// The second result, cherry pie, is id 3.
				Assert.Equal("3", form.tx_ID.Text);
			});
		}

		[Fact]
		public void Closing_stores_the_question_typed_into_the_pane()
		{
			Ui(() =>
			{
				NewFile("q1");
				form.eventHandler.mi_moveBof_Click();
				form.tx_PresentSubject.Text = "typed";
				// 名前を付けて保存するかの問いには答えずに閉じる
				Modal(form.eventHandler.PagingForm_Closing, modal => { });
				// The typed subject is stored on closing even though the save question is
				// dismissed, and the data stays changed.
				Assert.Equal("typed", Data().Rows[0]["data_subject"]);
				Assert.True(form.HasDataChanges);
			});
		}

		[Fact]
		public void A_CSV_from_the_history_is_imported_as_a_new_file()
		{
			string path = Path.Combine(folder, "words.csv");
			// Shift_JIS text with a quoted field that holds a comma and doubled quotes. Ids 7 and
			// 9 come in as 1 and 2.
			File.WriteAllText(path, "\"data_id\",\"data_subject\",\"data_body\",\"data_mark\"\r\n\"7\",\"犬\",\"dog\",\"False\"\r\n\"9\",\"猫\",\"cat, \"\"neko\"\"\",\"True\"\r\n", Encoding.GetEncoding(932));
			Ui(() =>
			{
				NewFile();
				form.AConfig.OpenPathHistory = path;
				// After OpenPathHistory is set, RefreshInitial lists words.csv under
				// mi_fileHistory.
				form.presen.RefreshInitial(false, false, true);
				MenuItem item = form.mi_fileHistory.MenuItems.Cast<MenuItem>().First(m => m.Text == "words.csv");
				Assert.True(item.Enabled);
				// Importing a CSV gives an unsaved new file: FilePath is empty, the data counts as
				// changed, and the "True" row counts as marked.
				form.eventHandler.mi_file_Click(item);
				Assert.Equal(new long[] { 1, 2 }, IndexIds());
				Assert.Equal("犬", form.tx_PresentSubject.Text);
				Assert.Equal("cat, \"neko\"", Data().Rows[1]["data_body"]);
				Assert.Equal(1, ErrorCheck.MarkedCount(form.Jcon));
				Assert.Equal(string.Empty, form.Jcon.PreDataSet.FilePath);
				Assert.True(form.HasDataChanges);

				// 全履歴を削除して書き出すと、開いたフォルダも残らない
				Modal(form.eventHandler.mi_fileHistoryCleanUp_Click, modal => modal.DialogResult = DialogResult.Yes);
				form.AConfig.Write();
				AppConfig written = new AppConfig(form.AConfig.HistoryLimit);
				Assert.Equal(0, written.FileHistorys.Rows.Count);
				Assert.Equal(string.Empty, written.OpenPathHistory);
			});
		}

		[Fact]
		public void A_saved_file_opens_with_its_questions_and_window_size()
		{
			string path = Path.Combine(folder, "saved.maru");
			File.WriteAllText(path, string.Empty);
			Ui(() =>
			{
				NewFile("q1", "q2");
				form.eventHandler.mi_fontSize7_Click();
				form.Size = new Size(420, 380);
				form.splitter1.SplitPosition = 100;   // 罫線をドラッグしたとき
				form.Jcon.PreDataSet.FilePath = path;
				// Saving clears HasDataChanges and stores the window size, splitter position and
				// font size, as reopening shows.
				form.eventHandler.mi_saveFile_Click();
				Assert.False(form.HasDataChanges);

				NewFile();
				form.Size = new Size(300, 300);
				form.Jcon.PreDataSet.FilePath = path;
				// Reloading restores the window size, a subject height of 100 and 14 pt, shows
				// question 2 of 2, and puts the file first in the history.
				form.eventHandler.openFile(false);
				Assert.Equal("saved.maru", form.Text);
				Assert.Equal("2", form.tx_ID.Text);
				Assert.Equal("2/2", form.lb_Counter.Text);
				Assert.Equal(new Size(420, 380), form.Size);
				Assert.Equal(100, form.tx_PresentSubject.Height);
				Assert.Equal(14f, form.tx_PresentSubject.Font.Size);
				Assert.Equal("saved.maru", form.AConfig.FileHistorys.Rows[0]["FILE_HISTORY_FILENAME"]);
				string modified = string.Empty;
				// The out string names any modified parameter and serves as the assert message.
				Assert.False(ErrorCheck.HasParameterModified(form.Jcon, false, ref modified), modified);
			});
		}
	}
}
