/*
 * Loads, filters, edits and saves a DataSet kept in a Container. The DataSet holds a data table of
 * records, a one-row parameter table of display settings, and two tables derived from the data: an
 * index table and a header-index table. Loading runs ReLoad, then AddBatch to settle the format
 * version and fill empty cells, then copies every stored setting into Original and Present
 * properties, and then GetIndexTable filters and may shuffle the rows into the index table. Record
 * edits build one-row clone tables, pass them to Modify, swap the returned table into the DataSet
 * by name, rebuild the index and replace jCon.CurRecord. Overloads taking isWrite then write the
 * DataSet to FilePath, either encrypted through JDataSet or as plain XML.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using Aswan;
using System.Text.RegularExpressions;

namespace Jupiter
{
	/// <summary>
	/// Static helpers with no state of their own; everything they read or change is in the
	/// Container passed in (PreDataSet, IniParameter, CurRecord). Table names come from
	/// IniParameter, and column names are that table name plus a suffix such as "_id" or
	/// "_subject", so the DataSet's columns must follow that naming.
	/// </summary>
	public class Controller
    {
        #region [ テーブル検索 ] -------------------------------------------------
        /// <summary>
        /// テーブルを指定したキーワードで検索をします。
        /// Subjectアイテム、Bodyアイテムを検索し、全項目を返します。
        /// </summary>
        /// <param name="dt">検索対象テーブル</param>
        /// <param name="keyWord">検索キーワード</param>
        /// <returns>結果テーブル</returns>
        public static DataTable SearchTable(DataTable dt, string keyWord)
        {
			// The initial empty table is discarded on both branches. The caller gets either dt
			// itself or whatever Querry.Select returns. A null keyWord throws
			// NullReferenceException at the Equals call.
			DataTable targetTable = new DataTable();
			// An empty keyword returns the very same instance as dt, not a copy, so later changes
			// to the result (GetIndexTable renames it, for one) also apply to dt.
			if (keyWord.Equals(string.Empty)) {
				targetTable = dt;
			}
			else {
				// Two escapes make the keyword a literal inside the filter expression. Doubling
				// single quotes keeps the quoted string closed, and wrapping each of [ ] * % in
				// brackets stops LIKE from treating it as a wildcard. Example: "50% O'K" becomes
				// "50[%] O''K", and "a[1]" becomes "a[[]1[]]".
				keyWord = Regex.Replace(keyWord.Replace("'", "''"), @"[\[\]*%]", "[$0]");
				// Keeps rows whose subject or body contains the keyword anywhere, with the column
				// names built from dt.TableName. For a table called "data" the expression is
				// "data_subject like '%key%' or data_body like '%key%'".
				targetTable = Querry.Select(dt, dt.TableName + "_subject like '%" + keyWord + "%' or " + dt.TableName + "_body like '%" + keyWord + "%'");
			}
			return targetTable;
        }

		/// <summary>
		/// テーブル内からSubject項目の1行目を取得し、面引きキーワードで検索し、全項目を返す。
		/// </summary>
		/// <param name="dt">対象となるテーブル</param>
		/// <param name="targetColumn">検索対象列名</param>
		/// <param name="keyWord">検索文字列</param>
		/// <returns>結果テーブル</returns>
		public static DataTable SearchTableHeader(DataTable dt, string targetColumn, string keyWord)
        {
			// Clone copies the columns and constraints of dt but no rows, so matching rows are
			// added below with ImportRow, which keeps their values and row state. The empty table
			// created on the line before is discarded.
			DataTable targetTable = new DataTable();
			FormatExchange fe = new FormatExchange();
			targetTable = dt.Clone();
			if (keyWord.Equals(string.Empty)) {
				// An empty keyword returns dt itself rather than the clone, so no filtering
				// happens and no copy is made.
				targetTable = dt;
			}
			else {
				string targetString = string.Empty;
				foreach (DataRow dr in dt.Rows)
				{
					// Convert.ToString turns a DBNull cell into an empty string, which yields no
					// match below and skips the row.
					targetString = Convert.ToString(dr[targetColumn]);
					// Read as a .NET regular expression, ".+\n" matches a run of non-newline
					// characters ending in a newline, and only the first match is used. A subject
					// with no newline at all therefore has no first line here, and its row is
					// never imported. With "\r\n" line endings the "\r" stays in the value after
					// the "\n" is removed.
					MatchCollection matchCollection = fe.GetMatchCollection(targetString, ".+\\n");
					if ((matchCollection != null) && (matchCollection.Count >= 1)) {
						targetString = matchCollection[0].Value.Replace("\n", string.Empty);
						// IndexOf is a substring test, not an equality test: the keyword "Plan"
						// also keeps rows whose first line is "Plan B". IndexOf(string) compares
						// using the current culture.
						if (!targetString.Equals(string.Empty) && targetString.IndexOf(keyWord) >= 0) {
							// ImportRow adds a copy of the row to the clone, so the rows of dt are
							// not moved or changed.
							targetTable.ImportRow(dr);
						}
					}
				}
			}
			// The result is either a separate table of copied matching rows or, for an empty
			// keyword, dt itself.
			return targetTable;
        }
        #endregion

        #region [ ヘッダーインデックステーブル作成 ] ------------------------------
        /// <summary>
		/// ヘッダーインデックス用のテーブルを作成する。
		/// </summary>
		/// <param name="jCon">Jupiter環境コンテナ</param>
		/// <returns>結果テーブル</returns>
		public static DataTable GetHeaderIndexTable(Container jCon)
        {
			// Both initial tables are replaced right away. The result becomes a row-less clone of
			// the header-index table already in the DataSet, and the data rows are read from the
			// data table.
			DataTable targetTable = new DataTable();
			DataTable dataTable = new DataTable();
			// dataTableName names the header-index table, while _dataTableName names the data
			// table. Every column set on the new rows uses the data table's name as its prefix, so
			// the header-index table's columns must be named that way.
			string dataTableName = jCon.IniParameter.HEADER_INDEX_DATATABLE_NAME;
			string _dataTableName = jCon.IniParameter.DATATABLE_NAME;
			targetTable = jCon.PreDataSet.CurrentDataSet.Tables[dataTableName].Clone();
			dataTable = jCon.PreDataSet.CurrentDataSet.Tables[_dataTableName];
			FormatExchange fe = new FormatExchange();
			string targetString = string.Empty;
			int targetCount = 0;
			// Each data row contributes at most one header row: the first line of its subject,
			// added only the first time that text is seen. Output order therefore follows first
			// occurrence in the data table's row order.
			foreach (DataRow dr in dataTable.Rows)
			{
				// First-line extraction works as in SearchTableHeader. A subject with no trailing
				// newline produces no header and is not counted here.
				targetString = Convert.ToString(dr[_dataTableName + "_subject"]);
				MatchCollection matchCollection = fe.GetMatchCollection(targetString, ".+\\n");
				if ((matchCollection != null) && (matchCollection.Count >= 1)) {
					targetString = matchCollection[0].Value.Replace("\n", string.Empty);
					// Duplicate check through a filter expression on the result table itself, with
					// single quotes doubled so a header such as It's becomes 'It''s'. String
					// equality in this expression follows the table's CaseSensitive setting.
					if (targetTable.Select(_dataTableName + "_header='" + targetString.Replace("'", "''") + "'").Length <= 0) {
						DataRow newDr = targetTable.NewRow();
						// The stored id belongs to the first data row carrying this header, giving
						// a key back into the data table.
						newDr[_dataTableName + "_id"] = dr[_dataTableName + "_id"];
						newDr[_dataTableName + "_header"] = targetString;
						targetCount = 0;
						// The count is the number of rows that SearchTableHeader finds with this
						// header as a substring of their first line, so it can exceed the number
						// of rows with exactly this header. Example: first lines "Plan", "Plan",
						// "Plan B" give header "Plan" with count 3 and "Plan B" with count 1. Each
						// new header causes another full pass over the data table.
						DataTable searchTable = SearchTableHeader(dataTable, _dataTableName + "_subject", targetString);
						if (searchTable != null) {
							targetCount = searchTable.Rows.Count;
						}
						newDr[_dataTableName + "_count"] = targetCount;
						// AcceptChanges is not called here, so the rows are returned in the Added
						// state.
						targetTable.Rows.Add(newDr);
					}
				}
			}
			// Rows in the result appear in first-occurrence order, with one row per distinct first
			// line.
			return targetTable;
        }
        #endregion

        #region [ インデックステーブル作成 ] --------------------------------------
        /// <summary>
        /// 表示用のインデックスのテーブルを作成する。
		/// 現在のDataTable.CurrentDatasetの
		/// 「dataテーブル名＋_index」と名前のついたテーブルを除去し、
        /// jCon.IniParameter.INDEX_DATATABLE_NAMEプロパティで指定された新しい名前で
        /// インデックスのDataTableをDataSetに追加する。 
        /// </summary>
        public static void GetIndexTable(Container jCon)
        {
			// The one-argument form always rebuilds with isTableCopy true; Load, Insert, Delete
			// and InsertEof all use it.
			GetIndexTable(jCon, true);
		}

		/// <summary>
		/// 表示用のインデックスのテーブルを作成する。
		/// 現在のDataTable.CurrentDatasetの
		/// 「dataテーブル名＋_index」と名前のついたテーブルを除去し、
		/// jCon.IniParameter.INDEX_DATATABLE_NAMEプロパティで指定された新しい名前で
		/// インデックスのDataTableをDataSetに追加する。 
		/// </summary>
		/// <param name="jCon">Jupiter環境コンテナ</param>
        /// <param name="isTableCopy">テーブルコピー可否</param>
		public static void GetIndexTable(Container jCon, bool isTableCopy)
        {
			// The starting point is the full data table from the DataSet. Each step below narrows
			// or reorders it, and the final table replaces the index table.
			string dataTableName = jCon.IniParameter.DATATABLE_NAME;
			string indexDataTableName = jCon.IniParameter.INDEX_DATATABLE_NAME;
			DataTable targetTable = jCon.PreDataSet.CurrentDataSet.Tables[dataTableName];
			// The header filter runs only when its flag is set and its string is non-empty. It
			// keeps rows whose subject's first line contains that string.
			if (jCon.PreDataSet.IsPresentHeaderIndexSelect && !jCon.PreDataSet.PresentSelectedHeaderString.Equals(string.Empty)) {
				targetTable = Controller.SearchTableHeader(targetTable, dataTableName + "_subject", jCon.PreDataSet.PresentSelectedHeaderString);
			}
			// The keyword filter runs on the header filter's output, so when both are on, a row
			// must pass both. An empty keyword is skipped here; SearchTable would also return its
			// input unchanged for it.
			if (jCon.PreDataSet.IsPresentKeywordSelect && !jCon.PreDataSet.PresentSelectedKeywordString.Equals(string.Empty)) {
				targetTable = Controller.SearchTable(targetTable, jCon.PreDataSet.PresentSelectedKeywordString);
			}
			// The bool is concatenated into the expression and prints as "True", giving for
			// example "data_mark=True", so only marked rows remain.
			if (jCon.PreDataSet.IsPresentMark) {
				targetTable = Querry.SelectIndex(targetTable, dataTableName + "_mark=" + jCon.PreDataSet.IsPresentMark);
			}
			else {
				// Without the mark filter, "_id>-1" passes every row with a non-negative id, so
				// the same SelectIndex call produces the table in both cases.
				targetTable = Querry.SelectIndex(targetTable, dataTableName + "_id>-1");
			}
			// Unless sequential order is on, the rows go through Querry.GetRandomTableIndex, keyed
			// on the current table's "<name>_id" column, with isTableCopy passed through.
			// Otherwise the order from the filters is kept.
			if (!jCon.PreDataSet.IsPresentSequential) {
				targetTable = Querry.GetRandomTableIndex(targetTable, targetTable.TableName + "_id", isTableCopy);
			}
			// DataTableCollection.Add throws DuplicateNameException when a table with the same
			// name is already present, so any old index table is removed first. IndexOf returns -1
			// for a missing table, so a first build is not an error.
			if (jCon.PreDataSet.CurrentDataSet.Tables.IndexOf(jCon.IniParameter.INDEX_DATATABLE_NAME) >= 0) {
				jCon.PreDataSet.CurrentDataSet.Tables.Remove(jCon.IniParameter.INDEX_DATATABLE_NAME);
			}
			// The table is renamed only after the old one is removed, so the new table takes the
			// index name without a clash.
			targetTable.TableName = jCon.IniParameter.INDEX_DATATABLE_NAME;
			jCon.PreDataSet.CurrentDataSet.Tables.Add(targetTable);
			// AcceptChanges on the added index table marks all its rows Unchanged, so row states
			// carried over from the data table do not persist in the index.
			jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.INDEX_DATATABLE_NAME].AcceptChanges();
        }
        #endregion

        #region [ バッチ処理 ] ---------------------------------------------------
		/// <summary>
		/// 現在ファイルから見たバージョンを設定する。
		/// 新バージョンの形式でファイルが書き込まれているかどうと、
		/// 暗号化ファイルかどうか判定。
		/// 本プログラム使用後最初に保存されたかどうかを判定する。
		/// なければ、規定のバージョンに変更し、新項目を変更する。
		/// </summary>
		/// <param name="jCon">Jupiter環境コンテナ</param>
        public static void AddBatch(Container jCon)
        {
			// Passes useEncode false.
			AddBatch(jCon, false);
		}

		/// <summary>
		/// 現在ファイルから見たバージョンを設定する。
		/// 新バージョンの形式でファイルが書き込まれているかどうと、
		/// 暗号化ファイルかどうか判定。
		/// 本プログラム使用後最初に保存されたかどうかを判定する。
		/// なければ、規定のバージョンに変更し、新項目を変更する。
		/// </summary>
		/// <param name="jCon">Jupiter環境コンテナ</param>
		/// <param name="useEncode">暗号化可否</param>
		public static void AddBatch(Container jCon, bool useEncode)
        {
            // Both versions start at 0, so neither keeps a value from a previously loaded file,
            // whichever path follows.
            double presentFormatVersion = 0;
            jCon.PreDataSet.OriginalFormatVersion = presentFormatVersion;
            jCon.PreDataSet.PresentFormatVersion = presentFormatVersion;
            try {
                presentFormatVersion = Convert.ToDouble(Controller.GetParameter(jCon.PreDataSet.CurrentDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_format_version"));
                jCon.PreDataSet.OriginalFormatVersion = presentFormatVersion;
			}
            catch {
                // Catch path, for files with no readable version: every DBNull cell in the data
                // table is set to its column's DefaultValue.
                foreach (DataRow dr in jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME].Rows)
                {
                    foreach (DataColumn dc in dr.Table.Columns)
                    {
                        if (dr[dc.ColumnName].Equals(System.DBNull.Value)) {
                            // DBNull cells only; cells that already hold a value are left
                            // unchanged.
                            dr[dc.ColumnName] = dc.DefaultValue;
                        }
                    }
                }
                // The parameter rows get the same fill, except that a null version column is set
                // to 0.0, which marks the file as version 0.
                foreach (DataRow dr in jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.PARAMETER_DATATABLE_NAME].Rows)
                {
                    foreach (DataColumn dc in dr.Table.Columns)
                    {
                        if (dr[dc.ColumnName].Equals(System.DBNull.Value)) {
                            if (dc.ColumnName.Equals(jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_format_version")) {
                                dr[dc.ColumnName] = 0.0;
                            }
                            else {
                                dr[dc.ColumnName] = dc.DefaultValue;
                            }
                        }
                    }
                }
                // Present is set to the latest version so that the next ParameterUpdate writes it
                // into the version column, while Original records what the file held.
                jCon.PreDataSet.PresentFormatVersion = CreateDataSet.LatestFormatVersion;
                // After the fill the re-read normally yields 0, so OriginalFormatVersion becomes
                // 0. If the read fails again, the error is swallowed and Original keeps the 0 set
                // at the top.
                try {
                    presentFormatVersion = Convert.ToDouble(Controller.GetParameter(jCon.PreDataSet.CurrentDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_format_version"));
                    jCon.PreDataSet.OriginalFormatVersion = presentFormatVersion;
				}
				catch {
				}
				// Returning here keeps the catch path away from the comparisons below, which would
				// otherwise see 0 and run the older-version fill a second time.
				return;
            }
            // Exact double equality with CreateDataSet.LatestFormatVersion: the file already has
            // the current layout, so nothing is filled.
            if (presentFormatVersion == CreateDataSet.LatestFormatVersion) {
                jCon.PreDataSet.PresentFormatVersion = presentFormatVersion;
                return;
            }
            // Older file. Only a file at exactly 2.00 also has its data-table nulls filled; any
            // other older version goes straight to the parameter fill. Example: a file at 2.00
            // gets both fills, while a file at 1.5 gets only the parameter fill.
            if (presentFormatVersion < CreateDataSet.LatestFormatVersion) {
                if (presentFormatVersion == 2.00) {
                    foreach (DataRow dr in jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME].Rows)
                    {
                        foreach (DataColumn dc in dr.Table.Columns)
                        {
                            if (dr[dc.ColumnName].Equals(System.DBNull.Value)) {
                                dr[dc.ColumnName] = dc.DefaultValue;
                            }
                        }
                    }
                }
                // Same parameter fill as in the catch block, applied to every row of the parameter
                // table.
                foreach (DataRow dr in jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.PARAMETER_DATATABLE_NAME].Rows)
                {
                    foreach (DataColumn dc in dr.Table.Columns)
                    {
                        if (dr[dc.ColumnName].Equals(System.DBNull.Value)) {
                            if (dc.ColumnName.Equals(jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_format_version")) {
                                dr[dc.ColumnName] = 0.0;
                            }
                            else {
                                dr[dc.ColumnName] = dc.DefaultValue;
                            }
                        }
                    }
                }
                // Setting the present version to the latest records the upgrade only when
                // ParameterUpdate next writes the parameter row. OriginalFormatVersion keeps the
                // file's old number.
                jCon.PreDataSet.PresentFormatVersion = CreateDataSet.LatestFormatVersion;
                return;
            }
            // A newer file is refused. The present version records the file's number, which also
            // starts the exception message, and ReLoad returns that message as its error string. A
            // value such as NaN compares neither equal, less nor greater, so it falls through all
            // three checks and leaves PresentFormatVersion at 0.
            if (presentFormatVersion > CreateDataSet.LatestFormatVersion) {
                jCon.PreDataSet.PresentFormatVersion = presentFormatVersion;
                throw new Exception(Convert.ToString(presentFormatVersion) + "形式のファイルに対応していません。 " + "\n" + "最新Versionへアップデートしてください。");
            }
        }
        #endregion

        #region [ 再読み込み ] ---------------------------------------------------
        /// <summary>
        /// ファイルの読み込みをする。この時点ではIndexは読み込まない。
        /// DataSetを再生成しないため、rejectchangesされずレコードの
        /// 変更が保存される。
        /// </summary>
        /// <param name="jCon">Jupiter環境コンテナ</param>
        public static string ReLoad(Container jCon)
        {
			// string.Compare with ignoreCase true makes the test case-insensitive: with
			// APPLICATION_EXTENSION "abc", "note.ABC" passes and "note.xml" fails.
			// Path.GetExtension includes the dot, hence the "." prefix.
			string errorMessage = string.Empty;
			if (string.Compare(Path.GetExtension(jCon.PreDataSet.FilePath), "." + jCon.IniParameter.APPLICATION_EXTENSION, true) != 0) {
				errorMessage = jCon.IniParameter.APPLICATION_EXTENSION + "形式以外は開くことができません。";
			}
			// This return happens before any state is touched, so a wrong extension leaves the
			// current DataSet and all flags as they were.
			if (!errorMessage.Equals(string.Empty)) {
				return errorMessage;
			}
			// isPdaOkikae is saved and cleared for the length of the load. It is restored on each
			// error return below and at the end; ParameterUpdate follows the same pattern.
			bool isTempPdaOkikae = jCon.PreDataSet.isPdaOkikae;
			jCon.PreDataSet.isPdaOkikae = false;
			// A fresh schema DataSet is created first so that the plain-XML fallback has typed
			// tables to read into.
			DataSet tempDs = CreateDataSet.Create(jCon.IniParameter);
			// The password reader is tried first. If it throws, the assignment never happens,
			// tempDs still holds the fresh schema DataSet, and the file is read into it as plain
			// XML. An exception from the plain read is not caught here and reaches the caller.
			try {
				tempDs = JDataSet.ReadXml(jCon, jCon.PreDataSet.FilePath, jCon.IniParameter.ENCODE_PASSWORD);
			}
			catch {
				tempDs.ReadXml(jCon.PreDataSet.FilePath);
			}
			// The new DataSet becomes current before the record-count check, so even when that
			// check returns an error, the newly read data is already in place.
			jCon.PreDataSet.CurrentDataSet = tempDs;
			// RecordCountError reads the new DataSet through jCon; a non-empty message stops the
			// load.
			errorMessage = ErrorCheck.RecordCountError(jCon);
			if (!errorMessage.Equals(string.Empty)) {
				jCon.PreDataSet.isPdaOkikae = isTempPdaOkikae;
				return errorMessage;
			}
			// AddBatch must run before the parameter reads below. For older or unversioned files
			// it fills DBNull cells with column defaults, and Convert.ToInt32 or ToBoolean on the
			// "" that GetParameter returns for DBNull would throw. Its exception for a newer file
			// format becomes the returned message.
			try {
				Controller.AddBatch(jCon);
			}
			catch (Exception e) {
				jCon.PreDataSet.isPdaOkikae = isTempPdaOkikae;
				// The message from AddBatch's exception is returned as the load error, after
				// isPdaOkikae is restored.
				return e.Message;
			}
			// FileSize is the file's length on disk at load time; every CurrentRecord built
			// afterwards receives it.
			FileInfo fi = new FileInfo(jCon.PreDataSet.FilePath);
			jCon.PreDataSet.FileSize = fi.Length;
			// Each setting is read from the parameter row as a string and converted. A value that
			// does not parse, such as "" for an integer, throws FormatException out of ReLoad.
			jCon.PreDataSet.OriginalFormHeight = Convert.ToInt32(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_form_height"));
			jCon.PreDataSet.OriginalFormWidth = Convert.ToInt32(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_form_width"));
			jCon.PreDataSet.OriginalSubjectHeight = Convert.ToInt32(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_subject_height"));
			jCon.PreDataSet.OriginalSubjectWidth = Convert.ToInt32(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_subject_width"));
			jCon.PreDataSet.OriginalBodyHeight = Convert.ToInt32(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_body_height"));
			jCon.PreDataSet.IsOriginalSequential = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_sequential"));
			jCon.PreDataSet.IsOriginalMark = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_mark"));
			// Hidden is assigned as the raw string without conversion, and later copied to
			// PresentHidden and IniParameter.IsHidden.
			jCon.PreDataSet.OriginalHidden = Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_hidden");
			jCon.PreDataSet.OriginalSubjectFontName = Convert.ToString(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_subject_font_name"));
			jCon.PreDataSet.OriginalSubjectFontSize = Convert.ToInt32(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_subject_font_size"));
			jCon.PreDataSet.IsOriginalSubjectFontBold = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_subject_font_bold"));
			jCon.PreDataSet.IsOriginalSubjectFontItalic = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_subject_font_italic"));
			jCon.PreDataSet.IsOriginalSubjectFontStrikeout = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_subject_font_strikeout"));
			jCon.PreDataSet.IsOriginalSubjectFontUnderline = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_subject_font_underline"));
			jCon.PreDataSet.OriginalSubjectFontColor = Convert.ToInt32(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_subject_font_color"));
			jCon.PreDataSet.OriginalSubjectBackColor = Convert.ToInt32(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_subject_back_color"));
			jCon.PreDataSet.OriginalBodyFontName = Convert.ToString(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_body_font_name"));
			jCon.PreDataSet.OriginalBodyFontSize = Convert.ToInt32(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_body_font_size"));
			jCon.PreDataSet.IsOriginalBodyFontBold = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_body_font_bold"));
			jCon.PreDataSet.IsOriginalBodyFontItalic = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_body_font_italic"));
			jCon.PreDataSet.IsOriginalBodyFontStrikeout = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_body_font_strikeout"));
			jCon.PreDataSet.IsOriginalBodyFontUnderline = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_body_font_underline"));
			jCon.PreDataSet.OriginalBodyFontColor = Convert.ToInt32(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_body_font_color"));
			jCon.PreDataSet.OriginalBodyBackColor = Convert.ToInt32(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_body_back_color"));
			jCon.PreDataSet.OriginalPdaSubjectFontName = Convert.ToString(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_subject_font_name"));
			jCon.PreDataSet.OriginalPdaSubjectFontSize = Convert.ToInt32(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_subject_font_size"));
			jCon.PreDataSet.IsOriginalPdaSubjectFontBold = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_pda_subject_font_bold"));
			jCon.PreDataSet.IsOriginalPdaSubjectFontItalic = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_pda_subject_font_italic"));
			jCon.PreDataSet.IsOriginalPdaSubjectFontStrikeout = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_pda_subject_font_strikeout"));
			jCon.PreDataSet.IsOriginalPdaSubjectFontUnderline = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_pda_subject_font_underline"));
			jCon.PreDataSet.OriginalPdaSubjectFontColor = Convert.ToInt32(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_subject_font_color"));
			jCon.PreDataSet.OriginalPdaSubjectBackColor = Convert.ToInt32(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_subject_back_color"));
			jCon.PreDataSet.OriginalPdaBodyFontName = Convert.ToString(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_body_font_name"));
			jCon.PreDataSet.OriginalPdaBodyFontSize = Convert.ToInt32(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_body_font_size"));
			jCon.PreDataSet.IsOriginalPdaBodyFontBold = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_pda_body_font_bold"));
			jCon.PreDataSet.IsOriginalPdaBodyFontItalic = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_pda_body_font_italic"));
			jCon.PreDataSet.IsOriginalPdaBodyFontStrikeout = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_pda_body_font_strikeout"));
			jCon.PreDataSet.IsOriginalPdaBodyFontUnderline = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_pda_body_font_underline"));
			jCon.PreDataSet.OriginalPdaBodyFontColor = Convert.ToInt32(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_body_font_color"));
			jCon.PreDataSet.OriginalPdaBodyBackColor = Convert.ToInt32(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_body_back_color"));
			jCon.PreDataSet.OriginalCurrentId = Convert.ToInt32(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_current_id"));
			jCon.PreDataSet.IsOriginalOrikaesi = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_orikaesi"));
			jCon.PreDataSet.IsOriginalPdaOrikaesi = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_pda_orikaesi"));
			jCon.PreDataSet.IsOriginalSingleTextBox = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_single_textbox"));
			jCon.PreDataSet.IsOriginalPdaSingleTextBox = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_pda_single_textbox"));
			jCon.PreDataSet.OriginalPdaFormHeight = Convert.ToInt32(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_form_height"));
			jCon.PreDataSet.OriginalPdaFormWidth = Convert.ToInt32(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_form_width"));
			jCon.PreDataSet.OriginalPdaSubjectHeight = Convert.ToInt32(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_subject_height"));
			jCon.PreDataSet.OriginalPdaSubjectWidth = Convert.ToInt32(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_subject_width"));
			jCon.PreDataSet.OriginalPdaBodyHeight = Convert.ToInt32(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_body_height"));
			jCon.PreDataSet.IsOriginalReadOnly = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_readonly"));
			jCon.PreDataSet.IsOriginalPdaReadOnly = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_pda_readonly"));
			// The selection flags and strings are read into Original properties only.
			// GetIndexTable filters on the Present ones, which the copy block below does not
			// assign, so the Present selection keeps whatever value it had before this load.
			jCon.PreDataSet.IsOriginalHeaderIndexSelect = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_header_index_select"));
			jCon.PreDataSet.IsOriginalKeywordSelect = Convert.ToBoolean(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_keyword_select"));
			jCon.PreDataSet.OriginalSelectedHeaderString = Convert.ToString(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_selected_header_string"));
			jCon.PreDataSet.OriginalSelectedKeywordString = Convert.ToString(Controller.GetParameter(tempDs, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_selected_keyword_string"));

			// Each Present setting assigned below starts equal to its Original, so display changes
			// begin from the file's values, and ParameterUpdate later writes the Present values
			// back.
			jCon.PreDataSet.PresentSubjectFontName = jCon.PreDataSet.OriginalSubjectFontName;
			jCon.PreDataSet.PresentSubjectFontSize = jCon.PreDataSet.OriginalSubjectFontSize;
			jCon.PreDataSet.IsPresentSubjectFontBold = jCon.PreDataSet.IsOriginalSubjectFontBold;
			jCon.PreDataSet.IsPresentSubjectFontItalic = jCon.PreDataSet.IsOriginalSubjectFontItalic;
			jCon.PreDataSet.IsPresentSubjectFontStrikeout = jCon.PreDataSet.IsOriginalSubjectFontStrikeout;
			jCon.PreDataSet.IsPresentSubjectFontUnderline = jCon.PreDataSet.IsOriginalSubjectFontUnderline;
			jCon.PreDataSet.PresentSubjectFontColor = jCon.PreDataSet.OriginalSubjectFontColor;
			jCon.PreDataSet.PresentSubjectBackColor = jCon.PreDataSet.OriginalSubjectBackColor;
			jCon.PreDataSet.PresentBodyFontName = jCon.PreDataSet.OriginalBodyFontName;
			jCon.PreDataSet.PresentBodyFontSize = jCon.PreDataSet.OriginalBodyFontSize;
			jCon.PreDataSet.IsPresentBodyFontBold = jCon.PreDataSet.IsOriginalBodyFontBold;
			jCon.PreDataSet.IsPresentBodyFontItalic = jCon.PreDataSet.IsOriginalBodyFontItalic;
			jCon.PreDataSet.IsPresentBodyFontStrikeout = jCon.PreDataSet.IsOriginalBodyFontStrikeout;
			jCon.PreDataSet.IsPresentBodyFontUnderline = jCon.PreDataSet.IsOriginalBodyFontUnderline;
			jCon.PreDataSet.PresentBodyFontColor = jCon.PreDataSet.OriginalBodyFontColor;
			jCon.PreDataSet.PresentBodyBackColor = jCon.PreDataSet.OriginalBodyBackColor;
			jCon.PreDataSet.PresentPdaSubjectFontName = jCon.PreDataSet.OriginalPdaSubjectFontName;
			jCon.PreDataSet.PresentPdaSubjectFontSize = jCon.PreDataSet.OriginalPdaSubjectFontSize;
			jCon.PreDataSet.IsPresentPdaSubjectFontBold = jCon.PreDataSet.IsOriginalPdaSubjectFontBold;
			jCon.PreDataSet.IsPresentPdaSubjectFontItalic = jCon.PreDataSet.IsOriginalPdaSubjectFontItalic;
			jCon.PreDataSet.IsPresentPdaSubjectFontStrikeout = jCon.PreDataSet.IsOriginalPdaSubjectFontStrikeout;
			jCon.PreDataSet.IsPresentPdaSubjectFontUnderline = jCon.PreDataSet.IsOriginalPdaSubjectFontUnderline;
			jCon.PreDataSet.PresentPdaSubjectFontColor = jCon.PreDataSet.OriginalPdaSubjectFontColor;
			jCon.PreDataSet.PresentPdaSubjectBackColor = jCon.PreDataSet.OriginalPdaSubjectBackColor;
			jCon.PreDataSet.PresentPdaBodyFontName = jCon.PreDataSet.OriginalPdaBodyFontName;
			jCon.PreDataSet.PresentPdaBodyFontSize = jCon.PreDataSet.OriginalPdaBodyFontSize;
			jCon.PreDataSet.IsPresentPdaBodyFontBold = jCon.PreDataSet.IsOriginalPdaBodyFontBold;
			jCon.PreDataSet.IsPresentPdaBodyFontItalic = jCon.PreDataSet.IsOriginalPdaBodyFontItalic;
			jCon.PreDataSet.IsPresentPdaBodyFontStrikeout = jCon.PreDataSet.IsOriginalPdaBodyFontStrikeout;
			jCon.PreDataSet.IsPresentPdaBodyFontUnderline = jCon.PreDataSet.IsOriginalPdaBodyFontUnderline;
			jCon.PreDataSet.PresentPdaBodyFontColor = jCon.PreDataSet.OriginalPdaBodyFontColor;
			jCon.PreDataSet.PresentPdaBodyBackColor = jCon.PreDataSet.OriginalPdaBodyBackColor;
			jCon.PreDataSet.PresentCurrentId = jCon.PreDataSet.OriginalCurrentId;
			jCon.PreDataSet.IsPresentOrikaesi = jCon.PreDataSet.IsOriginalOrikaesi;
			jCon.PreDataSet.IsPresentPdaOrikaesi = jCon.PreDataSet.IsOriginalPdaOrikaesi;
			jCon.PreDataSet.IsPresentSingleTextBox = jCon.PreDataSet.IsOriginalSingleTextBox;
			jCon.PreDataSet.IsPresentPdaSingleTextBox = jCon.PreDataSet.IsOriginalPdaSingleTextBox;
			jCon.PreDataSet.PresentFormHeight = jCon.PreDataSet.OriginalFormHeight;
			jCon.PreDataSet.PresentFormWidth = jCon.PreDataSet.OriginalFormWidth;
			jCon.PreDataSet.PresentSubjectHeight = jCon.PreDataSet.OriginalSubjectHeight;
			jCon.PreDataSet.PresentSubjectWidth = jCon.PreDataSet.OriginalSubjectWidth;
			jCon.PreDataSet.PresentBodyHeight = jCon.PreDataSet.OriginalBodyHeight;
			jCon.PreDataSet.PresentPdaFormHeight = jCon.PreDataSet.OriginalPdaFormHeight;
			jCon.PreDataSet.PresentPdaFormWidth = jCon.PreDataSet.OriginalPdaFormWidth;
			jCon.PreDataSet.PresentPdaSubjectHeight = jCon.PreDataSet.OriginalPdaSubjectHeight;
			jCon.PreDataSet.PresentPdaSubjectWidth = jCon.PreDataSet.OriginalPdaSubjectWidth;
			jCon.PreDataSet.PresentPdaBodyHeight = jCon.PreDataSet.OriginalPdaBodyHeight;
			jCon.PreDataSet.IsPresentReadOnly = jCon.PreDataSet.IsOriginalReadOnly;
			jCon.PreDataSet.IsPresentPdaReadOnly = jCon.PreDataSet.IsOriginalPdaReadOnly;
			jCon.PreDataSet.IsPresentSequential = jCon.PreDataSet.IsOriginalSequential;
			jCon.PreDataSet.IsPresentMark = jCon.PreDataSet.IsOriginalMark;
			jCon.PreDataSet.PresentHidden = jCon.PreDataSet.OriginalHidden;
			// IniParameter.IsHidden is set to the loaded file's hidden value, so code that reads
			// the settings object sees it.
			jCon.IniParameter.IsHidden = jCon.PreDataSet.PresentHidden;
			// On success the saved isPdaOkikae is restored and the still-empty message is
			// returned.
			jCon.PreDataSet.isPdaOkikae = isTempPdaOkikae;
			return errorMessage;
		}

		/// <summary>
		/// ファイルの読み込みをする。DataTableをDataSetに追加する。
		/// DataSetを再生成しないため、rejectchangesされずレコードの
		/// 変更が保存される。
		/// </summary>
		/// <param name="jCon">Jupiter環境コンテナ</param>
		/// <returns>エラーメッセージ</returns>
		public static string Load(Container jCon)
        {
			// Load is ReLoad followed by an index rebuild. On any error the index table is left as
			// it was before the call.
			string errorMessage = string.Empty;
			errorMessage = Controller.ReLoad(jCon);
			if (!errorMessage.Equals(string.Empty)) {
				return errorMessage;
			}
			// The index is rebuilt with isTableCopy true from the Present filter flags.
			Controller.GetIndexTable(jCon);
			// An empty string means both the read and the index rebuild completed.
			return errorMessage;
		}

		/// <summary>
		/// パラメータテーブルから指定した項目を取得する。
		/// 固定のパラメータテーブルからの取得を行う。
		/// </summary>
		/// <param name="ds">パラメータテーブルを保持したデータセット</param>
		/// <param name="targetTableName">パラメータテーブル名</param>
		/// <param name="targetColumnName">取得するカラム名</param>
		/// <returns>指定したカラムの値</returns>
		public static string GetParameter(DataSet ds, string targetTableName, string targetColumnName)
        {
			// Querry.Find is given the single key value "1", the same id that ParameterUpdate
			// writes into the parameter row it stores.
			object[] searchColumns = { "1" };
			DataTable dt = Querry.Find(ds.Tables[targetTableName], searchColumns);
			// ToString turns DBNull into an empty string. If Find returns no rows, Rows[0] throws
			// IndexOutOfRangeException; AddBatch's catch absorbs that when reading the version.
			return dt.Rows[0][targetColumnName].ToString();
        }
        #endregion

        #region [ 保存 ] ---------------------------------------------------------
        /// <summary>
        /// 自動リロードかつ保存かつ表示の更新のための保存メソッド
        /// </summary>
        /// <param name="jCon">Jupiter環境コンテナ</param>
        /// <param name="isWrite">ファイルへ保存するか</param>
        /// <param name="HasFolderSpace">フォルダ容量可否</param>
        /// <returns>エラーメッセージ</returns>
        public static string Save(Container jCon, bool isWrite, bool HasFolderSpace)
        {
			// Passes useEncode false, so a write goes out as plain XML.
			return Save(jCon, isWrite, HasFolderSpace, false, false);
		}

		/// <summary>
		/// 自動リロードかつ保存かつ表示の更新のための保存メソッド
		/// </summary>
		/// <param name="jCon">Jupiter環境コンテナ</param>
		/// <param name="isWrite">ファイルへ保存するか</param>
		/// <param name="HasFolderSpace">フォルダ容量可否</param>
		/// <param name="isDummy">ダミー</param>
		/// <param name="useEncode">暗号化可否</param>
		/// <returns>エラーメッセージ</returns>
		public static string Save(Container jCon, bool isWrite, bool HasFolderSpace, bool isDummy, bool useEncode)
        {
			// With no modification there is nothing to save: returns "" without checking space or
			// writing the file.
			string errorMessage = string.Empty;
			if (!ErrorCheck.HasModified(jCon)) {
				return errorMessage;
			}
			// With no folder space nothing is saved, and the message depends on the record. Id 0
			// is a record not yet in the table, so it gets the insert message; any other id gets
			// the update message.
			if (!HasFolderSpace) {
				if (jCon.CurRecord.Id == 0) {
					errorMessage = "フォルダ容量不足。新規レコードの追加はできませんでした。";
					return errorMessage;
				}
				errorMessage = "フォルダ容量不足。レコードの更新はできませんでした。";
				return errorMessage;
			}
			// The display save does the in-memory insert or update and replaces CurRecord. If it
			// reports an error, the method returns before writing, so the file is not written.
			errorMessage = Controller.Save(jCon);
			if (errorMessage != string.Empty) {
				return errorMessage;
			}
			// The file is written only on request, either encrypted through JDataSet with the
			// configured password or as plain DataSet XML. ReLoad reads both forms, trying the
			// password form first.
			if (isWrite) {
				if (useEncode) {
					JDataSet.WriteXml(jCon.PreDataSet.CurrentDataSet, jCon.PreDataSet.FilePath, jCon.IniParameter.ENCODE_PASSWORD);
				}
				else {
					jCon.PreDataSet.CurrentDataSet.WriteXml(jCon.PreDataSet.FilePath);
				}
			}
			// An empty string means the save succeeded; the write, if any, has already happened.
			return errorMessage;
		}

		/// <summary>
		/// 表示用の保存メソッド
		/// </summary>
		/// <param name="jCon">Jupiter環境コンテナ</param>
		/// <returns>エラーメッセージ</returns>
		public static string Save(Container jCon)
        {
			// Display save with isTableCopy, isHint and isReadOnly all true.
			return Controller.Save(jCon, true, true, true);
		}

		/// <summary>
		/// レコードの保存を行い、表示用のDataTableをDataSetに追加する。
		///	現在のレコードのキー値を元にUPDATE文で
		///	dataテーブル内のコラムを更新する。
		/// </summary>
		/// <param name="jCon">Jupiter環境コンテナ</param>
		/// <param name="isTableCopy">テーブルコピー可否</param>
		/// <param name="isHint">消しても構いませんのヒント文可否</param>
		/// <param name="isReadOnly">読み取り属性可否</param>
		/// <returns>エラーメッセージ</returns>
		public static string Save(Container jCon, bool isTableCopy, bool isHint, bool isReadOnly)
        {
			// Same modification check as the outer Save, so calling this form directly also does
			// nothing when nothing changed.
			string errorMessage = string.Empty;
			if (!ErrorCheck.HasModified(jCon)) {
				return errorMessage;
			}
			// Id 0 marks a new record entered in the blank form; any other id is an existing row
			// to update.
			if (jCon.CurRecord.Id == 0) {
				// While the present order or mark setting differs from the one in IniParameter,
				// the new record is not inserted and an empty message is returned. Callers see no
				// error even though nothing was saved.
				if (jCon.PreDataSet.IsPresentSequential != jCon.IniParameter.IS_SEQUENTIAL || jCon.PreDataSet.IsPresentMark != jCon.IniParameter.IS_MARK) {
					return errorMessage;
				}
				errorMessage = ErrorCheck.InsertRecordError(jCon);
				if (!errorMessage.Equals(string.Empty)) {
					return errorMessage;
				}
				// InsertEof appends the row and returns a CurrentRow positioned on it. The index
				// is then rebuilt with the caller's isTableCopy so that the new row appears in it.
				jCon.CurRecord.CurrentRowTable = Controller.InsertEof(jCon);
				Controller.GetIndexTable(jCon, isTableCopy);
				// A new CurrentRecord is built from the current data and index tables, at the key
				// InsertEof reported, and replaces the old record object.
				CurrentRecord c = new CurrentRecord(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME], jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.INDEX_DATATABLE_NAME], Convert.ToInt64(jCon.CurRecord.CurrentRowTable.CurrentkeyColumnValue), jCon.PreDataSet.FileSize, jCon, isTableCopy, isHint, isReadOnly);
				// Present subject, body and mark are set to the values just read back. Delete does
				// the same after moving to another record.
				c.PresentSubject = c.OriginalSubject;
				c.PresentBody = c.OriginalBody;
				c.PresentMark = c.OriginalMark;
				jCon.CurRecord = c;
			}
			else {
				// Validation comes first. Update then writes the Present values over the row with
				// the current id and returns the same CurrentRowTable, whose key the new
				// CurrentRecord uses.
				errorMessage = ErrorCheck.UpdateRecordError(jCon);
				if (!errorMessage.Equals(string.Empty)) {
					return errorMessage;
				}
				jCon.CurRecord.CurrentRowTable = Controller.Update(jCon, isTableCopy);
				// Unlike the insert path, the index is not rebuilt here, so this CurrentRecord
				// reads the index table as it already stands.
				CurrentRecord c = new CurrentRecord(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME], jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.INDEX_DATATABLE_NAME], Convert.ToInt64(jCon.CurRecord.CurrentRowTable.CurrentkeyColumnValue), jCon.PreDataSet.FileSize, jCon, isTableCopy, isHint, isReadOnly);
				c.PresentSubject = c.OriginalSubject;
				c.PresentBody = c.OriginalBody;
				c.PresentMark = c.OriginalMark;
				jCon.CurRecord = c;
			}
			return errorMessage;
		}
        #endregion

        #region [ 挿入] ----------------------------------------------------------
		/// <summary>
		/// レコードの挿入を行う。
		/// </summary>
		/// <param name="jCon">Jupiter環境コンテナ</param>
		/// <param name="isWrite">ファイルへ保存するか</param>
        public static void Insert(Container jCon, bool isWrite)
        {
			// Passes useEncode false, so a write goes out as plain XML.
			Controller.Insert(jCon, isWrite, false, false);
		}

        /// <summary>
        /// レコードの挿入を行う。
        /// </summary>
        /// <param name="jCon">Jupiter環境コンテナ</param>
        /// <param name="isWrite">ファイルへ保存するか</param>
        /// <param name="isDummy">ダミー</param>
		/// <param name="useEncode">暗号化可否</param>
        public static void Insert(Container jCon, bool isWrite, bool isDummy, bool useEncode)
        {
			// Runs the display insert with isTableCopy and isHint true; the optional write then
			// stores the whole DataSet.
			Controller.Insert(jCon);
			if (isWrite) {
				if (useEncode) {
					JDataSet.WriteXml(jCon.PreDataSet.CurrentDataSet, jCon.PreDataSet.FilePath, jCon.IniParameter.ENCODE_PASSWORD);
				}
				else {
					jCon.PreDataSet.CurrentDataSet.WriteXml(jCon.PreDataSet.FilePath);
				}
			}
		}

        /// <summary>
        /// 表示用の追加メソッド
        /// </summary>
        /// <param name="jCon">Jupiter環境コンテナ</param>
        public static void Insert(Container jCon)
        {
			// Both isTableCopy and isHint are true.
			Insert(jCon, true, true);
		}

        /// <summary>
        /// レコードの挿入を行い、表示用のDataTableをDataSetに追加する。
        ///	現在のレコードの次のレコードとして挿入する。
		/// 現在のレコードのキー値を元にINSERT文でdataテーブル内のコラムを挿入する。
        /// </summary>
        /// <param name="jCon">Jupiter環境コンテナ</param>
		/// <param name="isTableCopy">テーブルコピー可否</param>
		/// <param name="isHint">消しても構いませんのヒント文可否</param>
		public static void Insert(Container jCon, bool isTableCopy, bool isHint)
        {
			// A CurrentRecord built with key 0, and with the data table for both table arguments,
			// supplies the field values for the new row, such as OriginalSubject and OriginalBody.
			// isHint is passed through to it.
			DataTable targetTable = jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME];
			CurrentRecord currentRecord = new CurrentRecord(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME], targetTable, 0, jCon.PreDataSet.FileSize, jCon, isTableCopy, isHint, false);
			// The new id is one more than the largest key value: keys 1, 4 and 7 give 8. An id
			// freed by a delete is reused only if it was the largest. The key column name comes
			// from the current record's CurrentRowTable, so jCon.CurRecord must be set before
			// calling.
			long maxId = Convert.ToInt64(Calculation.GetMaxValue(targetTable, jCon.CurRecord.CurrentRowTable.KeyColumnName, string.Empty)) + 1;
			// The new row is built in a row-less clone so that it has the data table's columns.
			// DateTime.Now and the present user are stored as the last update.
			DataTable insertTable = targetTable.Clone();
			DataRow insertRow = insertTable.NewRow();
			insertRow[insertTable.TableName + "_id"] = maxId;
			insertRow[insertTable.TableName + "_subject"] = currentRecord.OriginalSubject;
			insertRow[insertTable.TableName + "_body"] = currentRecord.OriginalBody;
			insertRow[insertTable.TableName + "_mark"] = currentRecord.OriginalMark;
			insertRow[insertTable.TableName + "_lastupdate"] = DateTime.Now;
			insertRow[insertTable.TableName + "_lastupdate_user"] = jCon.PreDataSet.User;
			insertRow[insertTable.TableName + "_binarydata_filename"] = currentRecord.OriginalBinaryDataFileName;
			insertRow[insertTable.TableName + "_binarydata_subject"] = currentRecord.OriginalBinaryDataSubject;
			insertRow[insertTable.TableName + "_binarydata"] = currentRecord.OriginalBinaryData;
			insertTable.Rows.Add(insertRow);
			// The current record's id is passed to Modify.Insert as a string, together with the
			// one-row table and true.
			DataTable newTable = Modify.Insert(targetTable, insertTable, jCon.CurRecord.Id.ToString(), true);
			// Removing and then adding by name swaps in the table Modify returned; Add would throw
			// DuplicateNameException if the old table were still there. The returned table must
			// carry the data table's name.
			jCon.PreDataSet.CurrentDataSet.Tables.Remove(newTable.TableName);
			jCon.PreDataSet.CurrentDataSet.Tables.Add(newTable);
			// After the index rebuild, the current record moves to the new id and is built with
			// isReadOnly false.
			Controller.GetIndexTable(jCon);
			CurrentRecord nowCurrentRecord = new CurrentRecord(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME], jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.INDEX_DATATABLE_NAME], maxId, jCon.PreDataSet.FileSize, jCon, isTableCopy, isHint, false);
			jCon.CurRecord = nowCurrentRecord;
        }
        #endregion

        #region [ 削除 ] ---------------------------------------------------------
		/// <summary>
		/// レコードの削除を行う。
		/// </summary>
		/// <param name="jCon">Jupiter環境コンテナ</param>
		/// <param name="isWrite">ファイルへ保存するか</param>
        public static void Delete(Container jCon, bool isWrite)
        {
			// Passes useEncode false, so a write goes out as plain XML.
			Controller.Delete(jCon, isWrite, false, false);
		}

		/// <summary>
		/// レコードの削除を行う。
		/// </summary>
		/// <param name="jCon">Jupiter環境コンテナ</param>
		/// <param name="isWrite">ファイルへ保存するか</param>
		/// <param name="isDummy">ダミー</param>
		/// <param name="useEncode">暗号化可否</param>
		public static void Delete(Container jCon, bool isWrite, bool isDummy, bool useEncode)
        {
			// Runs the display delete; the optional write then stores the DataSet.
			Controller.Delete(jCon);
			if (isWrite) {
				if (useEncode) {
					JDataSet.WriteXml(jCon.PreDataSet.CurrentDataSet, jCon.PreDataSet.FilePath, jCon.IniParameter.ENCODE_PASSWORD);
				}
				else {
					jCon.PreDataSet.CurrentDataSet.WriteXml(jCon.PreDataSet.FilePath);
				}
			}
		}

        /// <summary>
        /// 表示用の削除メソッド
        /// </summary>
        /// <param name="jCon">Jupiter環境コンテナ</param>
        public static void Delete(Container jCon)
        {
			// Both isTableCopy and isHint are true.
			Delete(jCon, true, true);
		}

		/// <summary>
		/// レコードの削除を行い、表示用のDataTableをDataSetに追加する。
		///	ファイルの読み込みと現在のレコードの削除をする。
		///	現在、表示しているレコードが削除された場合、前レコードを表示する。
		///	前レコードがない場合は次レコードを表示する。
		/// 現在のレコードのキー値を元にDELETE文でdataテーブル内のコラムを削除する。
		/// </summary>
		/// <param name="jCon">Jupiter環境コンテナ</param>
		/// <param name="isTableCopy">テーブルコピー可否</param>
		/// <param name="isHint">消しても構いませんのヒント文可否</param>
		public static void Delete(Container jCon, bool isTableCopy, bool isHint)
        {
            string dataTableName = jCon.IniParameter.DATATABLE_NAME;
            // The delete filter selects rows by the current id, for example "data_id=12", and the
            // returned table is swapped in under the same name.
            DataTable newTable = Modify.Delete(jCon.PreDataSet.CurrentDataSet.Tables[dataTableName], dataTableName + "_id=" + jCon.CurRecord.Id, isTableCopy);
            jCon.PreDataSet.CurrentDataSet.Tables.Remove(newTable.TableName);
            jCon.PreDataSet.CurrentDataSet.Tables.Add(newTable);
            // The neighbour keys come from the CurrentRowTable captured before the delete, so they
            // still describe the old position. A previous key of 0 is treated as no previous row,
            // and the next key is used instead; when both are 0, the new CurrentRecord is built
            // for key 0.
            long refreshId = Convert.ToInt64(jCon.CurRecord.CurrentRowTable.PreviousKeyColumnValue);
            if (refreshId == 0) {
                refreshId = Convert.ToInt64(jCon.CurRecord.CurrentRowTable.NextKeyColumnValue);
            }
            // The index is rebuilt after the swap, so the deleted row is gone from it before the
            // new record reads it.
            Controller.GetIndexTable(jCon);
            CurrentRecord nowCurrentRecord = new CurrentRecord(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME], jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.INDEX_DATATABLE_NAME], refreshId, jCon.PreDataSet.FileSize, jCon, isTableCopy, isHint, false);
            // Present values are set to the values just read, as in Save.
            nowCurrentRecord.PresentSubject = nowCurrentRecord.OriginalSubject;
            nowCurrentRecord.PresentBody = nowCurrentRecord.OriginalBody;
            nowCurrentRecord.PresentMark = nowCurrentRecord.OriginalMark;
            jCon.CurRecord = nowCurrentRecord;
		}
        #endregion

        #region [ パラメータ更新 ] -----------------------------------------------
        /// <summary>
        /// 表示用のパラメータ更新メソッド
        /// </summary>
        /// <param name="jCon">Jupiter環境コンテナ</param>
        /// <param name="isWrite">ファイルへ保存するか</param>
        public static void ParameterUpdate(Container jCon, bool isWrite)
        {
			// Passes useEncode false, so a write goes out as plain XML.
			Controller.ParameterUpdate(jCon, isWrite, false, false);
		}

        /// <summary>
        /// 表示用のパラメータ更新メソッド
        /// </summary>
        /// <param name="jCon">Jupiter環境コンテナ</param>
        /// <param name="isWrite">ファイルへ保存するか</param>
		/// <param name="isDummy">ダミー</param>
		/// <param name="useEncode">暗号化可否</param>
		public static void ParameterUpdate(Container jCon, bool isWrite, bool isDummy, bool useEncode)
        {
			// Only the five desktop size fields are reset to their load-time values before the
			// write, so size changes made since loading are not saved on this path. PDA sizes and
			// all other Present settings are written as they stand.
			jCon.PreDataSet.PresentFormHeight = jCon.PreDataSet.OriginalFormHeight;
			jCon.PreDataSet.PresentFormWidth = jCon.PreDataSet.OriginalFormWidth;
			jCon.PreDataSet.PresentSubjectHeight = jCon.PreDataSet.OriginalSubjectHeight;
			jCon.PreDataSet.PresentSubjectWidth = jCon.PreDataSet.OriginalSubjectWidth;
			jCon.PreDataSet.PresentBodyHeight = jCon.PreDataSet.OriginalBodyHeight;
			// Writes the parameter row and rebuilds the index with isTableCopy true.
			Controller.ParameterUpdate(jCon);
			if (isWrite) {
				if (useEncode) {
					JDataSet.WriteXml(jCon.PreDataSet.CurrentDataSet, jCon.PreDataSet.FilePath, jCon.IniParameter.ENCODE_PASSWORD);
				}
				else {
					jCon.PreDataSet.CurrentDataSet.WriteXml(jCon.PreDataSet.FilePath);
				}
			}
		}

        /// <summary>
        /// 表示用のパラメータ更新メソッド
        /// </summary>
        /// <param name="jCon">Jupiter環境コンテナ</param>
        public static void ParameterUpdate(Container jCon)
        {
			// Both isReMakeIndex and isTableCopy are true.
			ParameterUpdate(jCon, true, true);
		}

		/// <summary>
		/// パラメータ更新メソッド
		/// </summary>
		/// <param name="jCon">Jupiter環境コンテナ</param>
		/// <param name="isReMakeIndex">インデックスのテーブルを作成し直す</param>
        /// <param name="isTableCopy">テーブルコピー可否</param>
		public static void ParameterUpdate(Container jCon, bool isReMakeIndex, bool isTableCopy)
        {
			// isPdaOkikae is cleared while the row is built and swapped, and restored at the end.
			bool isTempPdaOkikae = jCon.PreDataSet.isPdaOkikae;
			jCon.PreDataSet.isPdaOkikae = false;
			// The parameter row is rebuilt from scratch in a row-less clone. Its id is always 1,
			// the key GetParameter reads back.
			DataTable targetTable = jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.PARAMETER_DATATABLE_NAME].Clone();
			DataRow insertRow = targetTable.NewRow();
			insertRow[targetTable.TableName + "_id"] = 1;
			// Each Present property is written to its column. A new setting needs a line here, a
			// read in ReLoad and a copy in ReLoad's copy block; without the line here, NewRow
			// leaves the column at its default value.
			insertRow[targetTable.TableName + "_form_height"] = jCon.PreDataSet.PresentFormHeight;
			insertRow[targetTable.TableName + "_form_width"] = jCon.PreDataSet.PresentFormWidth;
			insertRow[targetTable.TableName + "_subject_height"] = jCon.PreDataSet.PresentSubjectHeight;
			insertRow[targetTable.TableName + "_subject_width"] = jCon.PreDataSet.PresentSubjectWidth;
			insertRow[targetTable.TableName + "_body_height"] = jCon.PreDataSet.PresentBodyHeight;
			insertRow[targetTable.TableName + "_is_sequential"] = jCon.PreDataSet.IsPresentSequential;
			insertRow[targetTable.TableName + "_is_mark"] = jCon.PreDataSet.IsPresentMark;
			insertRow[targetTable.TableName + "_hidden"] = jCon.PreDataSet.PresentHidden;
			insertRow[targetTable.TableName + "_subject_font_name"] = jCon.PreDataSet.PresentSubjectFontName;
			insertRow[targetTable.TableName + "_subject_font_size"] = jCon.PreDataSet.PresentSubjectFontSize;
			insertRow[targetTable.TableName + "_is_subject_font_bold"] = jCon.PreDataSet.IsPresentSubjectFontBold;
			insertRow[targetTable.TableName + "_is_subject_font_italic"] = jCon.PreDataSet.IsPresentSubjectFontItalic;
			insertRow[targetTable.TableName + "_is_subject_font_strikeout"] = jCon.PreDataSet.IsPresentSubjectFontStrikeout;
			insertRow[targetTable.TableName + "_is_subject_font_underline"] = jCon.PreDataSet.IsPresentSubjectFontUnderline;
			insertRow[targetTable.TableName + "_subject_font_color"] = jCon.PreDataSet.PresentSubjectFontColor;
			insertRow[targetTable.TableName + "_subject_back_color"] = jCon.PreDataSet.PresentSubjectBackColor;
			insertRow[targetTable.TableName + "_body_font_name"] = jCon.PreDataSet.PresentBodyFontName;
			insertRow[targetTable.TableName + "_body_font_size"] = jCon.PreDataSet.PresentBodyFontSize;
			insertRow[targetTable.TableName + "_is_body_font_bold"] = jCon.PreDataSet.IsPresentBodyFontBold;
			insertRow[targetTable.TableName + "_is_body_font_italic"] = jCon.PreDataSet.IsPresentBodyFontItalic;
			insertRow[targetTable.TableName + "_is_body_font_strikeout"] = jCon.PreDataSet.IsPresentBodyFontStrikeout;
			insertRow[targetTable.TableName + "_is_body_font_underline"] = jCon.PreDataSet.IsPresentBodyFontUnderline;
			insertRow[targetTable.TableName + "_body_font_color"] = jCon.PreDataSet.PresentBodyFontColor;
			insertRow[targetTable.TableName + "_body_back_color"] = jCon.PreDataSet.PresentBodyBackColor;
			insertRow[targetTable.TableName + "_pda_subject_font_name"] = jCon.PreDataSet.PresentPdaSubjectFontName;
			insertRow[targetTable.TableName + "_pda_subject_font_size"] = jCon.PreDataSet.PresentPdaSubjectFontSize;
			insertRow[targetTable.TableName + "_is_pda_subject_font_bold"] = jCon.PreDataSet.IsPresentPdaSubjectFontBold;
			insertRow[targetTable.TableName + "_is_pda_subject_font_italic"] = jCon.PreDataSet.IsPresentPdaSubjectFontItalic;
			insertRow[targetTable.TableName + "_is_pda_subject_font_strikeout"] = jCon.PreDataSet.IsPresentPdaSubjectFontStrikeout;
			insertRow[targetTable.TableName + "_is_pda_subject_font_underline"] = jCon.PreDataSet.IsPresentPdaSubjectFontUnderline;
			insertRow[targetTable.TableName + "_pda_subject_font_color"] = jCon.PreDataSet.PresentPdaSubjectFontColor;
			insertRow[targetTable.TableName + "_pda_subject_back_color"] = jCon.PreDataSet.PresentPdaSubjectBackColor;
			insertRow[targetTable.TableName + "_pda_body_font_name"] = jCon.PreDataSet.PresentPdaBodyFontName;
			insertRow[targetTable.TableName + "_pda_body_font_size"] = jCon.PreDataSet.PresentPdaBodyFontSize;
			insertRow[targetTable.TableName + "_is_pda_body_font_bold"] = jCon.PreDataSet.IsPresentPdaBodyFontBold;
			insertRow[targetTable.TableName + "_is_pda_body_font_italic"] = jCon.PreDataSet.IsPresentPdaBodyFontItalic;
			insertRow[targetTable.TableName + "_is_pda_body_font_strikeout"] = jCon.PreDataSet.IsPresentPdaBodyFontStrikeout;
			insertRow[targetTable.TableName + "_is_pda_body_font_underline"] = jCon.PreDataSet.IsPresentPdaBodyFontUnderline;
			insertRow[targetTable.TableName + "_pda_body_font_color"] = jCon.PreDataSet.PresentPdaBodyFontColor;
			insertRow[targetTable.TableName + "_pda_body_back_color"] = jCon.PreDataSet.PresentPdaBodyBackColor;
			insertRow[targetTable.TableName + "_current_id"] = jCon.PreDataSet.PresentCurrentId;
			insertRow[targetTable.TableName + "_is_orikaesi"] = jCon.PreDataSet.IsPresentOrikaesi;
			insertRow[targetTable.TableName + "_is_pda_orikaesi"] = jCon.PreDataSet.IsPresentPdaOrikaesi;
			insertRow[targetTable.TableName + "_is_single_textbox"] = jCon.PreDataSet.IsPresentSingleTextBox;
			insertRow[targetTable.TableName + "_is_pda_single_textbox"] = jCon.PreDataSet.IsPresentPdaSingleTextBox;
			// The version written is PresentFormatVersion, which AddBatch raised to the latest
			// value for older files; this write is where that upgrade reaches the file.
			insertRow[targetTable.TableName + "_format_version"] = jCon.PreDataSet.PresentFormatVersion;
			insertRow[targetTable.TableName + "_pda_form_height"] = jCon.PreDataSet.PresentPdaFormHeight;
			insertRow[targetTable.TableName + "_pda_form_width"] = jCon.PreDataSet.PresentPdaFormWidth;
			insertRow[targetTable.TableName + "_pda_subject_height"] = jCon.PreDataSet.PresentPdaSubjectHeight;
			insertRow[targetTable.TableName + "_pda_subject_width"] = jCon.PreDataSet.PresentPdaSubjectWidth;
			insertRow[targetTable.TableName + "_pda_body_height"] = jCon.PreDataSet.PresentPdaBodyHeight;
			insertRow[targetTable.TableName + "_is_readonly"] = jCon.PreDataSet.IsPresentReadOnly;
			insertRow[targetTable.TableName + "_is_pda_readonly"] = jCon.PreDataSet.IsPresentPdaReadOnly;
			// The current header and keyword selection is stored here; ReLoad reads it back into
			// the Original properties.
			insertRow[targetTable.TableName + "_is_header_index_select"] = jCon.PreDataSet.IsPresentHeaderIndexSelect;
			insertRow[targetTable.TableName + "_is_keyword_select"] = jCon.PreDataSet.IsPresentKeywordSelect;
			insertRow[targetTable.TableName + "_selected_header_string"] = jCon.PreDataSet.PresentSelectedHeaderString;
			insertRow[targetTable.TableName + "_selected_keyword_string"] = jCon.PreDataSet.PresentSelectedKeywordString;
			targetTable.Rows.Add(insertRow);
			DataTable newTable = Modify.Update(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.PARAMETER_DATATABLE_NAME], jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_id=1", targetTable, isTableCopy);
			// The index is rebuilt before the parameter table is swapped in. GetIndexTable reads
			// its filters from PreDataSet properties, not from the parameter table, so the order
			// does not change its result.
			if (isReMakeIndex) {
				Controller.GetIndexTable(jCon, isTableCopy);
			}
			// The returned table is swapped in by removing the old one by name and then adding it.
			jCon.PreDataSet.CurrentDataSet.Tables.Remove(newTable.TableName);
			jCon.PreDataSet.CurrentDataSet.Tables.Add(newTable);
			jCon.PreDataSet.isPdaOkikae = isTempPdaOkikae;
		}
        #endregion

        #region [ Insert ] -------------------------------------------------------
        /// <summary>
        /// DataTableの現在のレコードの次にinsertを行う。
        /// DataTableにInsert用のDataTableをImportしてInsert処理を行う。
        /// </summary>
        /// <param name="jCon">Jupiter環境コンテナ</param>
        /// <returns>現在指しているレコード</returns>
        protected static CurrentRow InsertEof(Container jCon)
        {
            // The row to append carries the current record's id (0 for the new record Save passes
            // through) along with its Present text, mark and binary values, and is stamped with
            // the time and user.
            DataTable insertTable = jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME].Clone();
            DataRow dr = insertTable.NewRow();
            dr[insertTable.TableName + "_id"] = jCon.CurRecord.Id;
            dr[insertTable.TableName + "_subject"] = jCon.CurRecord.PresentSubject;
            dr[insertTable.TableName + "_body"] = jCon.CurRecord.PresentBody;
            dr[insertTable.TableName + "_mark"] = jCon.CurRecord.PresentMark;
            dr[insertTable.TableName + "_lastupdate"] = DateTime.Now;
            dr[insertTable.TableName + "_lastupdate_user"] = jCon.PreDataSet.User;
            dr[insertTable.TableName + "_binarydata_filename"] = jCon.CurRecord.PresentBinaryDataFileName;
            dr[insertTable.TableName + "_binarydata_subject"] = jCon.CurRecord.PresentBinaryDataSubject;
            dr[insertTable.TableName + "_binarydata"] = jCon.CurRecord.PresentBinaryData;
            insertTable.Rows.Add(dr);
            // Modify.InsertEof receives the current CurrentRow together with the one-row table and
            // returns the table to swap in.
            DataTable newTable = Modify.InsertEof(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME], insertTable, jCon.CurRecord.CurrentRowTable);
            // A first CurrentRow on the new table supplies EofKeyColumnValue, and a second one is
            // positioned at that key; the first is then dropped.
            CurrentRow targetCurrentRow = new CurrentRow(newTable);
            CurrentRow nowCurrentRow = new CurrentRow(newTable, targetCurrentRow.EofKeyColumnValue);
            targetCurrentRow = null;
            // This index rebuild runs while the DataSet still holds the table that was there
            // before the swap below. Save calls GetIndexTable again after this method returns.
            Controller.GetIndexTable(jCon);
            // The new table is swapped in by name, and the CurrentRow positioned on the
            // EofKeyColumnValue key is returned.
            jCon.PreDataSet.CurrentDataSet.Tables.Remove(newTable.TableName);
            jCon.PreDataSet.CurrentDataSet.Tables.Add(newTable);
            return nowCurrentRow;
        }
        #endregion

        #region [ UPDATE ] -------------------------------------------------------
        /// <summary>
        /// 現在のレコードのUpdateを行う。
        /// キー値を元にDataTable.UPDATE文で更新を行う。
        /// </summary>
        /// <param name="jCon">Jupiter環境コンテナ</param>
        /// <returns>現在指しているレコード</returns>
        protected static CurrentRow Update(Container jCon)
        {
			// Uses isTableCopy true.
			return Update(jCon, true);
		}

		/// <summary>
		/// 現在のレコードのUpdateを行う。
		/// キー値を元にDataTable.UPDATE文で更新を行う。
		/// </summary>
		/// <param name="jCon">Jupiter環境コンテナ</param>
		/// <param name="isTableCopy">テーブルコピー可否</param>
		/// <returns>現在指しているレコード</returns>
		public static CurrentRow Update(Container jCon, bool isTableCopy)
        {
			// As in InsertEof, a one-row clone carries the Present values with a fresh timestamp
			// and user. The id is the current record's, and the filter below uses the same id.
			DataTable modifyTable = jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME].Clone();
			DataRow dr = modifyTable.NewRow();
			dr[modifyTable.TableName + "_id"] = jCon.CurRecord.Id;
			dr[modifyTable.TableName + "_subject"] = jCon.CurRecord.PresentSubject;
			dr[modifyTable.TableName + "_body"] = jCon.CurRecord.PresentBody;
			dr[modifyTable.TableName + "_mark"] = jCon.CurRecord.PresentMark;
			dr[modifyTable.TableName + "_lastupdate"] = DateTime.Now;
			dr[modifyTable.TableName + "_lastupdate_user"] = jCon.PreDataSet.User;
			dr[modifyTable.TableName + "_binarydata_filename"] = jCon.CurRecord.PresentBinaryDataFileName;
			dr[modifyTable.TableName + "_binarydata_subject"] = jCon.CurRecord.PresentBinaryDataSubject;
			dr[modifyTable.TableName + "_binarydata"] = jCon.CurRecord.PresentBinaryData;
			modifyTable.Rows.Add(dr);
			// The filter "<data table>_id=<current id>" selects the row to replace, and
			// isTableCopy is passed to Modify.Update.
			DataTable newTable = Modify.Update(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME], jCon.IniParameter.DATATABLE_NAME + "_id=" + jCon.CurRecord.Id, modifyTable, isTableCopy);
			jCon.PreDataSet.CurrentDataSet.Tables.Remove(newTable.TableName);
			jCon.PreDataSet.CurrentDataSet.Tables.Add(newTable);
			// The CurrentRow returned is the one the record already had; its position and
			// neighbour keys are not recalculated here.
			return jCon.CurRecord.CurrentRowTable;
		}
        #endregion

        #region [ バイナリ処理 ] -------------------------------------------------
		/// <summary>
		/// バイナリをバイト配列に変換し、
		/// バイト配列を文字列へ変換する。
		/// </summary>
		/// <param name="filePath">バイナリデータ＋拡張子</param>
		/// <returns>文字列に変換したバイナリ</returns>
		public static string GetBinaryToString(string filePath)
        {
			// The whole file is read into a single array. Its length is cast to int, so the byte
			// count must fit in an int. FileMode.Open throws FileNotFoundException for a missing
			// file.
			byte[] binarySubject;
			using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
			using (BinaryReader reader = new BinaryReader(fs)) {
				binarySubject = reader.ReadBytes((int)fs.Length);
			}
			// Each byte becomes the char with the same code, from 0 to 255; byte 0x41 gives 'A'.
			// The string has exactly as many chars as the file has bytes, and GetStringToByte
			// reverses the mapping.
			string binaryString = ConvertBytesToStr(binarySubject, ByteSize.One);
			return binaryString;
		}

		/// <summary>
		/// Fontを制御するメソッド
		/// </summary>
		/// <param name="fontName">フォント名</param>
		/// <param name="fontSize">フォントサイズ</param>
		/// <param name="isBold">Bold可否</param>
		/// <param name="isItalic">Italic可否</param>
		/// <param name="isStrikeout">Strikeout可否</param>
		/// <param name="isUnderline">Underline可否</param>
		/// <returns>Font</returns>
		public static Font SetFont(string fontName, float fontSize, bool isBold, bool isItalic, bool isStrikeout, bool isUnderline)
        {
			// font starts as null, but the sixteen branches cover every combination of the four
			// flags, so one of them always assigns it.
			Font font = null;
			// Each branch ORs together the FontStyle flags whose booleans are true; bold and
			// underline alone give Bold | Underline. The returned Font is IDisposable, and the
			// caller owns it.
			if (isBold && isItalic && isStrikeout && isUnderline) {
				font = new Font(fontName, fontSize, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout);
			}
			else if (isBold && isItalic && isStrikeout && !isUnderline) {
				font = new Font(fontName, fontSize, FontStyle.Bold | FontStyle.Italic | FontStyle.Strikeout);
			}
			else if (isBold && isItalic && !isStrikeout && isUnderline) {
				font = new Font(fontName, fontSize, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline);
			}
			else if (isBold && isItalic && !isStrikeout && !isUnderline) {
				font = new Font(fontName, fontSize, FontStyle.Bold | FontStyle.Italic);
			}
			else if (isBold && !isItalic && isStrikeout && isUnderline) {
				font = new Font(fontName, fontSize, FontStyle.Bold | FontStyle.Underline | FontStyle.Strikeout);
			}
			else if (isBold && !isItalic && isStrikeout && !isUnderline) {
				font = new Font(fontName, fontSize, FontStyle.Bold | FontStyle.Strikeout);
			}
			else if (isBold && !isItalic && !isStrikeout && isUnderline) {
				font = new Font(fontName, fontSize, FontStyle.Bold | FontStyle.Underline);
			}
			else if (isBold && !isItalic && !isStrikeout && !isUnderline) {
				font = new Font(fontName, fontSize, FontStyle.Bold);
			}
			else if (!isBold && isItalic && isStrikeout && isUnderline) {
				font = new Font(fontName, fontSize, FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout);
			}
			else if (!isBold && isItalic && isStrikeout && !isUnderline) {
				font = new Font(fontName, fontSize, FontStyle.Italic | FontStyle.Strikeout);
			}
			else if (!isBold && isItalic && !isStrikeout && isUnderline) {
				font = new Font(fontName, fontSize, FontStyle.Italic | FontStyle.Underline);
			}
			else if (!isBold && isItalic && !isStrikeout && !isUnderline) {
				font = new Font(fontName, fontSize, FontStyle.Italic);
			}
			else if (!isBold && !isItalic && isStrikeout && isUnderline) {
				font = new Font(fontName, fontSize, FontStyle.Underline | FontStyle.Strikeout);
			}
			else if (!isBold && !isItalic && isStrikeout && !isUnderline) {
				font = new Font(fontName, fontSize, FontStyle.Strikeout);
			}
			else if (!isBold && !isItalic && !isStrikeout && isUnderline) {
				font = new Font(fontName, fontSize, FontStyle.Underline);
			}
			else if (!isBold && !isItalic && !isStrikeout && !isUnderline) {
				font = new Font(fontName, fontSize, FontStyle.Regular);
			}
			return font;
        }

		/// <summary>
		/// 文字列をバイト配列に変換する。
		/// </summary>
		/// <param name="binaryString">文字列に変換したバイナリ</param>
		/// <returns>バイト配列</returns>
		public static byte[] GetStringToByte(string binaryString)
        {
			// Inverse of GetBinaryToString: each char keeps only one byte, so chars above 0xFF
			// lose their high byte. Strings produced by GetBinaryToString convert back to the
			// original bytes.
			byte[] binarySubject = ConvertStrToBytes(binaryString, ByteSize.One);
			return binarySubject;
		}

		/// <summary>
		/// バイナリを取得して、ストリームライタを使用して
		/// バイナリファイルを作成する。
		/// </summary>
		/// <param name="target">ファイルへ書き込むバイナリ</param>
		/// <param name="filePath">バイナリを書き込むファイルパス</param>
		public static void BinaryWrite(byte[] target, string filePath)
        {
			// FileMode.Create truncates an existing file or creates a new one, and the whole array
			// is written in one call.
			FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write);
			fs.Write(target, 0, target.Length);
			fs.Close();
		}

        /// <summary>
        /// 文字列を日本語文字毎に分割し、
        /// 文字列に対するバイト配列を作り、
        /// その1要素のバイト数で使用する変数。
        /// </summary>
        protected enum ByteSize
        {
            /// <summary>
            /// One stores a single byte per char; Two stores both bytes of each char.
            /// </summary>
            One,//1バイト
            Two,//2バイト
        }

		/// <summary>
		/// 文字列をバイト配列に変換する。
		/// </summary>
		/// <param name="str">文字列</param>
		/// <param name="byteSize">1要素のバイト数</param>
		/// <returns>バイト配列</returns>
		protected static byte[] ConvertStrToBytes(string str, ByteSize byteSize)
        {
			byte[] outputByteArray;
			byte[][] tempByteArray;
			// BitConverter.GetBytes(char) returns two bytes in machine byte order. On a
			// little-endian machine element 0 is the low byte, so 'A' (0x0041) gives 0x41 and
			// U+3042 gives 0x42.
			char[] targetCharArray = str.ToCharArray();
			if (byteSize == ByteSize.One) {
				outputByteArray = new byte[str.Length];
				tempByteArray = new byte[str.Length][];
				for (int cnt = 0; cnt < targetCharArray.Length; cnt++) {
					tempByteArray[cnt] = BitConverter.GetBytes(targetCharArray[cnt]);
					outputByteArray[cnt] = tempByteArray[cnt][0];
				} 
			}
			else {
				// Both bytes of each char are copied in machine order, and byteCount advances by
				// 2, so char i occupies positions 2i and 2i+1. "AB" on a little-endian machine
				// gives 41 00 42 00.
				outputByteArray = new byte[str.Length * 2];
				tempByteArray = new byte[str.Length * 2][];
				int byteCount = 0;
				for (int cnt = 0; cnt < targetCharArray.Length; cnt++) {
					tempByteArray[cnt] = BitConverter.GetBytes(targetCharArray[cnt]);
					for (int cntByte = 0; cntByte < tempByteArray[cnt].Length; cntByte++) {
						outputByteArray[byteCount + cntByte] = tempByteArray[cnt][cntByte];
					}
					byteCount = byteCount + 2;
				} 
			}
			return outputByteArray;
		}

		/// <summary>
		/// バイト配列を文字列へ変換する。
		/// </summary>
		/// <param name="bytes">バイト配列</param>
		/// <param name="byteSize">1要素のバイト数</param>
		/// <returns>文字列</returns>
		protected static string ConvertBytesToStr(byte[] bytes, ByteSize byteSize)
        {
			char[] outputCharArray;
			if (byteSize == ByteSize.One) {
				// Convert.ToChar(byte) maps each byte to the char with the same code, one char per
				// byte.
				outputCharArray = new char[bytes.Length];
				for (int cnt = 0; cnt < bytes.Length; cnt++) {
					outputCharArray[cnt] = Convert.ToChar(bytes[cnt]);
				} 
			}
			else {
				// Integer division drops an odd trailing byte: 5 bytes give 2 chars.
				outputCharArray = new char[bytes.Length / 2];
				int byteCount = 0;
				for (int cnt = 0; cnt < outputCharArray.Length; cnt++) {
					// BitConverter.ToChar reads two bytes starting at byteCount in machine order,
					// matching the layout ConvertStrToBytes writes for Two.
					outputCharArray[cnt] = BitConverter.ToChar(bytes, byteCount);
					byteCount = byteCount + 2;
				} 
			}
			string outputString = new string(outputCharArray);
			return outputString;
		}
		#endregion
	}
}
