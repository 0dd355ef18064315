/*
 * Builds the empty DataSet schema for a file, builds the first contents of a new file, and resets
 * screen parameters to their defaults. Every column name starts with its table's prefix. The
 * question, index and contents tables all use the question table's id column name, so their ids
 * line up. Both a new file and a file being read start from the same schema builder. For a new
 * file, a second builder then adds the single parameter row with id 1 and can reset the screen
 * parameters.
 */
using System;
using System.Data;

namespace Jupiter
{
	// ********************************************************************** //
	// * ファイルのDataSet(スキーマ)生成クラス
	// ********************************************************************** //
	public class CreateDataSet
	{
		/// <summary>最新のファイルフォーマットバージョン</summary>
		public static readonly double LatestFormatVersion = 2.10;

		#region スキーマ
		/// <summary>
		/// 空のファイルのDataSetを生成する。
		/// 問題テーブル、インデックステーブル、目次テーブル、パラメータテーブルを持ち、
		/// 列名は「テーブル名_列名」とする。
		/// </summary>
		/// <param name="iniParameter">初期パラメータ</param>
		/// <returns>空のDataSet</returns>
		public static DataSet Create(InitialParameterMaster iniParameter)
		{
			DataSet ds = new DataSet(iniParameter.DATASET_NAME);

			string name = iniParameter.DATATABLE_NAME;
			DataTable data = new DataTable(name);
			// The id column has no usable default, so a row must set its id before it is added,
			// because a primary key column does not accept DBNull.
			AddColumn(data, name + "_id", typeof(Int64), DBNull.Value);
			AddColumn(data, name + "_subject", typeof(String), string.Empty);
			AddColumn(data, name + "_body", typeof(String), string.Empty);
			AddColumn(data, name + "_mark", typeof(Boolean), false);
			// DateTime.Now is evaluated once, here. Every row that leaves this cell unset gets the
			// moment this schema was built, not the moment the row was added.
			AddColumn(data, name + "_lastupdate", typeof(DateTime), DateTime.Now);
			AddColumn(data, name + "_lastupdate_user", typeof(String), string.Empty);
			AddColumn(data, name + "_binarydata_filename", typeof(String), string.Empty);
			AddColumn(data, name + "_binarydata_subject", typeof(String), string.Empty);
			AddColumn(data, name + "_binarydata", typeof(String), string.Empty);
			// Making id the primary key also forbids duplicates, so adding a row whose id already
			// exists throws.
			data.PrimaryKey = new DataColumn[] { data.Columns[name + "_id"] };
			ds.Tables.Add(data);

			DataTable index = new DataTable(iniParameter.INDEX_DATATABLE_NAME);
			// The index table reuses the question table's prefix, which gives it a data_id column,
			// so its ids match the question table's keys directly.
			AddColumn(index, name + "_id", typeof(Int64), DBNull.Value);
			index.PrimaryKey = new DataColumn[] { index.Columns[name + "_id"] };
			ds.Tables.Add(index);

			// This table gets no primary key, so repeated ids are allowed in it.
			DataTable header = new DataTable(iniParameter.HEADER_INDEX_DATATABLE_NAME);
			AddColumn(header, name + "_id", typeof(Int64), DBNull.Value);
			AddColumn(header, name + "_header", typeof(String), string.Empty);
			AddColumn(header, name + "_count", typeof(Int32), 0);
			ds.Tables.Add(header);

			string p = iniParameter.PARAMETER_DATATABLE_NAME;
			DataTable parameter = new DataTable(p);
			AddColumn(parameter, p + "_id", typeof(Int32), DBNull.Value);
			AddColumn(parameter, p + "_form_height", typeof(Int32), 0);
			AddColumn(parameter, p + "_form_width", typeof(Int32), 0);
			AddColumn(parameter, p + "_subject_height", typeof(Int32), 0);
			AddColumn(parameter, p + "_subject_width", typeof(Int32), 0);
			AddColumn(parameter, p + "_body_height", typeof(Int32), 0);
			AddColumn(parameter, p + "_is_sequential", typeof(Boolean), iniParameter.IS_SEQUENTIAL);
			AddColumn(parameter, p + "_is_mark", typeof(Boolean), iniParameter.IS_MARK);
			AddColumn(parameter, p + "_hidden", typeof(String), iniParameter.HIDDEN);
			// The loop runs twice, once with no prefix and once with the PDA prefix, so each
			// display column exists in both a PC and a PDA form. For example, the subject font
			// name becomes parameter_subject_font_name and parameter_pda_subject_font_name, and
			// bold becomes parameter_is_subject_font_bold and parameter_is_pda_subject_font_bold.
			foreach (string pda in new string[] { string.Empty, "pda_" })
			{
				AddColumn(parameter, p + "_" + pda + "subject_font_name", typeof(String), iniParameter.DEF_SUBJECT_FONT_NAME);
				AddColumn(parameter, p + "_" + pda + "subject_font_size", typeof(Int32), iniParameter.DEF_SUBJECT_FONT_SIZE);
				AddColumn(parameter, p + "_is_" + pda + "subject_font_bold", typeof(Boolean), iniParameter.DEF_SUBJECT_IS_BOLD);
				AddColumn(parameter, p + "_is_" + pda + "subject_font_italic", typeof(Boolean), iniParameter.DEF_SUBJECT_IS_ITALIC);
				AddColumn(parameter, p + "_is_" + pda + "subject_font_strikeout", typeof(Boolean), iniParameter.DEF_SUBJECT_IS_STRIKEOUT);
				AddColumn(parameter, p + "_is_" + pda + "subject_font_underline", typeof(Boolean), iniParameter.DEF_SUBJECT_IS_UNDERLINE);
				AddColumn(parameter, p + "_" + pda + "subject_font_color", typeof(Int32), iniParameter.DEF_SUBJECT_FONT_COLOR);
				AddColumn(parameter, p + "_" + pda + "subject_back_color", typeof(Int32), iniParameter.DEF_SUBJECT_BACK_COLOR);
				AddColumn(parameter, p + "_" + pda + "body_font_name", typeof(String), iniParameter.DEF_BODY_FONT_NAME);
				AddColumn(parameter, p + "_" + pda + "body_font_size", typeof(Int32), iniParameter.DEF_BODY_FONT_SIZE);
				AddColumn(parameter, p + "_is_" + pda + "body_font_bold", typeof(Boolean), iniParameter.DEF_BODY_IS_BOLD);
				AddColumn(parameter, p + "_is_" + pda + "body_font_italic", typeof(Boolean), iniParameter.DEF_BODY_IS_ITALIC);
				AddColumn(parameter, p + "_is_" + pda + "body_font_strikeout", typeof(Boolean), iniParameter.DEF_BODY_IS_STRIKEOUT);
				AddColumn(parameter, p + "_is_" + pda + "body_font_underline", typeof(Boolean), iniParameter.DEF_BODY_IS_UNDERLINE);
				AddColumn(parameter, p + "_" + pda + "body_font_color", typeof(Int32), iniParameter.DEF_BODY_FONT_COLOR);
				AddColumn(parameter, p + "_" + pda + "body_back_color", typeof(Int32), iniParameter.DEF_BODY_BACK_COLOR);
				AddColumn(parameter, p + "_is_" + pda + "orikaesi", typeof(Boolean), iniParameter.DEF_IS_ORIKAESI);
				AddColumn(parameter, p + "_is_" + pda + "single_textbox", typeof(Boolean), iniParameter.DEF_IS_SINGLE_TEXTBOX);
				AddColumn(parameter, p + "_is_" + pda + "readonly", typeof(Boolean), iniParameter.DEF_IS_READONLY);
			}
			AddColumn(parameter, p + "_current_id", typeof(Int32), 0);
			// Through this default, a new file's parameter row carries the latest format version.
			AddColumn(parameter, p + "_format_version", typeof(Double), LatestFormatVersion);
			// The PDA size columns are added after the loop, so in the column order they sit apart
			// from the PC size columns added above.
			AddColumn(parameter, p + "_pda_form_height", typeof(Int32), 0);
			AddColumn(parameter, p + "_pda_form_width", typeof(Int32), 0);
			AddColumn(parameter, p + "_pda_subject_height", typeof(Int32), 0);
			AddColumn(parameter, p + "_pda_subject_width", typeof(Int32), 0);
			AddColumn(parameter, p + "_pda_body_height", typeof(Int32), 0);
			AddColumn(parameter, p + "_is_header_index_select", typeof(Boolean), false);
			AddColumn(parameter, p + "_is_keyword_select", typeof(Boolean), false);
			AddColumn(parameter, p + "_selected_header_string", typeof(String), string.Empty);
			AddColumn(parameter, p + "_selected_keyword_string", typeof(String), string.Empty);
			// The parameter table is keyed on its own id, which the new-file builder sets to 1.
			parameter.PrimaryKey = new DataColumn[] { parameter.Columns[p + "_id"] };
			ds.Tables.Add(parameter);

			return ds;
		}

		/// <summary>
		/// 列を追加する。
		/// </summary>
		/// <param name="table">対象テーブル</param>
		/// <param name="columnName">列名</param>
		/// <param name="dataType">列の型</param>
		/// <param name="defaultValue">既定値(空のセルはこの値で埋められる)</param>
		protected static void AddColumn(DataTable table, string columnName, Type dataType, object defaultValue)
		{
			DataColumn column = new DataColumn(columnName, dataType);
			// The caption matches the column name, so anything that shows captions shows the raw
			// prefixed names.
			column.Caption = columnName;
			// A new row created from the table starts with this value in every cell that is not
			// set explicitly.
			column.DefaultValue = defaultValue;
			// Adding a name that is already in the table throws, so each column name passed in
			// must be unique within its table.
			table.Columns.Add(column);
		}
		#endregion

		#region 新規ファイル
		/// <summary>
		/// 新規ファイルのDataSetを生成する。
		/// パラメータテーブルに既定値と最新のフォーマットバージョンの1行(ID=1)を持つ。
		/// </summary>
		/// <param name="jCon">Jupiter環境コンテナ</param>
		/// <param name="isPresentInitialize">画面パラメータ(jCon.PreDataSet)を既定値にするか</param>
		/// <returns>新規ファイルのDataSet</returns>
		public static DataSet Create(Container jCon, bool isPresentInitialize)
		{
			// Starting from the empty schema lets the parameter row pick up every column default,
			// including the initial display settings and the latest format version.
			DataSet ds = Create(jCon.IniParameter);
			DataTable parameter = ds.Tables[jCon.IniParameter.PARAMETER_DATATABLE_NAME];
			DataRow dr = parameter.NewRow();
			// Only the id is set; every other cell takes the default defined in the schema.
			dr[parameter.TableName + "_id"] = 1;
			parameter.Rows.Add(dr);
			// AcceptChanges marks the new parameter row as unchanged instead of added, so the
			// fresh DataSet reports no pending changes.
			ds.AcceptChanges();
			// When this is false, the screen parameters keep their current values and only the
			// DataSet is new.
			if (isPresentInitialize)
			{
				SetDefault(jCon.PreDataSet, jCon.IniParameter);
			}
			return ds;
		}

		/// <summary>
		/// 画面パラメータのOriginal～とPresent～を既定値にする。
		/// </summary>
		/// <param name="pds">画面パラメータ</param>
		/// <param name="ini">初期パラメータ</param>
		internal static void SetDefault(PresentDataSetMaster pds, InitialParameterMaster ini)
		{
			// Each chained assignment is evaluated from right to left, so the initial value lands
			// in every property listed. Each Original and Present pair therefore holds the same
			// value.
			pds.IsOriginalSequential = pds.IsPresentSequential = ini.IS_SEQUENTIAL;
			pds.IsOriginalMark = pds.IsPresentMark = ini.IS_MARK;
			pds.OriginalHidden = pds.PresentHidden = ini.HIDDEN;
			// PC and PDA display settings get the same defaults, which matches the schema, where
			// both loop passes use the same initial values.
			pds.OriginalSubjectFontName = pds.PresentSubjectFontName = pds.OriginalPdaSubjectFontName = pds.PresentPdaSubjectFontName = ini.DEF_SUBJECT_FONT_NAME;
			pds.OriginalSubjectFontSize = pds.PresentSubjectFontSize = pds.OriginalPdaSubjectFontSize = pds.PresentPdaSubjectFontSize = ini.DEF_SUBJECT_FONT_SIZE;
			pds.IsOriginalSubjectFontBold = pds.IsPresentSubjectFontBold = pds.IsOriginalPdaSubjectFontBold = pds.IsPresentPdaSubjectFontBold = ini.DEF_SUBJECT_IS_BOLD;
			pds.IsOriginalSubjectFontItalic = pds.IsPresentSubjectFontItalic = pds.IsOriginalPdaSubjectFontItalic = pds.IsPresentPdaSubjectFontItalic = ini.DEF_SUBJECT_IS_ITALIC;
			pds.IsOriginalSubjectFontStrikeout = pds.IsPresentSubjectFontStrikeout = pds.IsOriginalPdaSubjectFontStrikeout = pds.IsPresentPdaSubjectFontStrikeout = ini.DEF_SUBJECT_IS_STRIKEOUT;
			pds.IsOriginalSubjectFontUnderline = pds.IsPresentSubjectFontUnderline = pds.IsOriginalPdaSubjectFontUnderline = pds.IsPresentPdaSubjectFontUnderline = ini.DEF_SUBJECT_IS_UNDERLINE;
			pds.OriginalSubjectFontColor = pds.PresentSubjectFontColor = pds.OriginalPdaSubjectFontColor = pds.PresentPdaSubjectFontColor = ini.DEF_SUBJECT_FONT_COLOR;
			pds.OriginalSubjectBackColor = pds.PresentSubjectBackColor = pds.OriginalPdaSubjectBackColor = pds.PresentPdaSubjectBackColor = ini.DEF_SUBJECT_BACK_COLOR;
			pds.OriginalBodyFontName = pds.PresentBodyFontName = pds.OriginalPdaBodyFontName = pds.PresentPdaBodyFontName = ini.DEF_BODY_FONT_NAME;
			pds.OriginalBodyFontSize = pds.PresentBodyFontSize = pds.OriginalPdaBodyFontSize = pds.PresentPdaBodyFontSize = ini.DEF_BODY_FONT_SIZE;
			pds.IsOriginalBodyFontBold = pds.IsPresentBodyFontBold = pds.IsOriginalPdaBodyFontBold = pds.IsPresentPdaBodyFontBold = ini.DEF_BODY_IS_BOLD;
			pds.IsOriginalBodyFontItalic = pds.IsPresentBodyFontItalic = pds.IsOriginalPdaBodyFontItalic = pds.IsPresentPdaBodyFontItalic = ini.DEF_BODY_IS_ITALIC;
			pds.IsOriginalBodyFontStrikeout = pds.IsPresentBodyFontStrikeout = pds.IsOriginalPdaBodyFontStrikeout = pds.IsPresentPdaBodyFontStrikeout = ini.DEF_BODY_IS_STRIKEOUT;
			pds.IsOriginalBodyFontUnderline = pds.IsPresentBodyFontUnderline = pds.IsOriginalPdaBodyFontUnderline = pds.IsPresentPdaBodyFontUnderline = ini.DEF_BODY_IS_UNDERLINE;
			pds.OriginalBodyFontColor = pds.PresentBodyFontColor = pds.OriginalPdaBodyFontColor = pds.PresentPdaBodyFontColor = ini.DEF_BODY_FONT_COLOR;
			pds.OriginalBodyBackColor = pds.PresentBodyBackColor = pds.OriginalPdaBodyBackColor = pds.PresentPdaBodyBackColor = ini.DEF_BODY_BACK_COLOR;
			pds.IsOriginalOrikaesi = pds.IsPresentOrikaesi = pds.IsOriginalPdaOrikaesi = pds.IsPresentPdaOrikaesi = ini.DEF_IS_ORIKAESI;
			pds.IsOriginalSingleTextBox = pds.IsPresentSingleTextBox = pds.IsOriginalPdaSingleTextBox = pds.IsPresentPdaSingleTextBox = ini.DEF_IS_SINGLE_TEXTBOX;
			pds.IsOriginalReadOnly = pds.IsPresentReadOnly = pds.IsOriginalPdaReadOnly = pds.IsPresentPdaReadOnly = ini.DEF_IS_READONLY;
			// Form sizes, the current id and the select flags are not set here.
			pds.OriginalFormatVersion = pds.PresentFormatVersion = LatestFormatVersion;
			// The selected heading and keyword strings are cleared in both the original and the
			// present copy.
			pds.OriginalSelectedHeaderString = pds.PresentSelectedHeaderString = string.Empty;
			pds.OriginalSelectedKeywordString = pds.PresentSelectedKeywordString = string.Empty;
		}
		#endregion
	}
}
