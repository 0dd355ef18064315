/*
 * Main window of a question-and-answer drill viewer. An upper pane shows the question of the
 * current record and a lower pane shows its answer, with a link bar to step back, reveal the
 * answer and step forward, and menus for files, CSV conversion, editing, moving, display modes and
 * settings. The constructor first creates the Jupiter.Container, then sets its error parameters,
 * then passes the same form to PresenLogic and EventHandlerLogic, and finally opens a file named
 * on the command line or starts a new one. Nearly every event handler forwards to
 * EventHandlerLogic inside try/catch and turns any exception into an error box captioned with
 * FormTitle. Keyboard shortcuts are decoded in PagingForm_KeyDown, and most of them act only while
 * their menu item is enabled.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Jupiter;



namespace JupiterWin
{
	/// <summary>
	/// Creating an instance runs the whole startup sequence, so constructing the form also creates
	/// or loads a document before the form is shown.
	/// </summary>
	public class PagingForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Built in the constructor from FileHistoryLimit after the file filters. It stays null if
		/// an earlier startup step throws.
		/// </summary>
		public AppConfig AConfig;

		/// <summary>
		/// Passed to the AppConfig constructor; that is the only read of it in this form.
		/// </summary>
		public readonly int FileHistoryLimit = 10;
		/// <summary>
		/// Read only once, while LisenceCaution is assembled. With 20 the two limit lines become
		/// "20件を超えるファイルを開けません。" and "20件を超える問題追加はできません。". Changing this field after construction
		/// does not rewrite the message that was already built.
		/// </summary>
		public int LimitedRecords = 20;
		/// <summary>
		/// Readonly, yet the constructor appends to it several times. C# allows a readonly field to
		/// be assigned any number of times inside a constructor. After construction the text is
		/// fixed.
		/// </summary>
		public readonly string LisenceCaution = string.Empty;
		public readonly string Product = "まる暗記ポケット";
		/// <summary>
		/// Starts empty and is set from ProductNameWin in the constructor. That must happen before
		/// FormTitle is composed, because the title is built from this value.
		/// </summary>
		public string ProductName = "";
		/// <summary>
		/// Combined into FormTitle after the literal "  Ver", so the title ends in "  Ver2.2.2".
		/// </summary>
		public readonly string ProductVersion = "2.2.2";
		public readonly string ProductNameWin = "まる暗記";
		/// <summary>
		/// Caption of every error box shown by this form. It stays empty until the constructor
		/// reaches the title step, so an exception thrown earlier is reported in a box with an
		/// empty caption.
		/// </summary>
		public string FormTitle = string.Empty;
		/// <summary>
		/// Built in the constructor as DEF_CREATED_FILENAME, a dot, then APPLICATION_EXTENSION from
		/// the container's parameters.
		/// </summary>
		public readonly string NewFileName = string.Empty;
		/// <summary>
		/// Assigned a fixed relative folder in the constructor and not read anywhere else in this
		/// form.
		/// </summary>
		public string InitialDirectory = string.Empty;

		/// <summary>
		/// Holds description|pattern pairs in Windows Forms file dialog filter syntax. With
		/// extension abc the value is "abcファイル|*.abc|すべてのファイル|*.*".
		/// </summary>
		public readonly string XMLPathFilter = string.Empty;
		/// <summary>
		/// Two pairs: CSV files first, then all files.
		/// </summary>
		public readonly string CSVPathFilter = string.Empty;
		/// <summary>
		/// Joins the application pair with CSVPathFilter. With extension abc the value is
		/// "abcファイル|*.abc|csvファイル|*.csv|すべてのファイル|*.*", which gives three choices.
		/// </summary>
		public readonly string BothPathFilter = string.Empty;

		/// <summary>
		/// Copy of Max_Records taken once at startup. Later changes to the container's parameter
		/// are not reflected here.
		/// </summary>
		public int InitialMaxRecords;

		/// <summary>
		/// Created after the container, because it receives this form while Jcon is already set.
		/// </summary>
		internal PresenLogic presen;

		/// <summary>
		/// Target of almost every event wrapper below. It stays null until late in the constructor,
		/// which is why the resize handlers test it before forwarding.
		/// </summary>
		internal EventHandlerLogic eventHandler;


		/// <summary>
		/// Container for the data and the initial parameters. Every later constructor step reads
		/// configuration through it, so it is created before any of them.
		/// </summary>
		private Jupiter.Container jcon;

		/// <summary>
		/// Set to Common.win32xp in the constructor and otherwise reached only through OsCategory.
		/// </summary>
		private int osCategory;
		public readonly bool IsSaveMessaging;
        public DataSet DsBackup;
        public bool HasDataChanges;

		/// <summary>
		/// Assigned false in the constructor and passed to the Container. In KeyDown it chooses
		/// between the bare-arrow key map and the Ctrl-arrow key map.
		/// </summary>
		public readonly bool IsPda;

		/// <summary>
		/// Assigned 0 in the constructor and passed to the Container together with IsPda.
		/// </summary>
		public readonly int PdaType;

		public bool IsFreeProduct;


		/// <summary>
		/// Reads and writes the same storage as jcon. The constructor uses both names for one
		/// object.
		/// </summary>
		public Jupiter.Container Jcon
		{
			get { return this.jcon; }
			set { this.jcon = value; }
		}


		/// <summary>
		/// Plain accessor over osCategory.
		/// </summary>
		public int OsCategory
		{
			get { return this.osCategory; }
			set { this.osCategory = value; }
		}




		/// <summary>
		/// The steps run in a fixed order. Controls are created first, then the container, then its
		/// error parameters, the two logic objects, the display strings, AConfig, and finally the
		/// first document. Each step relies on what the earlier ones built. Any exception stops the
		/// sequence at that point and is shown in a message box, and the form still comes up with
		/// the remaining fields at their defaults.
		/// </summary>
		public PagingForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			try
			{
				// Creates the controls and wires their events. The logic objects and the startup
				// file open need these controls to exist, so this call comes first.
				InitializeComponent();

				//□□□ Initial (2)タイトルバーアイコン
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PagingForm));
				// Loads the title-bar icon from the form's own resource set under the key
				// "$this.Icon".
				this.Icon = ((Icon) (resources.GetObject("$this.Icon")));

				//□□□ OSの判別
				this.osCategory = Common.win32xp; // WinForm

				//□□□ Initial (4) デバイス特性
				this.IsPda = false;


				// Fixed device type for the desktop build. It is passed straight into the
				// Container constructor.
				this.PdaType = 0;
				// Set in the constructor only; nothing else in this form reads it.
				this.IsSaveMessaging = true;

				//□□□ Initial (5) 製品名
					this.ProductName = ProductNameWin;// for Win32;

				//■■■ Initial (6) 親クラスのインスタンス化
				this.jcon = new Jupiter.Container(IsPda, PdaType);
				// The cast throws InvalidCastException if IniParameter is not an
				// InitialParameterMaster. The catch below then skips the rest of startup,
				// including creation of the logic objects.
				this.InitialMaxRecords = ((Jupiter.InitialParameterMaster)this.jcon.IniParameter).Max_Records;


				// エラー体制メソッドの初期化
				this.ErrorPramInitialize();

				// クラス
				PagingForm self = this;
				// A ref argument must be a variable, and `this` cannot be passed by ref, so the
				// form is first copied into the local self. Both logic objects receive the same
				// instance.
				this.presen = new PresenLogic(ref self);
				this.eventHandler = new EventHandlerLogic(ref self);

				//ライセンスキー登録を求める
				LisenceCaution = "ライセンスキー登録を\r\n行ってください。";
				// The caution is built with \r\n separators so that each phrase shows on its own
				// line in a message box.
				LisenceCaution += "\r\n\r\nライセンスキーの取得方法は、";
				LisenceCaution += "\r\nホームページまたは";
				LisenceCaution += "\r\nReadme.txtを参照ください。";

				LisenceCaution += "\r\n\r\n【試用の制限】";
                // The trial limit is inserted as text here, so the message matches LimitedRecords
                // as it stands at construction.
                LisenceCaution += "\r\n" + LimitedRecords.ToString() + "件を超えるファイルを開けません。";
                LisenceCaution += "\r\n" + LimitedRecords.ToString() + "件を超える問題追加はできません。";


				//フォームタイトル
				this.FormTitle = this.ProductName + "  Ver" + this.ProductVersion;


				// 初期ファイル名
				this.NewFileName = Jcon.IniParameter.DEF_CREATED_FILENAME + "." + Jcon.IniParameter.APPLICATION_EXTENSION;


				this.InitialDirectory = "\\My Documents";


				this.XMLPathFilter = this.Jcon.IniParameter.APPLICATION_EXTENSION + "ファイル"
					+ "|*." + this.Jcon.IniParameter.APPLICATION_EXTENSION + "|すべてのファイル|*.*";


				this.CSVPathFilter = "csvファイル|*.csv"
					+ "|すべてのファイル|*.*";

				// 両方混在の場合
				this.BothPathFilter = Jcon.IniParameter.APPLICATION_EXTENSION
					+ "ファイル" + "|*." + Jcon.IniParameter.APPLICATION_EXTENSION + "|" + this.CSVPathFilter;



				//メニューオブジェクト
				this.AConfig = new AppConfig(this.FileHistoryLimit);

				//起動時に第2引数にパスが入っていれば、それを開く
				string stringDroped = GetDropedFilePath(System.Environment.GetCommandLineArgs());

				// GetDropedFilePath returns string.Empty unless exactly one argument followed the
				// executable. Empty starts a blank document through the same handler as the New
				// menu item. Anything else is treated as a file to open.
				if (stringDroped.Equals(string.Empty) == true)
				{
					//通常起動
					eventHandler.mi_newFile_Click();
				}
				else
				{
					//ドラッグアンドドロップでファイルパスが渡されたとき
					this.Jcon.PreDataSet.FilePath = stringDroped;

					// openFile takes only a flag and no path, so PreDataSet.FilePath must be set
					// before the call. Otherwise the wrong file or no file would be opened.
					eventHandler.openFile(false);
				}

			}
			catch (Exception ex)
			{
				// A failure in any startup step is reported here and the constructor returns
				// normally. Code that runs later must therefore cope with fields such as
				// eventHandler or AConfig still being null.
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);
			}

		}




		/// <summary>
		/// Sets three container parameters: IS_RELEASE to true, IS_ERROR_SAVE to false and
		/// SAVE_RETRY to 1. It dereferences jcon, so it must not run before the container exists.
		/// The constructor calls it immediately after creating the container.
		/// </summary>
		public void ErrorPramInitialize()
		{
			// Errors are shown rather than rethrown, so the constructor carries on even if these
			// parameters cannot be set.
			try
			{
				// 運用稼動かどうか
				jcon.IniParameter.IS_RELEASE = true;// 止めない

				// エラービヘイビアを書く
				jcon.IniParameter.IS_ERROR_SAVE = false;

				// 保存にトライする回数
				jcon.IniParameter.SAVE_RETRY = 1;
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);
			}

		}




		/// <summary>
		/// Forwards the Load event. Load fires after the constructor has finished, so eventHandler
		/// is set at this point unless startup failed.
		/// </summary>
		private void PagingForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				this.eventHandler.PagingForm_Load();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);             
			}
		}




		/// <summary>
		/// Resize can fire while the form is still being built or after a failed startup, which is
		/// before eventHandler exists. The null test turns those early layout events into no-ops
		/// instead of error boxes.
		/// </summary>
		private void PagingForm_Resize(object sender, System.EventArgs e)
		{
			try
			{
				if(eventHandler == null) {return;}

				this.eventHandler.PagingForm_Resize();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);             
			}
		}




		/// <summary>
		/// KeyPreview is enabled on the form, so this handler sees keys before the focused control
		/// does. The blocks are tested top to bottom and the first match returns. Modifiers are
		/// compared with ==, so Ctrl+Up matches the desktop block but Ctrl+Shift+Up matches none of
		/// them. None of the blocks sets e.Handled.
		/// </summary>
		private void PagingForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//□□□ ホットキー ONLY-PDA KEYS
			if(this.IsPda == true && e.KeyCode == System.Windows.Forms.Keys.Up)
			{
				// Each dispatch has its own try/catch and returns even after an error, so one key
				// press never triggers two commands.
				try{eventHandler.KeysUp();}
				catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
}
				return;
			}

			//□□□ ホットキー ONLY-DESKTOP KEYS
			if(this.IsPda != true && e.Modifiers == System.Windows.Forms.Keys.Control
				&& e.KeyCode == System.Windows.Forms.Keys.Up)
			{
				try{eventHandler.KeysUp();}
				catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
				}
				return;
			}

			//□□□ ホットキー ONLY-PDA KEYS
			if(this.IsPda == true && e.KeyCode == System.Windows.Forms.Keys.Down)
			{
				try{eventHandler.KeysDown();}
				catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
				}
				return;
			}

			//□□□ ホットキー ONLY-DESKTOP KEYS
			if(this.IsPda != true  && e.Modifiers == System.Windows.Forms.Keys.Control
				&& e.KeyCode == System.Windows.Forms.Keys.Down)
			{
				try{eventHandler.KeysDown();}
				catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
				}
				return;
			}

			//□□□ ホットキー ONLY-PDA KEYS
			if(this.IsPda == true && e.KeyCode == System.Windows.Forms.Keys.Left)
			{
				try{eventHandler.KeysLeft();}
				catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
				}
				return;
			}

			//□□□ ホットキー ONLY-DESKTOP KEYS
			if(this.IsPda != true && e.Modifiers == System.Windows.Forms.Keys.Control
				&& e.KeyCode == System.Windows.Forms.Keys.Left)
			{
				try{eventHandler.KeysLeft();}
				catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
				}
				return;
			}

			//□□□ ホットキー ONLY-PDA KEYS
			if(this.IsPda == true && e.KeyCode == System.Windows.Forms.Keys.Right)
			{
				try{eventHandler.KeysRight();}
				catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
				}
				return;
			}

			//□□□ ホットキー ONLY-DESKTOP KEYS
			if(this.IsPda != true && e.Modifiers == System.Windows.Forms.Keys.Control
				&& e.KeyCode == System.Windows.Forms.Keys.Right)
			{
				try{eventHandler.KeysRight();}
				catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
				}
				return;
			}

			// キーイベント有効
			if(e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				// 不適切ジャンプキー殺し
				try
				{
					// On a PDA, Enter always goes to KeysEnter. On the desktop it is acted on only
					// in the cases below. In every other case the focused control keeps Enter, and
					// the two panes accept it as a new line because AcceptsReturn is set.
					if(this.IsPda == true)
					{
						eventHandler.KeysEnter();
					}
					else
					{
						// Enter in either pane is captured only while the presented record is
						// read-only, so during editing Enter still inserts line breaks.
						if(this.Jcon.PreDataSet.IsPresentReadOnly == true)
						{
							if(this.tx_PresentSubject.Focused == true
								|| this.tx_PresentBody.Focused == true)
							{
								eventHandler.KeysEnter();
							}
						}

						// Enter in the ID box is passed to KeysEnter whatever the read-only state.
						if(this.tx_ID.Focused == true)
						{
							eventHandler.KeysEnter();
						}
					}

					return;
				}
				catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);
}
			}

			//□□□ ホットキー ONLY-DESKTOP KEYS
			if(this.IsPda != true && e.Modifiers == System.Windows.Forms.Keys.Control
				&& e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				try{eventHandler.KeysEnter();}
				catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
				}
				return;
			}

			//□□□ ホットキー ONLY-DESKTOP KEYS
			if(this.IsPda != true)
			{
				//□□□ 文章タイトルへ
				if (e.KeyCode.Equals(System.Windows.Forms.Keys.F2) == true)
				{
					// F2 only moves focus to the ID box. On success there is no return, but none
					// of the later tests matches F2, so nothing else runs.
					try{this.tx_ID.Focus();}
					catch (Exception ex)
					{
						System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
							, System.Windows.Forms.MessageBoxButtons.OK,
							System.Windows.Forms.MessageBoxIcon.Error,
							System.Windows.Forms.MessageBoxDefaultButton.Button1);    
						return;
					}
				}

				//□□□ Control + O (ほかのアプリでの入力機能を殺す)
				if(e.Modifiers == System.Windows.Forms.Keys.Control
					&& e.KeyCode == System.Windows.Forms.Keys.O)
				{
					try
					{
						// The menu passes true here, and the Ctrl+O shortcut does the same.
						if(this.mi_openFile.Enabled)
						{
							eventHandler.mi_openFile_Click(true);
						}
					}
					catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
						, System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error,
						System.Windows.Forms.MessageBoxDefaultButton.Button1);    
				}
					// The return sits outside the Enabled test, so a disabled shortcut still ends
					// processing for this key.
					return;
				}

				//□□□ Control + N (ほかのアプリでの入力機能を殺す)
				if(e.Modifiers == System.Windows.Forms.Keys.Control
					&& e.KeyCode == System.Windows.Forms.Keys.N)
				{
					try
					{
						if(this.mi_newFile.Enabled)
						{
							eventHandler.mi_newFile_Click();
						}
					}
					catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
						, System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error,
						System.Windows.Forms.MessageBoxDefaultButton.Button1);    
				}
					return;
				}

				//□□□ Control + S (ほかのアプリでの入力機能を殺す)
				if(e.Modifiers == System.Windows.Forms.Keys.Control
					&& e.KeyCode == System.Windows.Forms.Keys.S)
				{
					try
					{
						if(this.mi_saveFile.Enabled)
						{
							eventHandler.mi_saveFile_Click();
						}
					}
					catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
						, System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error,
						System.Windows.Forms.MessageBoxDefaultButton.Button1);    
				}
					return;
				}

				//□□□ Control + Ins	
				if(e.Modifiers == System.Windows.Forms.Keys.Control
					&& e.KeyCode == System.Windows.Forms.Keys.Insert)
				{
					try{eventHandler.KeysInsert();}
					catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
						, System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error,
						System.Windows.Forms.MessageBoxDefaultButton.Button1);    
				}
					return;
				}

				//□□□ Control + Del	
				if(e.Modifiers == System.Windows.Forms.Keys.Control
					&& e.KeyCode == System.Windows.Forms.Keys.Delete)
				{
					try{eventHandler.KeysDelete();}
					catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
						, System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error,
						System.Windows.Forms.MessageBoxDefaultButton.Button1);    
				}
					return;
				}

				//□□□ ホットキー ONLY-DESKTOP KEYS
				//□□□ Control + Home (ほかのアプリでの入力機能を殺す)
				if(e.Modifiers == System.Windows.Forms.Keys.Control
					&& e.KeyCode == System.Windows.Forms.Keys.Home)
				{

					try
					{
						// Ctrl+Home and Ctrl+End call the same handlers as the Move menu items for
						// the first and last record.
						if(this.mi_moveBof.Enabled)
						{
							eventHandler.mi_moveBof_Click();
						}
					}
					catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
						, System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error,
						System.Windows.Forms.MessageBoxDefaultButton.Button1);    
				}
					return;
				}

				//□□□ ホットキー ONLY-DESKTOP KEYS
				//□□□ Control + End (ほかのアプリでの入力機能を殺す)
				if(e.Modifiers == System.Windows.Forms.Keys.Control
					&& e.KeyCode == System.Windows.Forms.Keys.End)
				{
					try
					{
						if(this.mi_moveEof.Enabled)
						{
							eventHandler.mi_moveEof_Click();
						}
					}
					catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
						, System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error,
						System.Windows.Forms.MessageBoxDefaultButton.Button1);    
				}
					return;
				}

				//□□□ F3で検索ダイアログを開く
				if(e.KeyCode == System.Windows.Forms.Keys.F3)
				{
					try
					{
						// F3 is tested on KeyCode alone, so Shift+F3 or Ctrl+F3 also opens the
						// search.
						if(this.mi_search.Enabled)
						{
							eventHandler.mi_search_Click();
						}
					}
					catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
						, System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error,
						System.Windows.Forms.MessageBoxDefaultButton.Button1);    
				}
					return;
				}

				//□□□ ホットキー ONLY-DESKTOP KEYS
				//□□□ Control + M マーク出題の切り替え
				if(e.Modifiers == System.Windows.Forms.Keys.Control
					&& e.KeyCode == System.Windows.Forms.Keys.M)
				{
					try
					{
						if(this.mi_markedRecords.Enabled)
						{
							// The menu check mark decides the direction. When marked-only mode is
							// checked, the key switches to all records; otherwise it switches to
							// marked records. The same rule is used in mi_markedRecords_Click.
							if(this.mi_markedRecords.Checked)
							{
								eventHandler.mi_allRecords_Click();
							}
							else
							{
								eventHandler.mi_markedRecords_Click();
							}
						}
					}
					catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
						, System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error,
						System.Windows.Forms.MessageBoxDefaultButton.Button1);    
				}
					return;
				}

				//□□□ ホットキー ONLY-DESKTOP KEYS
				//□□□ Control + R ランダム出題の切り替え
				if(e.Modifiers == System.Windows.Forms.Keys.Control
					&& e.KeyCode == System.Windows.Forms.Keys.R)
				{
					try
					{
						if(this.mi_random.Enabled)
						{
							// Works like Ctrl+M. A checked random item switches to sequential
							// order, and an unchecked one switches to random order.
							if(this.mi_random.Checked)
							{
								eventHandler.mi_sequential_Click();
							}
							else
							{
								eventHandler.mi_random_Click();
							}
						}
					}
					catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
						, System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error,
						System.Windows.Forms.MessageBoxDefaultButton.Button1);    
				}
					return;
				}

				//□□□ ホットキー ONLY-DESKTOP KEYS
				//□□□ Control + E 読み取り専用モードの切り替え
				if(e.Modifiers == System.Windows.Forms.Keys.Control
					&& e.KeyCode == System.Windows.Forms.Keys.E)
				{
					try
					{
						// Ctrl+E calls the handler of the read-only mode menu item.
						if(this.mi_readOnly.Enabled)
						{
							eventHandler.mi_readOnly_Click();
						}
					}
					catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
						, System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error,
						System.Windows.Forms.MessageBoxDefaultButton.Button1);    
				}
					return;
				}

				//□□□ ホットキー ONLY-DESKTOP KEYS
				//□□□ Control + W 折り返しテストの切り替え
				if(e.Modifiers == System.Windows.Forms.Keys.Control
					&& e.KeyCode == System.Windows.Forms.Keys.W)
				{
					try
					{
						// Ctrl+W calls the handler of the wrap-at-right-edge menu item.
						if(this.mi_orikaesi.Enabled)
						{
							eventHandler.mi_orikaesi_Click();
						}
					}
					catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
						, System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error,
						System.Windows.Forms.MessageBoxDefaultButton.Button1);    
				}
					return;
				}

				//□□□ ホットキー ONLY-DESKTOP KEYS
				//□□□ Control + I 設定の初期化
				if(e.Modifiers == System.Windows.Forms.Keys.Control
					&& e.KeyCode == System.Windows.Forms.Keys.I)
				{

					try
					{
						if(this.mi_getDefault.Enabled)
						{
							eventHandler.mi_getDefault_Click();
						}
					}
					catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
						, System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error,
						System.Windows.Forms.MessageBoxDefaultButton.Button1);    
				}
					return;
				}

				//□□□ ホットキー ONLY-DESKTOP KEYS
				//□□□ F1 (ほかのアプリでの入力機能を殺す)
				if(e.KeyCode == System.Windows.Forms.Keys.F1)
				{

					try
					{
						// Like F3, F1 ignores modifiers.
						if(this.mi_help.Enabled)
						{
							eventHandler.mi_help_Click();
						}
					}
					catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
						, System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error,
						System.Windows.Forms.MessageBoxDefaultButton.Button1);    
				}
					return;
				}

				//□□□ ホットキー ONLY-DESKTOP KEYS
				//□□□ Control + A (ほかのアプリでの入力機能を殺す)
				if(e.Modifiers == System.Windows.Forms.Keys.Control
					&& e.KeyCode == System.Windows.Forms.Keys.A)
				{

					try
					{
						// Ctrl+A is routed to the version-information command while the form has
						// key preview.
						if(this.mi_about.Enabled)
						{
							eventHandler.mi_about_Click();
						}
					}
					catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
						, System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error,
						System.Windows.Forms.MessageBoxDefaultButton.Button1);    
				}
					return;
				}
			}


		}




		/// <summary>
		/// Link-bar "back" action, forwarded without any focus handling.
		/// </summary>
		public void LL_Previous_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.LL_Previous_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// Before the reveal action runs, focus moves off the link. It goes to BT_Open when that
		/// button is enabled and to the hidden tx_dummy otherwise.
		/// </summary>
		public void LL_Open_Click(object sender, System.EventArgs e)
		{
			try
			{
				// SuggestOut対策
				if (this.BT_Open.Enabled == true)
				{
					this.BT_Open.Focus();
				}
				else
				{
					this.tx_dummy.Focus();
				}

				eventHandler.LL_Open_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// Link-bar "next" action, forwarded as is.
		/// </summary>
		public void LL_Next_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.LL_Next_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// tx_dummy is invisible and read-only. Its focus changes are still forwarded so the logic
		/// can react when LL_Open_Click moves focus to it.
		/// </summary>
		public void tx_dummy_GotFocus(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.tx_dummy_GotFocus();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		public void tx_dummy_LostFocus(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.tx_dummy_LostFocus();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// Focus entry to the reveal link is reported separately from its click.
		/// </summary>
		public void LL_Open_GotFocus(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.LL_Open_GotFocus();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		public void LL_Open_LostFocus(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.LL_Open_LostFocus();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// This handler also runs at startup when no file was passed on the command line, and from
		/// Ctrl+N.
		/// </summary>
		private void mi_newFile_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_newFile_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// Public and shared with the Ctrl+O shortcut; both pass true.
		/// </summary>
		public void mi_openFile_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_openFile_Click(true);
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void mi_saveFile_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_saveFile_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// Save As is reachable only from the menu; no shortcut is decoded for it in KeyDown.
		/// </summary>
		private void mi_saveAsFile_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_saveAsFile_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// Adds a record at the end, whereas mi_insert_Click adds one before the current record,
		/// going by the menu labels.
		/// </summary>
		private void mi_insertEof_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_insertEof_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void mi_insert_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_insert_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void mi_delete_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_delete_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void mi_update_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_update_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// Jumps to the first record; it is also reached by Ctrl+Home when enabled.
		/// </summary>
		private void mi_moveBof_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_moveBof_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void mi_movePrevious_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_movePrevious_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void mi_moveNext_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_moveNext_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void mi_moveEof_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_moveEof_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// Exit forwards to the logic layer. Any close it triggers also raises the Closing handler
		/// below.
		/// </summary>
		private void mi_exit_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_exit_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// The parent Font item has its two pane subitems. Its own click does nothing, and the
		/// choice happens in mi_fontSubject_Click or mi_fontBody_Click.
		/// </summary>
		private void mi_font_Click(object sender, System.EventArgs e)
		{
			//なし
		}




		private void mi_fontSubject_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The flag pair chooses the pane. (true, false) targets the upper question pane,
				// and mi_fontBody_Click passes (false, true) for the lower answer pane.
				eventHandler.mi_font_Click(true, false);
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void mi_fontBody_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_font_Click(false, true);
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// The ten size items are labelled from 8px for item 1 to 17px for item 10, so item N is
		/// labelled N+7 px; mi_fontSize5 reads 12px. Each item calls its own numbered handler,
		/// which applies the size.
		/// </summary>
		private void mi_fontSize1_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_fontSize1_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void mi_fontSize2_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_fontSize2_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void mi_fontSize3_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_fontSize3_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void mi_fontSize4_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_fontSize4_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void mi_fontSize5_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_fontSize5_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void mi_fontSize6_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_fontSize6_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void mi_fontSize7_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_fontSize7_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void mi_fontSize8_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_fontSize8_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void mi_fontSize9_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_fontSize9_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void mi_fontSize10_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_fontSize10_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// Single-pane display mode; the other modes below use two panes.
		/// </summary>
		private void mi_setTextBox1_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_setTextBox1_Click();

			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void mi_setTextBox2_Click(object sender, System.EventArgs e)
		{
			//なし
		}




		/// <summary>
		/// The three two-pane modes hide the question, hide the answer, or hide nothing, according
		/// to the menu labels.
		/// </summary>
		private void mi_hiddenTop_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_hiddenTop_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void mi_hiddenBottom_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_hiddenBottom_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void mi_hiddenNothing_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_hiddenNothing_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// Same target as Ctrl+E, without the Enabled test that the shortcut applies.
		/// </summary>
		private void mi_readOnly_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_readOnly_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void mi_orikaesi_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_orikaesi_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// The current check mark selects the handler. This method does not change Checked itself.
		/// </summary>
		private void mi_random_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(this.mi_random.Checked == true)
				{
					eventHandler.mi_sequential_Click();
				}
				else
				{
					eventHandler.mi_random_Click();
				}
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// Toggles between marked-only and all records, using the current check mark as described
		/// for Ctrl+M.
		/// </summary>
		private void mi_markedRecords_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(this.mi_markedRecords.Checked == true)
				{
					eventHandler.mi_allRecords_Click();
				}
				else
				{
					eventHandler.mi_markedRecords_Click();
				}
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void mi_getDefault_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_getDefault_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void mi_about_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_about_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// Fires when the mark check box is clicked, forwarding the click for the current record.
		/// </summary>
		private void cb_PresentMark_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.cb_PresentMark_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void mi_licenseKey_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_licenseKey_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// Runs while the form is closing. Only the logic layer's closing routine is called, and e
		/// is not passed to it.
		/// </summary>
		private void PagingForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				eventHandler.PagingForm_Closing();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void mi_help_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_help_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// Guarded like PagingForm_Resize, because panel2 can resize during designer layout before
		/// eventHandler exists.
		/// </summary>
		private void panel2_Resize(object sender, System.EventArgs e)
		{
			try
			{
				if(eventHandler == null) {return;}

				this.eventHandler.panel2_Resize();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);             
			}
		}




		/// <summary>
		/// Same null guard as the other layout handlers.
		/// </summary>
		public void splitter1_Resize(object sender, System.EventArgs e)
		{
			try
			{
				if(eventHandler == null) {return;}

				this.eventHandler.splitter1_Resize();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);             
			}
		}




		/// <summary>
		/// Focus changes on the ID box are forwarded so the logic layer knows when ID entry starts
		/// and ends.
		/// </summary>
		private void tx_ID_GotFocus(object sender, System.EventArgs e)
		{
			try{eventHandler.tx_ID_GotFocus();}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void tx_ID_LostFocus(object sender, System.EventArgs e)
		{
			try{eventHandler.tx_ID_LostFocus();}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// Context-menu editing commands each forward without arguments; the logic layer works out
		/// the target text box.
		/// </summary>
		private void cm_undo_Click(object sender, System.EventArgs e)
		{
			try{eventHandler.cm_undo_Click();}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void cm_cut_Click(object sender, System.EventArgs e)
		{
			try{eventHandler.cm_cut_Click();}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void cm_copy_Click(object sender, System.EventArgs e)
		{
			try{eventHandler.cm_copy_Click();}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void cm_paste_Click(object sender, System.EventArgs e)
		{
			try{eventHandler.cm_paste_Click();}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void cm_delete_Click(object sender, System.EventArgs e)
		{
			try{eventHandler.cm_delete_Click();}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private void cm_selectAll_Click(object sender, System.EventArgs e)
		{
			try{eventHandler.cm_selectAll_Click();}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// Runs each time contextMenu1 is about to appear, before any of its items can be clicked.
		/// </summary>
		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			try{eventHandler.contextMenu1_Popup();}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// Same target as F3, called without the Enabled check.
		/// </summary>
		private void mi_search_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_search_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// Expects the clicked item as sender and casts it to MenuItem. Any other sender raises
		/// InvalidCastException, which is caught and shown like any other error.
		/// </summary>
		public void mi_file_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_file_Click((System.Windows.Forms.MenuItem)sender);
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// Forwards the request to clear the recent-file history.
		/// </summary>
		public void mi_fileHistoryCleanUp_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_fileHistoryCleanUp_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// Forwards CSV import; the output encoding choice exists only on the export side.
		/// </summary>
		private void mi_importCSV_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_importCSV_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// Windows code page 932 is the Shift_JIS encoding named on this menu item.
		/// </summary>
		private void mi_exportCSVsjis_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_exportCSV_Click(932);
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}

		/// <summary>
		/// Code page 65001 is UTF-8, matching this item's label.
		/// </summary>
		private void mi_exportCSVutf8_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_exportCSV_Click(65001);
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		private string GetDropedFilePath(string[] ddfiles)
		{
			//スコープ
			string stringDropedFilePath = string.Empty;

			//もしもファイルパスが渡されていれば
			if(ddfiles.Length == 2)
			{
				//変数に入れる
				stringDropedFilePath = ddfiles[1];
			}

			return stringDropedFilePath;
		}




		/// <summary>
		/// Casts sender to MenuItem like mi_file_Click, so it must be attached only to MenuItem
		/// events.
		/// </summary>
		public void mi_moveHeaderIndex_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_moveHeaderIndex_Click((System.Windows.Forms.MenuItem)sender);
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// Forwards without arguments, unlike mi_moveHeaderIndex_Click, which passes the clicked
		/// item.
		/// </summary>
		public void mi_createHeaderIndex_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_createHeaderIndex_Click();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), this.FormTitle
					, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);    
			}
		}




		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components holds designer-created items such as the main menu. It is disposed only
			// on an explicit Dispose and not when called from a finalizer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// The base Form releases the window handle and its child controls.
			base.Dispose(disposing);
		}




		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Top strip docked to the top, holding the ID box, the counter, the two pane tags and the
		/// level bar.
		/// </summary>
		public System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Fills the space under panel1 and holds both panes, the splitter and the link bar. Its
		/// Resize event goes to panel2_Resize.
		/// </summary>
		public System.Windows.Forms.Panel panel2;
		/// <summary>
		/// Bottom bar inside panel2 with the navigation links, the buttons, the mark check box and
		/// the hidden tx_dummy.
		/// </summary>
		public System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem menuItem19;
        private MenuItem menuItem27;
		private System.Windows.Forms.MenuItem menuItem28;
		private System.Windows.Forms.MenuItem menuItem29;
		public System.Windows.Forms.MenuItem mi_newFile;
		public System.Windows.Forms.MenuItem mi_openFile;
		public System.Windows.Forms.MenuItem mi_saveFile;
		public System.Windows.Forms.MenuItem mi_saveAsFile;
		public System.Windows.Forms.MenuItem mi_insertEof;
		public System.Windows.Forms.MenuItem mi_insert;
		public System.Windows.Forms.MenuItem mi_delete;
		public System.Windows.Forms.MenuItem mi_update;
		public System.Windows.Forms.MenuItem mi_moveBof;
		public System.Windows.Forms.MenuItem mi_movePrevious;
		public System.Windows.Forms.MenuItem mi_exit;
		public System.Windows.Forms.MenuItem mi_moveNext;
		public System.Windows.Forms.MenuItem mi_moveEof;
		public System.Windows.Forms.MenuItem mi_font;
		public System.Windows.Forms.MenuItem mi_fontSize;
		/// <summary>
		/// Its Checked state is read by mi_random_Click and by Ctrl+R to decide which way to
		/// switch.
		/// </summary>
		public System.Windows.Forms.MenuItem mi_random;
		public System.Windows.Forms.MenuItem mi_getDefault;
		public System.Windows.Forms.MenuItem mi_about;
		/// <summary>
		/// Upper pane, docked to the top with an initial height of 53. It is multiline and accepts
		/// Return and Tab, so those keys type text there.
		/// </summary>
		public System.Windows.Forms.TextBox tx_PresentSubject;
		public System.Windows.Forms.LinkLabel LL_Previous;
		/// <summary>
		/// Centred link labelled for revealing the answer. Besides Click, it also reports GotFocus
		/// and LostFocus.
		/// </summary>
		public System.Windows.Forms.LinkLabel LL_Open;
		public System.Windows.Forms.LinkLabel LL_Next;
        private MenuItem menuItem2;
		/// <summary>
		/// Mark check box on the bottom bar, anchored to the bottom edge.
		/// </summary>
		public System.Windows.Forms.CheckBox cb_PresentMark;
		public System.Windows.Forms.Label lb_ID;
		/// <summary>
		/// Thin progress bar anchored left and right, so it stretches with the top strip.
		/// </summary>
		public System.Windows.Forms.ProgressBar pb_Level;
		/// <summary>
		/// Read-only, not a tab stop and not visible. It exists as a focus target for
		/// LL_Open_Click.
		/// </summary>
		public System.Windows.Forms.TextBox tx_dummy;
		public System.Windows.Forms.MenuItem mi_fontSize1;
		public System.Windows.Forms.MenuItem mi_fontSize2;
		public System.Windows.Forms.MenuItem mi_fontSize3;
		public System.Windows.Forms.MenuItem mi_fontSize4;
		public System.Windows.Forms.MenuItem mi_fontSize5;
		public System.Windows.Forms.MenuItem mi_fontSize6;
		public System.Windows.Forms.MenuItem mi_fontSize7;
		public System.Windows.Forms.MenuItem mi_fontSize8;
		public System.Windows.Forms.MenuItem mi_fontSize9;
		public System.Windows.Forms.MenuItem mi_fontSize10;
		public System.Windows.Forms.MenuItem mi_setTextBox1;
		/// <summary>
		/// Its Checked state decides the toggle direction in mi_markedRecords_Click and in Ctrl+M.
		/// </summary>
		public System.Windows.Forms.MenuItem mi_markedRecords;
		public System.Windows.Forms.MenuItem mi_hiddenTop;
		public System.Windows.Forms.MenuItem mi_hiddenBottom;
		public System.Windows.Forms.MenuItem mi_hiddenNothing;
		public System.Windows.Forms.MenuItem mi_orikaesi;
		public System.Windows.Forms.Label lb_BodyTag;
		public System.Windows.Forms.Label lb_SubjectTag;
		/// <summary>
		/// Anchored top-right with right-aligned text, so it stays at the right edge when the form
		/// widens.
		/// </summary>
		public System.Windows.Forms.Label lb_Counter;
		public System.Windows.Forms.MenuItem mi_licenseKey;
        public MenuItem menuItem1;
		public MenuItem menuItem20;
		private MainMenu mainMenu1;
		public MenuItem mi_help;
		/// <summary>
		/// Lower pane, docked to fill whatever height remains under the splitter. It accepts Return
		/// and Tab like the upper pane.
		/// </summary>
		public System.Windows.Forms.TextBox tx_PresentBody;
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.MenuItem mi_search;
		private System.Windows.Forms.MenuItem menuItem4;
		public System.Windows.Forms.MenuItem mi_readOnly;
		public System.Windows.Forms.MenuItem mi_fontSubject;
		public System.Windows.Forms.MenuItem mi_fontBody;
		private System.Windows.Forms.MenuItem menuItem3;
        public MenuItem mi_fileHistory;
		private System.Windows.Forms.MenuItem menuItem8;
		private MenuItem menuItem9;
		public MenuItem mi_importCSV;
		private MenuItem menuItem11;
		public MenuItem mi_exportCSVsjis;
		public MenuItem mi_exportCSVutf8;
		private MenuItem menuItem12;
		public MenuItem mi_moveHeaderIndex;
		/// <summary>
		/// Borderless box in the top strip. Enter pressed here goes to KeysEnter, and F2 moves
		/// focus here.
		/// </summary>
		public System.Windows.Forms.TextBox tx_ID;
		/// <summary>
		/// Four-pixel bar docked under the question pane; dragging it trades height between the two
		/// panes.
		/// </summary>
		public System.Windows.Forms.Splitter splitter1;
		/// <summary>
		/// Holds the cut, copy, paste, delete and select-all items, with a separator before
		/// select-all. Its Popup event is forwarded to the logic layer.
		/// </summary>
		public System.Windows.Forms.ContextMenu contextMenu1;
		public System.Windows.Forms.MenuItem cm_cut;
		public System.Windows.Forms.MenuItem cm_copy;
		public System.Windows.Forms.MenuItem cm_paste;
		public System.Windows.Forms.MenuItem cm_delete;
		public System.Windows.Forms.MenuItem cm_selectAll;
		private MenuItem cm_line2;
		public System.Windows.Forms.Button BT_Previous;
		/// <summary>
		/// LL_Open_Click gives this button focus when it is enabled and falls back to tx_dummy
		/// otherwise.
		/// </summary>
		public System.Windows.Forms.Button BT_Open;
		public System.Windows.Forms.Button BT_Next;

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mi_fileHistory = new System.Windows.Forms.MenuItem();
            this.mi_openFile = new System.Windows.Forms.MenuItem();
            this.mi_newFile = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.mi_importCSV = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.mi_exportCSVsjis = new System.Windows.Forms.MenuItem();
            this.mi_exportCSVutf8 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mi_saveFile = new System.Windows.Forms.MenuItem();
            this.mi_saveAsFile = new System.Windows.Forms.MenuItem();
            this.menuItem17 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.mi_insertEof = new System.Windows.Forms.MenuItem();
            this.mi_insert = new System.Windows.Forms.MenuItem();
            this.mi_delete = new System.Windows.Forms.MenuItem();
            this.mi_update = new System.Windows.Forms.MenuItem();
            this.menuItem18 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.mi_moveBof = new System.Windows.Forms.MenuItem();
            this.mi_movePrevious = new System.Windows.Forms.MenuItem();
            this.mi_moveNext = new System.Windows.Forms.MenuItem();
            this.mi_moveEof = new System.Windows.Forms.MenuItem();
            this.mi_moveHeaderIndex = new System.Windows.Forms.MenuItem();
            this.menuItem19 = new System.Windows.Forms.MenuItem();
            this.mi_licenseKey = new System.Windows.Forms.MenuItem();
            this.mi_exit = new System.Windows.Forms.MenuItem();
            this.menuItem20 = new System.Windows.Forms.MenuItem();
            this.mi_search = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.mi_markedRecords = new System.Windows.Forms.MenuItem();
            this.mi_random = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize = new System.Windows.Forms.MenuItem();
            this.mi_fontSize1 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize2 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize3 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize4 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize5 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize6 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize7 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize8 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize9 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize10 = new System.Windows.Forms.MenuItem();
            this.mi_font = new System.Windows.Forms.MenuItem();
            this.mi_fontSubject = new System.Windows.Forms.MenuItem();
            this.mi_fontBody = new System.Windows.Forms.MenuItem();
            this.menuItem27 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mi_setTextBox1 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.mi_hiddenTop = new System.Windows.Forms.MenuItem();
            this.mi_hiddenBottom = new System.Windows.Forms.MenuItem();
            this.mi_hiddenNothing = new System.Windows.Forms.MenuItem();
            this.mi_readOnly = new System.Windows.Forms.MenuItem();
            this.mi_orikaesi = new System.Windows.Forms.MenuItem();
            this.menuItem28 = new System.Windows.Forms.MenuItem();
            this.mi_getDefault = new System.Windows.Forms.MenuItem();
            this.menuItem29 = new System.Windows.Forms.MenuItem();
            this.mi_help = new System.Windows.Forms.MenuItem();
            this.mi_about = new System.Windows.Forms.MenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lb_ID = new System.Windows.Forms.Label();
            this.lb_Counter = new System.Windows.Forms.Label();
            this.lb_BodyTag = new System.Windows.Forms.Label();
            this.lb_SubjectTag = new System.Windows.Forms.Label();
            this.pb_Level = new System.Windows.Forms.ProgressBar();
            this.tx_ID = new System.Windows.Forms.TextBox();
            this.tx_dummy = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tx_PresentBody = new System.Windows.Forms.TextBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.tx_PresentSubject = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cb_PresentMark = new System.Windows.Forms.CheckBox();
            this.BT_Next = new System.Windows.Forms.Button();
            this.BT_Open = new System.Windows.Forms.Button();
            this.BT_Previous = new System.Windows.Forms.Button();
            this.LL_Next = new System.Windows.Forms.LinkLabel();
            this.LL_Open = new System.Windows.Forms.LinkLabel();
            this.LL_Previous = new System.Windows.Forms.LinkLabel();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.cm_cut = new System.Windows.Forms.MenuItem();
            this.cm_copy = new System.Windows.Forms.MenuItem();
            this.cm_paste = new System.Windows.Forms.MenuItem();
            this.cm_delete = new System.Windows.Forms.MenuItem();
            this.cm_line2 = new System.Windows.Forms.MenuItem();
            this.cm_selectAll = new System.Windows.Forms.MenuItem();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem20});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mi_fileHistory,
            this.mi_openFile,
            this.mi_newFile,
            this.menuItem9,
            this.menuItem3,
            this.mi_saveFile,
            this.mi_saveAsFile,
            this.menuItem17,
            this.menuItem6,
            this.menuItem18,
            this.menuItem7,
            this.mi_moveHeaderIndex,
            this.menuItem19,
            this.mi_licenseKey,
            this.mi_exit});
            this.menuItem1.Text = "ファイル";
            // 
            // mi_fileHistory
            // 
            this.mi_fileHistory.Index = 0;
            this.mi_fileHistory.Text = "最近使ったファイル";
            // 
            // mi_openFile
            // 
            this.mi_openFile.Index = 1;
            this.mi_openFile.Text = "開く";
            this.mi_openFile.Click += new System.EventHandler(this.mi_openFile_Click);
            // 
            // mi_newFile
            // 
            this.mi_newFile.Index = 2;
            this.mi_newFile.Text = "新規作成";
            this.mi_newFile.Click += new System.EventHandler(this.mi_newFile_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 3;
            this.menuItem9.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mi_importCSV,
            this.menuItem11,
            this.mi_exportCSVsjis,
            this.mi_exportCSVutf8});
            this.menuItem9.Text = "ファイル変換";
            // 
            // mi_importCSV
            // 
            this.mi_importCSV.Index = 0;
            this.mi_importCSV.Text = "CSVを読込み";
            this.mi_importCSV.Click += new System.EventHandler(this.mi_importCSV_Click);
            // 
            // menuItem11
            // 
            this.menuItem11.Index = 1;
            this.menuItem11.Text = "-";
            // 
            // mi_exportCSVsjis
            // 
            this.mi_exportCSVsjis.Index = 2;
            this.mi_exportCSVsjis.Text = "CSVへSHIFT_JIS書出し";
            this.mi_exportCSVsjis.Click += new System.EventHandler(this.mi_exportCSVsjis_Click);
            // 
            // mi_exportCSVutf8
            // 
            this.mi_exportCSVutf8.Index = 3;
            this.mi_exportCSVutf8.Text = "CSVへUTF-8書出し";
            this.mi_exportCSVutf8.Click += new System.EventHandler(this.mi_exportCSVutf8_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 4;
            this.menuItem3.Text = "-";
            // 
            // mi_saveFile
            // 
            this.mi_saveFile.Index = 5;
            this.mi_saveFile.Text = "上書き保存";
            this.mi_saveFile.Click += new System.EventHandler(this.mi_saveFile_Click);
            // 
            // mi_saveAsFile
            // 
            this.mi_saveAsFile.Index = 6;
            this.mi_saveAsFile.Text = "名前を付けて保存";
            this.mi_saveAsFile.Click += new System.EventHandler(this.mi_saveAsFile_Click);
            // 
            // menuItem17
            // 
            this.menuItem17.Index = 7;
            this.menuItem17.Text = "-";
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 8;
            this.menuItem6.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mi_insertEof,
            this.mi_insert,
            this.mi_delete,
            this.mi_update});
            this.menuItem6.Text = "編集";
            // 
            // mi_insertEof
            // 
            this.mi_insertEof.Index = 0;
            this.mi_insertEof.Text = "末尾に新しい問題を追加";
            this.mi_insertEof.Click += new System.EventHandler(this.mi_insertEof_Click);
            // 
            // mi_insert
            // 
            this.mi_insert.Index = 1;
            this.mi_insert.Text = "この前に新しい問題を追加";
            this.mi_insert.Click += new System.EventHandler(this.mi_insert_Click);
            // 
            // mi_delete
            // 
            this.mi_delete.Index = 2;
            this.mi_delete.Text = "この問題を削除";
            this.mi_delete.Click += new System.EventHandler(this.mi_delete_Click);
            // 
            // mi_update
            // 
            this.mi_update.Index = 3;
            this.mi_update.Text = "この問題を更新";
            this.mi_update.Click += new System.EventHandler(this.mi_update_Click);
            // 
            // menuItem18
            // 
            this.menuItem18.Index = 9;
            this.menuItem18.Text = "-";
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 10;
            this.menuItem7.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mi_moveBof,
            this.mi_movePrevious,
            this.mi_moveNext,
            this.mi_moveEof});
            this.menuItem7.Text = "移動";
            // 
            // mi_moveBof
            // 
            this.mi_moveBof.Index = 0;
            this.mi_moveBof.Text = "先頭へ";
            this.mi_moveBof.Click += new System.EventHandler(this.mi_moveBof_Click);
            // 
            // mi_movePrevious
            // 
            this.mi_movePrevious.Index = 1;
            this.mi_movePrevious.Text = "戻る";
            this.mi_movePrevious.Click += new System.EventHandler(this.mi_movePrevious_Click);
            // 
            // mi_moveNext
            // 
            this.mi_moveNext.Index = 2;
            this.mi_moveNext.Text = "進む";
            this.mi_moveNext.Click += new System.EventHandler(this.mi_moveNext_Click);
            // 
            // mi_moveEof
            // 
            this.mi_moveEof.Index = 3;
            this.mi_moveEof.Text = "末尾へ";
            this.mi_moveEof.Click += new System.EventHandler(this.mi_moveEof_Click);
            // 
            // mi_moveHeaderIndex
            // 
            this.mi_moveHeaderIndex.Index = 11;
            this.mi_moveHeaderIndex.Text = "目次";
            // 
            // menuItem19
            // 
            this.menuItem19.Index = 12;
            this.menuItem19.Text = "-";
            // 
            // mi_licenseKey
            // 
            this.mi_licenseKey.Index = 13;
            this.mi_licenseKey.Text = "ライセンスキー登録";
            this.mi_licenseKey.Click += new System.EventHandler(this.mi_licenseKey_Click);
            // 
            // mi_exit
            // 
            this.mi_exit.Index = 14;
            this.mi_exit.Text = "終了";
            this.mi_exit.Click += new System.EventHandler(this.mi_exit_Click);
            // 
            // menuItem20
            // 
            this.menuItem20.Index = 1;
            this.menuItem20.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mi_search,
            this.menuItem4,
            this.mi_markedRecords,
            this.mi_random,
            this.menuItem12,
            this.mi_fontSize,
            this.mi_font,
            this.menuItem27,
            this.menuItem2,
            this.mi_readOnly,
            this.mi_orikaesi,
            this.menuItem28,
            this.mi_getDefault,
            this.menuItem29,
            this.mi_help,
            this.mi_about});
            this.menuItem20.Text = "設定";
            // 
            // mi_search
            // 
            this.mi_search.Index = 0;
            this.mi_search.Text = "検索";
            this.mi_search.Click += new System.EventHandler(this.mi_search_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 1;
            this.menuItem4.Text = "-";
            // 
            // mi_markedRecords
            // 
            this.mi_markedRecords.Index = 2;
            this.mi_markedRecords.Text = "マークのみ出題";
            this.mi_markedRecords.Click += new System.EventHandler(this.mi_markedRecords_Click);
            // 
            // mi_random
            // 
            this.mi_random.Index = 3;
            this.mi_random.Text = "ランダムに出題";
            this.mi_random.Click += new System.EventHandler(this.mi_random_Click);
            // 
            // menuItem12
            // 
            this.menuItem12.Index = 4;
            this.menuItem12.Text = "-";
            // 
            // mi_fontSize
            // 
            this.mi_fontSize.Index = 5;
            this.mi_fontSize.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mi_fontSize1,
            this.mi_fontSize2,
            this.mi_fontSize3,
            this.mi_fontSize4,
            this.mi_fontSize5,
            this.mi_fontSize6,
            this.mi_fontSize7,
            this.mi_fontSize8,
            this.mi_fontSize9,
            this.mi_fontSize10});
            this.mi_fontSize.Text = "フォントサイズ";
            // 
            // mi_fontSize1
            // 
            this.mi_fontSize1.Index = 0;
            this.mi_fontSize1.Text = "フォントサイズ8px";
            this.mi_fontSize1.Click += new System.EventHandler(this.mi_fontSize1_Click);
            // 
            // mi_fontSize2
            // 
            this.mi_fontSize2.Index = 1;
            this.mi_fontSize2.Text = "フォントサイズ9px";
            this.mi_fontSize2.Click += new System.EventHandler(this.mi_fontSize2_Click);
            // 
            // mi_fontSize3
            // 
            this.mi_fontSize3.Index = 2;
            this.mi_fontSize3.Text = "フォントサイズ10px";
            this.mi_fontSize3.Click += new System.EventHandler(this.mi_fontSize3_Click);
            // 
            // mi_fontSize4
            // 
            this.mi_fontSize4.Index = 3;
            this.mi_fontSize4.Text = "フォントサイズ11px";
            this.mi_fontSize4.Click += new System.EventHandler(this.mi_fontSize4_Click);
            // 
            // mi_fontSize5
            // 
            this.mi_fontSize5.Index = 4;
            this.mi_fontSize5.Text = "フォントサイズ12px";
            this.mi_fontSize5.Click += new System.EventHandler(this.mi_fontSize5_Click);
            // 
            // mi_fontSize6
            // 
            this.mi_fontSize6.Index = 5;
            this.mi_fontSize6.Text = "フォントサイズ13px";
            this.mi_fontSize6.Click += new System.EventHandler(this.mi_fontSize6_Click);
            // 
            // mi_fontSize7
            // 
            this.mi_fontSize7.Index = 6;
            this.mi_fontSize7.Text = "フォントサイズ14px";
            this.mi_fontSize7.Click += new System.EventHandler(this.mi_fontSize7_Click);
            // 
            // mi_fontSize8
            // 
            this.mi_fontSize8.Index = 7;
            this.mi_fontSize8.Text = "フォントサイズ15px";
            this.mi_fontSize8.Click += new System.EventHandler(this.mi_fontSize8_Click);
            // 
            // mi_fontSize9
            // 
            this.mi_fontSize9.Index = 8;
            this.mi_fontSize9.Text = "フォントサイズ16px";
            this.mi_fontSize9.Click += new System.EventHandler(this.mi_fontSize9_Click);
            // 
            // mi_fontSize10
            // 
            this.mi_fontSize10.Index = 9;
            this.mi_fontSize10.Text = "フォントサイズ17px";
            this.mi_fontSize10.Click += new System.EventHandler(this.mi_fontSize10_Click);
            // 
            // mi_font
            // 
            this.mi_font.Index = 6;
            this.mi_font.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mi_fontSubject,
            this.mi_fontBody});
            this.mi_font.Text = "フォント";
            this.mi_font.Click += new System.EventHandler(this.mi_font_Click);
            // 
            // mi_fontSubject
            // 
            this.mi_fontSubject.Index = 0;
            this.mi_fontSubject.Text = "問題(上段)ペイン";
            this.mi_fontSubject.Click += new System.EventHandler(this.mi_fontSubject_Click);
            // 
            // mi_fontBody
            // 
            this.mi_fontBody.Index = 1;
            this.mi_fontBody.Text = "答え(下段)ペイン";
            this.mi_fontBody.Click += new System.EventHandler(this.mi_fontBody_Click);
            // 
            // menuItem27
            // 
            this.menuItem27.Index = 7;
            this.menuItem27.Text = "-";
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 8;
            this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mi_setTextBox1,
            this.menuItem8,
            this.mi_hiddenTop,
            this.mi_hiddenBottom,
            this.mi_hiddenNothing});
            this.menuItem2.Text = "画面モード";
            // 
            // mi_setTextBox1
            // 
            this.mi_setTextBox1.Index = 0;
            this.mi_setTextBox1.Text = "1段";
            this.mi_setTextBox1.Click += new System.EventHandler(this.mi_setTextBox1_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 1;
            this.menuItem8.Text = "-";
            // 
            // mi_hiddenTop
            // 
            this.mi_hiddenTop.Index = 2;
            this.mi_hiddenTop.Text = "2段 問題を隠す";
            this.mi_hiddenTop.Click += new System.EventHandler(this.mi_hiddenTop_Click);
            // 
            // mi_hiddenBottom
            // 
            this.mi_hiddenBottom.Index = 3;
            this.mi_hiddenBottom.Text = "2段 答えを隠す";
            this.mi_hiddenBottom.Click += new System.EventHandler(this.mi_hiddenBottom_Click);
            // 
            // mi_hiddenNothing
            // 
            this.mi_hiddenNothing.Index = 4;
            this.mi_hiddenNothing.Text = "2段 隠さない";
            this.mi_hiddenNothing.Click += new System.EventHandler(this.mi_hiddenNothing_Click);
            // 
            // mi_readOnly
            // 
            this.mi_readOnly.Index = 9;
            this.mi_readOnly.Text = "読取専用モード";
            this.mi_readOnly.Click += new System.EventHandler(this.mi_readOnly_Click);
            // 
            // mi_orikaesi
            // 
            this.mi_orikaesi.Index = 10;
            this.mi_orikaesi.Text = "右端で折り返す";
            this.mi_orikaesi.Click += new System.EventHandler(this.mi_orikaesi_Click);
            // 
            // menuItem28
            // 
            this.menuItem28.Index = 11;
            this.menuItem28.Text = "-";
            // 
            // mi_getDefault
            // 
            this.mi_getDefault.Index = 12;
            this.mi_getDefault.Text = "設定を初期化する";
            this.mi_getDefault.Click += new System.EventHandler(this.mi_getDefault_Click);
            // 
            // menuItem29
            // 
            this.menuItem29.Index = 13;
            this.menuItem29.Text = "-";
            // 
            // mi_help
            // 
            this.mi_help.Index = 14;
            this.mi_help.Text = "ヘルプ";
            this.mi_help.Click += new System.EventHandler(this.mi_help_Click);
            // 
            // mi_about
            // 
            this.mi_about.Index = 15;
            this.mi_about.Text = "バージョン情報";
            this.mi_about.Click += new System.EventHandler(this.mi_about_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Info;
            this.panel1.Controls.Add(this.lb_ID);
            this.panel1.Controls.Add(this.lb_Counter);
            this.panel1.Controls.Add(this.lb_BodyTag);
            this.panel1.Controls.Add(this.lb_SubjectTag);
            this.panel1.Controls.Add(this.pb_Level);
            this.panel1.Controls.Add(this.tx_ID);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(176, 34);
            this.panel1.TabIndex = 1;
            // 
            // lb_ID
            // 
            this.lb_ID.Font = new System.Drawing.Font("Segoe Condensed", 8F);
            this.lb_ID.Location = new System.Drawing.Point(3, 2);
            this.lb_ID.Name = "lb_ID";
            this.lb_ID.Size = new System.Drawing.Size(16, 13);
            this.lb_ID.TabIndex = 0;
            this.lb_ID.Text = "ID";
            // 
            // lb_Counter
            // 
            this.lb_Counter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_Counter.Font = new System.Drawing.Font("Segoe Condensed", 8F);
            this.lb_Counter.Location = new System.Drawing.Point(91, 2);
            this.lb_Counter.Name = "lb_Counter";
            this.lb_Counter.Size = new System.Drawing.Size(82, 13);
            this.lb_Counter.TabIndex = 1;
            this.lb_Counter.Text = "問題数:2147483647";
            this.lb_Counter.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lb_BodyTag
            // 
            this.lb_BodyTag.BackColor = System.Drawing.SystemColors.GrayText;
            this.lb_BodyTag.Font = new System.Drawing.Font("Segoe Condensed", 9F);
            this.lb_BodyTag.Location = new System.Drawing.Point(48, 19);
            this.lb_BodyTag.Name = "lb_BodyTag";
            this.lb_BodyTag.Size = new System.Drawing.Size(35, 15);
            this.lb_BodyTag.TabIndex = 2;
            this.lb_BodyTag.Text = "答え";
            this.lb_BodyTag.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lb_SubjectTag
            // 
            this.lb_SubjectTag.BackColor = System.Drawing.SystemColors.GrayText;
            this.lb_SubjectTag.Font = new System.Drawing.Font("Segoe Condensed", 9F);
            this.lb_SubjectTag.Location = new System.Drawing.Point(3, 19);
            this.lb_SubjectTag.Name = "lb_SubjectTag";
            this.lb_SubjectTag.Size = new System.Drawing.Size(35, 15);
            this.lb_SubjectTag.TabIndex = 3;
            this.lb_SubjectTag.Text = "問題";
            this.lb_SubjectTag.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pb_Level
            // 
            this.pb_Level.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pb_Level.Location = new System.Drawing.Point(91, 21);
            this.pb_Level.Name = "pb_Level";
            this.pb_Level.Size = new System.Drawing.Size(82, 10);
            this.pb_Level.TabIndex = 4;
            // 
            // tx_ID
            // 
            this.tx_ID.BackColor = System.Drawing.SystemColors.Info;
            this.tx_ID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tx_ID.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tx_ID.Location = new System.Drawing.Point(22, 0);
            this.tx_ID.Name = "tx_ID";
            this.tx_ID.Size = new System.Drawing.Size(65, 13);
            this.tx_ID.TabIndex = 11;
            this.tx_ID.Text = "2147483647";
            this.tx_ID.GotFocus += new System.EventHandler(this.tx_ID_GotFocus);
            this.tx_ID.LostFocus += new System.EventHandler(this.tx_ID_LostFocus);
            // 
            // tx_dummy
            // 
            this.tx_dummy.AcceptsReturn = true;
            this.tx_dummy.Location = new System.Drawing.Point(44, 3);
            this.tx_dummy.Name = "tx_dummy";
            this.tx_dummy.ReadOnly = true;
            this.tx_dummy.Size = new System.Drawing.Size(5, 19);
            this.tx_dummy.TabIndex = 0;
            this.tx_dummy.TabStop = false;
            this.tx_dummy.Visible = false;
            this.tx_dummy.GotFocus += new System.EventHandler(this.tx_dummy_GotFocus);
            this.tx_dummy.LostFocus += new System.EventHandler(this.tx_dummy_LostFocus);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.GrayText;
            this.panel2.Controls.Add(this.tx_PresentBody);
            this.panel2.Controls.Add(this.splitter1);
            this.panel2.Controls.Add(this.tx_PresentSubject);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 34);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(176, 83);
            this.panel2.TabIndex = 0;
            this.panel2.Resize += new System.EventHandler(this.panel2_Resize);
            // 
            // tx_PresentBody
            // 
            this.tx_PresentBody.AcceptsReturn = true;
            this.tx_PresentBody.AcceptsTab = true;
            this.tx_PresentBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tx_PresentBody.Location = new System.Drawing.Point(0, 57);
            this.tx_PresentBody.Multiline = true;
            this.tx_PresentBody.Name = "tx_PresentBody";
            this.tx_PresentBody.Size = new System.Drawing.Size(176, 0);
            this.tx_PresentBody.TabIndex = 2;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.GrayText;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 53);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(176, 4);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // tx_PresentSubject
            // 
            this.tx_PresentSubject.AcceptsReturn = true;
            this.tx_PresentSubject.AcceptsTab = true;
            this.tx_PresentSubject.Dock = System.Windows.Forms.DockStyle.Top;
            this.tx_PresentSubject.Location = new System.Drawing.Point(0, 0);
            this.tx_PresentSubject.Multiline = true;
            this.tx_PresentSubject.Name = "tx_PresentSubject";
            this.tx_PresentSubject.Size = new System.Drawing.Size(176, 53);
            this.tx_PresentSubject.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel3.Controls.Add(this.cb_PresentMark);
            this.panel3.Controls.Add(this.BT_Next);
            this.panel3.Controls.Add(this.BT_Open);
            this.panel3.Controls.Add(this.BT_Previous);
            this.panel3.Controls.Add(this.LL_Next);
            this.panel3.Controls.Add(this.LL_Open);
            this.panel3.Controls.Add(this.LL_Previous);
            this.panel3.Controls.Add(this.tx_dummy);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 40);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(176, 43);
            this.panel3.TabIndex = 4;
            // 
            // cb_PresentMark
            // 
            this.cb_PresentMark.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cb_PresentMark.Font = new System.Drawing.Font("Segoe Condensed", 9F);
            this.cb_PresentMark.Location = new System.Drawing.Point(57, 27);
            this.cb_PresentMark.Name = "cb_PresentMark";
            this.cb_PresentMark.Size = new System.Drawing.Size(60, 15);
            this.cb_PresentMark.TabIndex = 4;
            this.cb_PresentMark.Text = "  マーク";
            this.cb_PresentMark.Click += new System.EventHandler(this.cb_PresentMark_Click);
            // 
            // BT_Next
            // 
            this.BT_Next.Location = new System.Drawing.Point(156, 20);
            this.BT_Next.Name = "BT_Next";
            this.BT_Next.Size = new System.Drawing.Size(17, 20);
            this.BT_Next.TabIndex = 0;
            this.BT_Next.TabStop = false;
            // 
            // BT_Open
            // 
            this.BT_Open.Location = new System.Drawing.Point(133, 20);
            this.BT_Open.Name = "BT_Open";
            this.BT_Open.Size = new System.Drawing.Size(17, 20);
            this.BT_Open.TabIndex = 0;
            // 
            // BT_Previous
            // 
            this.BT_Previous.Location = new System.Drawing.Point(0, 20);
            this.BT_Previous.Name = "BT_Previous";
            this.BT_Previous.Size = new System.Drawing.Size(17, 20);
            this.BT_Previous.TabIndex = 0;
            this.BT_Previous.TabStop = false;
            // 
            // LL_Next
            // 
            this.LL_Next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.LL_Next.Font = new System.Drawing.Font("Segoe Condensed", 9F);
            this.LL_Next.Location = new System.Drawing.Point(134, 3);
            this.LL_Next.Name = "LL_Next";
            this.LL_Next.Size = new System.Drawing.Size(42, 15);
            this.LL_Next.TabIndex = 6;
            this.LL_Next.TabStop = true;
            this.LL_Next.Text = "次へ";
            this.LL_Next.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.LL_Next.Click += new System.EventHandler(this.LL_Next_Click);
            // 
            // LL_Open
            // 
            this.LL_Open.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LL_Open.Font = new System.Drawing.Font("Segoe Condensed", 9F);
            this.LL_Open.Location = new System.Drawing.Point(55, 3);
            this.LL_Open.Name = "LL_Open";
            this.LL_Open.Size = new System.Drawing.Size(65, 15);
            this.LL_Open.TabIndex = 3;
            this.LL_Open.TabStop = true;
            this.LL_Open.Text = "答えを見る";
            this.LL_Open.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.LL_Open.Click += new System.EventHandler(this.LL_Open_Click);
            this.LL_Open.GotFocus += new System.EventHandler(this.LL_Open_GotFocus);
            this.LL_Open.LostFocus += new System.EventHandler(this.LL_Open_LostFocus);
            // 
            // LL_Previous
            // 
            this.LL_Previous.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LL_Previous.Font = new System.Drawing.Font("Segoe Condensed", 9F);
            this.LL_Previous.Location = new System.Drawing.Point(0, 3);
            this.LL_Previous.Name = "LL_Previous";
            this.LL_Previous.Size = new System.Drawing.Size(42, 15);
            this.LL_Previous.TabIndex = 5;
            this.LL_Previous.TabStop = true;
            this.LL_Previous.Text = "戻る";
            this.LL_Previous.Click += new System.EventHandler(this.LL_Previous_Click);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.cm_cut,
            this.cm_copy,
            this.cm_paste,
            this.cm_delete,
            this.cm_line2,
            this.cm_selectAll});
            this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
            // 
            // cm_cut
            // 
            this.cm_cut.Index = 0;
            this.cm_cut.Text = "切り取り";
            this.cm_cut.Click += new System.EventHandler(this.cm_cut_Click);
            // 
            // cm_copy
            // 
            this.cm_copy.Index = 1;
            this.cm_copy.Text = "コピー";
            this.cm_copy.Click += new System.EventHandler(this.cm_copy_Click);
            // 
            // cm_paste
            // 
            this.cm_paste.Index = 2;
            this.cm_paste.Text = "貼り付け";
            this.cm_paste.Click += new System.EventHandler(this.cm_paste_Click);
            // 
            // cm_delete
            // 
            this.cm_delete.Index = 3;
            this.cm_delete.Text = "削除";
            this.cm_delete.Click += new System.EventHandler(this.cm_delete_Click);
            // 
            // cm_line2
            // 
            this.cm_line2.Index = 4;
            this.cm_line2.Text = "-";
            // 
            // cm_selectAll
            // 
            this.cm_selectAll.Index = 5;
            this.cm_selectAll.Text = "すべて選択";
            this.cm_selectAll.Click += new System.EventHandler(this.cm_selectAll_Click);
            // 
            // PagingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Menu;
            this.ClientSize = new System.Drawing.Size(176, 117);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "PagingForm";
            this.Load += new System.EventHandler(this.PagingForm_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PagingForm_Closing);
            this.Resize += new System.EventHandler(this.PagingForm_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PagingForm_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

		} 
		#endregion



	}
}
