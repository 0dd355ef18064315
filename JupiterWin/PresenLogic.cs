/*
 * Picks a display implementation once from the form's OsCategory and routes every call from the
 * form through it. PresenLogic keeps no state of its own: each property and method passes straight
 * to the Presen chosen in its constructor, and only the win32xp code has an implementation.
 * PresenWin32xp builds on Presen and does its one-time setup in the constructor. That setup wires
 * the splitter events, lays out three link labels, copies each link onto a matching push button
 * and adds shortcut hints to the menu texts. Its refresh overrides run the base refresh, copy the
 * links' resulting text and enabled state onto the buttons, and return focus to BT_Open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JupiterWin
{
	/// <summary>
	/// PagingFormからの呼び出しはここに集約する。
	/// </summary>
	public class PresenLogic : IPresen
	{
		/// <summary>
		/// Set once in the constructor and never replaced, so every member below depends on it
		/// being non-null.
		/// </summary>
		private Presen targetPresen;

		/// <summary>
		/// The search form reference lives on the Presen, so both the getter and setter pass
		/// through to targetPresen.searchForm.
		/// </summary>
		public SearchForm SearchForm
		{
			get { return this.targetPresen.searchForm; }
			set { this.targetPresen.searchForm = value; }
		}

		/// <summary>
		/// These eight Subject/Body Bof/Eof Start/End getters return the Presen's values unchanged;
		/// this class computes none of them.
		/// </summary>
		public int SubjectBofStart
		{
			get { return this.targetPresen.SubjectBofStart; }
		}

		public int SubjectBofEnd
		{
			get { return this.targetPresen.SubjectBofEnd; }
		}

		public int SubjectEofStart
		{
			get { return this.targetPresen.SubjectEofStart; }
		}

		public int SubjectEofEnd
		{
			get { return this.targetPresen.SubjectEofEnd; }
		}

		public int BodyBofStart
		{
			get { return this.targetPresen.BodyBofStart; }
		}

		public int BodyBofEnd
		{
			get { return this.targetPresen.BodyBofEnd; }
		}

		public int BodyEofStart
		{
			get { return this.targetPresen.BodyEofStart; }
		}

		public int BodyEofEnd
		{
			get { return this.targetPresen.BodyEofEnd; }
		}

		public string TargetPeriod
		{
			get { return this.targetPresen.targetPeriod; }
		}
		
		/// <summary>
		/// Only win32xp (0) gets an implementation; any other value, including wm6standard (1) and
		/// wm6pro (2), throws "OS unknown", so the form cannot be shown on those categories through
		/// this class.
		/// </summary>
		public PresenLogic(ref PagingForm argTargetForm)
		{
			int osCategory = argTargetForm.OsCategory;
			if (osCategory == Common.win32xp)
			{
				this.targetPresen = new PresenWin32xp(ref argTargetForm);
			}
			else
			{
				throw new System.Exception("OS unknown");
			}
		}

		/// <summary>
		/// This method and the ones below it are plain forwarders, so behaviour changes belong in
		/// Presen or its platform subclass.
		/// </summary>
		public void ResizeForm()
		{
			this.targetPresen.ResizeForm();
		}

		public void MoveCenterForm()
		{
			this.targetPresen.MoveCenterForm();
		}

		public void RefreshInitial(bool isNeedInitial, bool isNeedTitleInitial, bool isParamChanged)
		{
			this.targetPresen.RefreshInitial(isNeedInitial, isNeedTitleInitial, isParamChanged);
		}

		public void RefreshMenu(bool isParamChanged)
		{
			this.targetPresen.RefreshMenu(isParamChanged);
		}

		public void RefreshControl(bool isNeedInitial, bool isNeedTitleInitial)
		{
			this.targetPresen.RefreshControl(isNeedInitial, isNeedTitleInitial);
		}

		public void RefreshControlSingle(bool isToNext, bool isMatagi)
		{
			this.targetPresen.RefreshControlSingle(isToNext, isMatagi);
		}

		public void ResizeTextBox1()
		{
			this.targetPresen.ResizeTextBox1();
		}

		public void ResizeTextBox2()
		{
			this.targetPresen.ResizeTextBox2();
		}

		public void SetCaretInfo()
		{
			this.targetPresen.SetCaretInfo();
		}
	}

	/// <summary>
	/// PagingFormから呼び出される、Win32xp用の表示処理。
	/// </summary>
	public class PresenWin32xp : Presen
	{
		/// <summary>
		/// The base constructor runs first and sets targetForm, which every line here uses; this
		/// setup must run only once per form because several steps append to existing text.
		/// </summary>
		public PresenWin32xp(ref PagingForm argTargetForm) : base(ref argTargetForm)
		{
			// 起動時のみ、一度だけ行うべき初期化
			this.targetForm.splitter1.Resize += new System.EventHandler(this.targetForm.splitter1_Resize);
			// Both resizing and dragging the splitter call the same splitter1_Resize handler, so
			// either one re-lays out the panes.
			this.targetForm.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.targetForm.splitter1_Resize);
			this.targetForm.tx_ID.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.targetForm.mi_licenseKey.Dispose();
			// Pixels added to each button's height after it copies its link's size; for example,
			// LL_Next at 52x16 gives BT_Next 52x23.
			const int expandHeight = 7;
			// The three links sit in one row at y = 3, spanning 0-52, 55-120 and 124-176, with
			// gaps of 3 and 4 pixels.
			this.targetForm.LL_Previous.Location = new System.Drawing.Point(0, 3);
			this.targetForm.LL_Previous.Size = new System.Drawing.Size(52, 16);
			this.targetForm.LL_Open.Location = new System.Drawing.Point(55, 3);
			this.targetForm.LL_Open.Size = new System.Drawing.Size(65, 16);
			this.targetForm.LL_Next.Location = new System.Drawing.Point(124, 3);
			this.targetForm.LL_Next.Size = new System.Drawing.Size(52, 16);

			// The button takes its placement, font, tab order, text and enabled state from
			// LL_Next, so the link positions must be set before this block. It reuses
			// LL_Next_Click, so clicking the button or the link does the same thing.
			this.targetForm.BT_Next.Anchor = this.targetForm.LL_Next.Anchor;
			this.targetForm.BT_Next.Font = this.targetForm.LL_Next.Font;
			this.targetForm.BT_Next.Location = new System.Drawing.Point(this.targetForm.LL_Next.Location.X, this.targetForm.LL_Next.Location.Y);
			this.targetForm.BT_Next.Name = "BT_Next";
			this.targetForm.BT_Next.Size = this.targetForm.LL_Next.Size;
			this.targetForm.BT_Next.TabIndex = this.targetForm.LL_Next.TabIndex;
			this.targetForm.BT_Next.Text = this.targetForm.LL_Next.Text;
			this.targetForm.BT_Next.Enabled = this.targetForm.LL_Next.Enabled;
			this.targetForm.BT_Next.Height += expandHeight;
			this.targetForm.BT_Next.Click += new System.EventHandler(this.targetForm.LL_Next_Click);

			// Same copy for Open: BT_Open overlays LL_Open and shares its click handler.
			this.targetForm.BT_Open.Anchor = this.targetForm.LL_Open.Anchor;
			this.targetForm.BT_Open.Font = this.targetForm.LL_Open.Font;
			this.targetForm.BT_Open.Location = new System.Drawing.Point(this.targetForm.LL_Open.Location.X, this.targetForm.LL_Open.Location.Y);
			this.targetForm.BT_Open.Name = "BT_Open";
			this.targetForm.BT_Open.Size = this.targetForm.LL_Open.Size;
			this.targetForm.BT_Open.TabIndex = this.targetForm.LL_Open.TabIndex;
			this.targetForm.BT_Open.Text = this.targetForm.LL_Open.Text;
			this.targetForm.BT_Open.Enabled = this.targetForm.LL_Open.Enabled;
			this.targetForm.BT_Open.Height += expandHeight;
			this.targetForm.BT_Open.Click += new System.EventHandler(this.targetForm.LL_Open_Click);

			// Same copy for Previous: BT_Previous overlays LL_Previous and shares its click
			// handler.
			this.targetForm.BT_Previous.Anchor = this.targetForm.LL_Previous.Anchor;
			this.targetForm.BT_Previous.Font = this.targetForm.LL_Previous.Font;
			this.targetForm.BT_Previous.Location = new System.Drawing.Point(this.targetForm.LL_Previous.Location.X, this.targetForm.LL_Previous.Location.Y);
			this.targetForm.BT_Previous.Name = "BT_Previous";
			this.targetForm.BT_Previous.Size = this.targetForm.LL_Previous.Size;
			this.targetForm.BT_Previous.TabIndex = this.targetForm.LL_Previous.TabIndex;
			this.targetForm.BT_Previous.Text = this.targetForm.LL_Previous.Text;
			this.targetForm.BT_Previous.Enabled = this.targetForm.LL_Previous.Enabled;
			this.targetForm.BT_Previous.Height += expandHeight;
			this.targetForm.BT_Previous.Click += new System.EventHandler(this.targetForm.LL_Previous_Click);

			// The four move texts are replaced from the ini settings before the shortcut hints are
			// appended below; in the reverse order, this assignment would wipe out those hints.
			this.targetForm.mi_moveBof.Text = this.targetForm.Jcon.IniParameter.BOF_TEXT;
			this.targetForm.mi_movePrevious.Text = this.targetForm.Jcon.IniParameter.PREVIOUS_TEXT;
			this.targetForm.mi_moveNext.Text = this.targetForm.Jcon.IniParameter.NEXT_TEXT;
			this.targetForm.mi_moveEof.Text = this.targetForm.Jcon.IniParameter.EOF_TEXT;
			// Each += appends to the existing caption, so running this constructor a second time
			// on the same form would show every hint twice.
			this.targetForm.mi_openFile.Text += "  (Ctrl + O)";
			this.targetForm.mi_newFile.Text += "  (Ctrl + N)";
			this.targetForm.mi_saveFile.Text += "  (Ctrl + S)";
			this.targetForm.mi_insertEof.Text += "  (Ctrl + Insert)";
			this.targetForm.mi_delete.Text += "  (Ctrl + Delete)";
			this.targetForm.mi_moveBof.Text += "  (Crl + Home)";
			this.targetForm.mi_movePrevious.Text += "  (Crl + ←)";
			this.targetForm.mi_moveNext.Text += "  (Crl + →)";
			this.targetForm.mi_moveEof.Text += "  (Crl + End)";
			this.targetForm.mi_search.Text += "  (F3)";
			this.targetForm.mi_markedRecords.Text += "  (Ctrl + M)";
			this.targetForm.mi_random.Text += "  (Ctrl + R)";
			this.targetForm.mi_readOnly.Text += "  (Ctrl + E)";
			this.targetForm.mi_orikaesi.Text += "  (Ctrl + W)";
			this.targetForm.mi_getDefault.Text += "  (Ctrl + I)";
			this.targetForm.mi_about.Text += "  (Ctrl + A)";
		}

		public override void ResizeForm()
		{
			base.ResizeForm();
		}

		/// <summary>
		/// Goes back through the form's presen object instead of calling this class's overrides
		/// directly, so the form's current Presen wrapper handles the refresh; focus ends on
		/// BT_Open.
		/// </summary>
		public override void RefreshInitial(bool isNeedInitial, bool isNeedTitleInitial, bool isParamChanged)
		{
			this.targetForm.presen.RefreshControl(isNeedInitial, isNeedTitleInitial);
			this.targetForm.presen.RefreshMenu(isParamChanged);
			this.targetForm.BT_Open.Focus();
		}

		/// <summary>
		/// Tab stops and scroll bars are set before the base refresh, so that refresh runs on
		/// controls already configured this way.
		/// </summary>
		public override void RefreshControl(bool isNeedInitial, bool isNeedTitleInitial)
		{
			this.targetForm.tx_PresentSubject.TabStop = false;
			this.targetForm.tx_PresentBody.TabStop = false;
			this.targetForm.cb_PresentMark.TabStop = false;
			this.targetForm.BT_Previous.TabStop = false;
			this.targetForm.BT_Open.TabStop = false;
			this.targetForm.BT_Next.TabStop = false;
			this.targetForm.tx_ID.TabStop = false;
			this.targetForm.tx_PresentSubject.ScrollBars = ScrollBars.Both;
			this.targetForm.tx_PresentBody.ScrollBars = ScrollBars.Both;

			base.RefreshControl(isNeedInitial, isNeedTitleInitial);
			// MonoではFontを変えたTextBoxが1行の高さになるので、ペインを配置し直す
			this.targetForm.panel2.PerformLayout();
			// The buttons copy the links' text and enabled state after the base refresh, so they
			// show whatever that refresh set on the links.
			this.targetForm.BT_Previous.Text = this.targetForm.LL_Previous.Text;
			this.targetForm.BT_Open.Text = this.targetForm.LL_Open.Text;
			this.targetForm.BT_Next.Text = this.targetForm.LL_Next.Text;
			this.targetForm.BT_Previous.Enabled = this.targetForm.LL_Previous.Enabled;
			this.targetForm.BT_Open.Enabled = this.targetForm.LL_Open.Enabled;
			this.targetForm.BT_Next.Enabled = this.targetForm.LL_Next.Enabled;
			this.targetForm.BT_Open.Focus();
		}

		public override void RefreshControlSingle(bool isToNext, bool isMatagi)
		{
			// A single-step move needs the same button sync as a full refresh, so the same copy
			// runs after the base step.
			base.RefreshControlSingle(isToNext, isMatagi);
			this.targetForm.BT_Previous.Text = this.targetForm.LL_Previous.Text;
			this.targetForm.BT_Open.Text = this.targetForm.LL_Open.Text;
			this.targetForm.BT_Next.Text = this.targetForm.LL_Next.Text;
			this.targetForm.BT_Previous.Enabled = this.targetForm.LL_Previous.Enabled;
			this.targetForm.BT_Open.Enabled = this.targetForm.LL_Open.Enabled;
			this.targetForm.BT_Next.Enabled = this.targetForm.LL_Next.Enabled;
			this.targetForm.BT_Open.Focus();
		}
	}
}
