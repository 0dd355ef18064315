/*
 * Loads one question record into paired file values and screen values, finds the record's place in
 * the index, and works out whether it may be edited or added to. The constructor reads the row by
 * its id, or fills in a blank or hinted new question when the id is 0. It then copies each file
 * value into its screen value. Finally it derives the update and insert permissions from the
 * read-only flag, the file size and a record-count check.
 */
using System;
using System.Data;
using Aswan;

namespace Jupiter
{
	/// <summary>
	/// 現在表示しているレコード(問題)を保持するクラスです。
	/// Original～はファイル上の値、Present～は画面で編集中の値です。
	/// Idが0のレコードは、末尾の後ろにある新しい問題です。
	/// </summary>
	public class CurrentRecord
	{
		#region 定数
		/// <summary>新しい問題の問題ペインに表示するヒント文</summary>
		public const string HINT_SUBJECT = "ここに問題を入力します。(この文は消しても構いません)";
		/// <summary>新しい問題の答えペインに表示するヒント文</summary>
		public const string HINT_BODY = "ここに答えを入力します。(この文は消しても構いません)";
		#endregion

		#region プロパティ
		private long id;
		/// <summary>レコードのID(0は新しい問題)</summary>
		public long Id
		{
			get { return this.id; }
		}

		/// <summary>
		/// The constructor builds this from the index table, and the setter can replace it later.
		/// </summary>
		private CurrentRow currentRowTable;
		/// <summary>インデックステーブル上の現在位置</summary>
		public CurrentRow CurrentRowTable
		{
			get { return this.currentRowTable; }
			set { this.currentRowTable = value; }
		}

		/// <summary>
		/// This starts false and is set only by the constructor.
		/// </summary>
		private bool canInsert;
		/// <summary>新しい問題を追加できるか</summary>
		public bool CanInsert
		{
			get { return this.canInsert; }
		}

		private bool canUpdate;
		/// <summary>問題を更新できるか</summary>
		public bool CanUpdate
		{
			get { return this.canUpdate; }
		}

		private string originalSubject = string.Empty;
		/// <summary>ファイル上の問題</summary>
		public string OriginalSubject
		{
			get { return this.originalSubject; }
		}

		private string originalBody = string.Empty;
		/// <summary>ファイル上の答え</summary>
		public string OriginalBody
		{
			get { return this.originalBody; }
		}

		private bool originalMark = false;
		/// <summary>ファイル上のマーク</summary>
		public bool OriginalMark
		{
			get { return this.originalMark; }
		}

		private string originalBinaryDataFileName = string.Empty;
		/// <summary>ファイル上の添付ファイル名</summary>
		public string OriginalBinaryDataFileName
		{
			get { return this.originalBinaryDataFileName; }
		}

		private string originalBinaryDataSubject = string.Empty;
		/// <summary>ファイル上の添付の見出し</summary>
		public string OriginalBinaryDataSubject
		{
			get { return this.originalBinaryDataSubject; }
		}

		private string originalBinaryData = string.Empty;
		/// <summary>ファイル上の添付データ</summary>
		public string OriginalBinaryData
		{
			get { return this.originalBinaryData; }
		}

		private string presentSubject;
		/// <summary>画面の問題</summary>
		public string PresentSubject
		{
			get { return this.presentSubject; }
			set { this.presentSubject = value; }
		}

		private string presentBody;
		/// <summary>画面の答え</summary>
		public string PresentBody
		{
			get { return this.presentBody; }
			set { this.presentBody = value; }
		}

		private bool presentMark;
		/// <summary>画面のマーク</summary>
		public bool PresentMark
		{
			get { return this.presentMark; }
			set { this.presentMark = value; }
		}

		private string presentBinaryDataFileName;
		/// <summary>画面の添付ファイル名</summary>
		public string PresentBinaryDataFileName
		{
			get { return this.presentBinaryDataFileName; }
			set { this.presentBinaryDataFileName = value; }
		}

		private string presentBinaryDataSubject;
		/// <summary>画面の添付の見出し</summary>
		public string PresentBinaryDataSubject
		{
			get { return this.presentBinaryDataSubject; }
			set { this.presentBinaryDataSubject = value; }
		}

		private string presentBinaryData;
		/// <summary>画面の添付データ</summary>
		public string PresentBinaryData
		{
			get { return this.presentBinaryData; }
			set { this.presentBinaryData = value; }
		}
		#endregion

		/// <summary>
		/// 指定したIDのレコードを読み込み、インデックス上の位置を求める。
		/// </summary>
		/// <param name="dataTable">問題テーブル</param>
		/// <param name="indexTable">表示用インデックステーブル(この並びで前後に移動する)</param>
		/// <param name="id">レコードのID(0は新しい問題)</param>
		/// <param name="fileSize">ファイルサイズ</param>
		/// <param name="jCon">Jupiter環境コンテナ</param>
		/// <param name="isTableCopy">テーブルコピー可否</param>
		/// <param name="isHint">消しても構いませんのヒント文可否</param>
		/// <param name="isReadOnly">読み取り属性可否</param>
		public CurrentRecord(DataTable dataTable, DataTable indexTable, long id, long fileSize, Container jCon, bool isTableCopy, bool isHint, bool isReadOnly)
		{
			this.id = id;
			// The index position is looked up by the id's text form, so a new question is looked
			// up with the text 0.
			this.currentRowTable = new CurrentRow(indexTable, id.ToString(), isTableCopy);
			if (id == 0)
			{
				//新しい問題は末尾の後ろ。戻るで末尾へ、次へはなし
				this.currentRowTable.PreviousKeyColumnValue = this.currentRowTable.EofKeyColumnValue;
				this.currentRowTable.NextKeyColumnValue = null;
				if (isHint)
				{
					// The hint becomes the file-side value, so the screen value starts equal to it
					// and the screen shows the hint text.
					this.originalSubject = HINT_SUBJECT;
					this.originalBody = HINT_BODY;
				}
			}
			else
			{
				// The lookup receives the id as a one-element key array, which matches the
				// question table's single-column key.
				DataTable found = Querry.Find(dataTable, new object[] { id });
				// Unless exactly one row comes back, the file-side values stay at their empty and
				// false defaults, so the screen shows a blank record.
				if (found.Rows.Count == 1)
				{
					DataRow dr = found.Rows[0];
					string tableName = dataTable.TableName;
					this.originalSubject = Convert.ToString(dr[tableName + "_subject"]);
					this.originalBody = Convert.ToString(dr[tableName + "_body"]);
					// Convert.ToBoolean throws on DBNull, so the mark cell must hold a value; the
					// schema default of false normally supplies one.
					this.originalMark = Convert.ToBoolean(dr[tableName + "_mark"]);
					this.originalBinaryDataFileName = Convert.ToString(dr[tableName + "_binarydata_filename"]);
					this.originalBinaryDataSubject = Convert.ToString(dr[tableName + "_binarydata_subject"]);
					this.originalBinaryData = Convert.ToString(dr[tableName + "_binarydata"]);
				}
			}
			// Screen values start as copies of the file values, and only the setters make them
			// differ.
			this.presentSubject = this.originalSubject;
			this.presentBody = this.originalBody;
			this.presentMark = this.originalMark;
			this.presentBinaryDataFileName = this.originalBinaryDataFileName;
			this.presentBinaryDataSubject = this.originalBinaryDataSubject;
			this.presentBinaryData = this.originalBinaryData;

			// The test is strictly less than, so a file of exactly 10485760 bytes, the configured
			// limit, already blocks both updates and inserts.
			bool hasFileSpace = fileSize < jCon.IniParameter.MAX_FILESIZE;
			this.canUpdate = !isReadOnly && hasFileSpace;
			// The count check runs only when updating is allowed, because && stops at a false left
			// side. For a read-only file, both flags are false.
			this.canInsert = this.canUpdate && ErrorCheck.RecordCountError(dataTable.DataSet, jCon).Equals(string.Empty);
		}
	}
}
