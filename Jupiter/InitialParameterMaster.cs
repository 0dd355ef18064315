/*
 * Holds the fixed table names, file settings, screen texts and display defaults that the rest of
 * the program reads, plus a few values that can be changed at run time. The fixed values are
 * readonly instance fields rather than constants, so each instance carries its own copy. The
 * colour defaults are stored as ARGB integers so that they fit the Int32 colour columns of the
 * parameter table; opaque black is -16777216 and white is -1. The file size limit of 10485760
 * bytes is 10 × 1024 × 1024. The constructor fills in the values that depend on other fields.
 */
using System;
using System.Collections;
using System.Drawing;

namespace Jupiter
{
	/// <summary>
	/// テーブル名、ファイル形式、表示文言、表示の既定値など、
	/// アプリケーションの初期パラメータを保持するクラスです。
	/// </summary>
	public class InitialParameterMaster
	{
		#region テーブル名
		/// <summary>問題テーブル名</summary>
		public readonly string DATATABLE_NAME = "data";
		/// <summary>表示用インデックステーブル名(問題テーブル名＋_index)</summary>
		public readonly string INDEX_DATATABLE_NAME = "data_index";
		/// <summary>目次テーブル名</summary>
		public readonly string HEADER_INDEX_DATATABLE_NAME = "data_header_index";
		/// <summary>パラメータテーブル名</summary>
		public readonly string PARAMETER_DATATABLE_NAME = "parameter";
		/// <summary>DataSet名</summary>
		public readonly string DATASET_NAME = "maruanki";
		#endregion

		#region ファイル
		/// <summary>アプリケーションファイルの拡張子</summary>
		public readonly string APPLICATION_EXTENSION = "maru";
		/// <summary>新規作成時のファイル名</summary>
		public readonly string DEF_CREATED_FILENAME = "無題";
		/// <summary>ファイルを暗号化して保存するか</summary>
		public readonly bool USE_ENCODE = true;
		/// <summary>暗号化のパスワード</summary>
		public readonly string ENCODE_PASSWORD = "Jupiter-Maruanki";
		/// <summary>ファイルサイズの制限値(byte)</summary>
		public readonly long MAX_FILESIZE = 10485760;
		/// <summary>問題、答えの最大文字数</summary>
		public readonly int MAX_STRING_LENGTH = 32767;
		/// <summary>使用不可文字(XMLファイルに書けない制御文字)</summary>
		public readonly ArrayList kinsiMoji = new ArrayList();
		#endregion

		#region 出題条件の既定値
		/// <summary>順番に出題するか</summary>
		public readonly bool IS_SEQUENTIAL = true;
		/// <summary>マークのみ出題するか</summary>
		public readonly bool IS_MARK = false;
		/// <summary>隠すペイン("up"、"down"、"nothing")</summary>
		public readonly string HIDDEN = "down";
		/// <summary>1段表示にするか</summary>
		public readonly bool DEF_IS_SINGLE_TEXTBOX = false;
		/// <summary>読取専用にするか</summary>
		public readonly bool DEF_IS_READONLY = false;
		/// <summary>右端で折り返すか</summary>
		public readonly bool DEF_IS_ORIKAESI = true;
		#endregion

		#region 表示文言
		/// <summary>隠したペインを表示するリンクの文言</summary>
		public readonly string OPEN_TEXT = "答えを見る";
		/// <summary>表示したペインを隠すリンクの文言</summary>
		public readonly string CLOSE_TEXT = "答えを隠す";
		/// <summary>次の問題へ進むリンクの文言</summary>
		public readonly string AUTOSLIDE_TEXT = "次の問題へ";
		/// <summary>前へ</summary>
		public readonly string PREVIOUS_TEXT = "戻る";
		/// <summary>次へ</summary>
		public readonly string NEXT_TEXT = "次へ";
		/// <summary>先頭へ</summary>
		public readonly string BOF_TEXT = "先頭へ";
		/// <summary>末尾へ</summary>
		public readonly string EOF_TEXT = "末尾へ";
		/// <summary>マーク</summary>
		public readonly string MARK_TEXT = "マーク";
		/// <summary>著作権表示</summary>
		public readonly string COPYLIGHT = "Copyright (C) まる暗記";
		#endregion

		#region 表示の既定値
		/// <summary>問題ペインのフォント名</summary>
		public readonly string DEF_SUBJECT_FONT_NAME = "MS UI Gothic";
		/// <summary>問題ペインのフォントサイズ</summary>
		public readonly int DEF_SUBJECT_FONT_SIZE = 12;
		/// <summary>問題ペインの太字</summary>
		public readonly bool DEF_SUBJECT_IS_BOLD = false;
		/// <summary>問題ペインの斜体</summary>
		public readonly bool DEF_SUBJECT_IS_ITALIC = false;
		/// <summary>問題ペインの取消線</summary>
		public readonly bool DEF_SUBJECT_IS_STRIKEOUT = false;
		/// <summary>問題ペインの下線</summary>
		public readonly bool DEF_SUBJECT_IS_UNDERLINE = false;
		/// <summary>問題ペインの文字色(ARGB)</summary>
		public readonly int DEF_SUBJECT_FONT_COLOR = Color.Black.ToArgb();
		/// <summary>問題ペインの背景色(ARGB)</summary>
		public readonly int DEF_SUBJECT_BACK_COLOR = Color.White.ToArgb();
		/// <summary>答えペインのフォント名</summary>
		public readonly string DEF_BODY_FONT_NAME = "MS UI Gothic";
		/// <summary>答えペインのフォントサイズ</summary>
		public readonly int DEF_BODY_FONT_SIZE = 12;
		/// <summary>答えペインの太字</summary>
		public readonly bool DEF_BODY_IS_BOLD = false;
		/// <summary>答えペインの斜体</summary>
		public readonly bool DEF_BODY_IS_ITALIC = false;
		/// <summary>答えペインの取消線</summary>
		public readonly bool DEF_BODY_IS_STRIKEOUT = false;
		/// <summary>答えペインの下線</summary>
		public readonly bool DEF_BODY_IS_UNDERLINE = false;
		/// <summary>答えペインの文字色(ARGB)</summary>
		public readonly int DEF_BODY_FONT_COLOR = Color.Black.ToArgb();
		/// <summary>答えペインの背景色(ARGB)</summary>
		public readonly int DEF_BODY_BACK_COLOR = Color.White.ToArgb();
		/// <summary>マークした問題の背景色(ARGB)</summary>
		public readonly int DEF_MARKED_COLOR2 = Color.LightPink.ToArgb();
		/// <summary>フォームの既定の幅</summary>
		public readonly int DEF_FORM_WIDTH = 480;
		/// <summary>フォームの既定の高さ</summary>
		public readonly int DEF_FORM_HEIGHT = 400;
		/// <summary>フォームの最小の幅</summary>
		public readonly int MIN_FORM_WIDTH = 240;
		/// <summary>フォームの最小の高さ</summary>
		public readonly int MIN_FORM_HEIGHT = 200;
		#endregion

		#region 設定できるパラメータ
		/// <summary>
		/// The constructor copies the default hidden pane into this field, and after that it tracks
		/// the pane that is currently hidden.
		/// </summary>
		private string isHidden;
		/// <summary>現在隠しているペイン</summary>
		public string IsHidden
		{
			get { return this.isHidden; }
			set { this.isHidden = value; }
		}

		private bool is_Release = true;
		/// <summary>運用稼動か</summary>
		public bool IS_RELEASE
		{
			get { return this.is_Release; }
			set { this.is_Release = value; }
		}

		private bool is_Error_Save = false;
		/// <summary>エラー時に保存するか</summary>
		public bool IS_ERROR_SAVE
		{
			get { return this.is_Error_Save; }
			set { this.is_Error_Save = value; }
		}

		/// <summary>
		/// The number of save attempts, which is one by default.
		/// </summary>
		private int save_Retry = 1;
		/// <summary>保存にトライする回数</summary>
		public int SAVE_RETRY
		{
			get { return this.save_Retry; }
			set { this.save_Retry = value; }
		}

		/// <summary>
		/// Unlike the readonly fields above, this record-count limit is a settable value, with a
		/// default of 20.
		/// </summary>
		private int max_Records = 20;
		/// <summary>レコード数の制限値(試用版の制限)</summary>
		public int Max_Records
		{
			get { return this.max_Records; }
			set { this.max_Records = value; }
		}
		#endregion

		/// <summary>
		/// 初期パラメータを生成する。
		/// </summary>
		public InitialParameterMaster()
		{
			// This copy is made here and not in a field initialiser, because a field initialiser
			// cannot read another instance field such as HIDDEN.
			this.isHidden = this.HIDDEN;
			// Walks U+0000 through U+001F. The upper bound is exclusive, so U+0020, the space, is
			// not included.
			for (char c = '\u0000'; c < '\u0020'; c++)
			{
				// Tab, line feed and carriage return stay allowed, which leaves 29 of the 32
				// control characters in the list.
				if (c != '\t' && c != '\n' && c != '\r')
				{
					// Each entry is a one-character string, so lookups in the list must compare
					// strings, not chars.
					this.kinsiMoji.Add(c.ToString());
				}
			}
		}
	}
}
