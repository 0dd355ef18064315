/*
 * Static checks used before list, save, open and edit actions, all reading state from the
 * Container passed in. Marked rows are counted by filtering the main data table on its mark
 * column, and screen settings and the current record are checked by comparing each original value
 * with its present value. File opening, record insertion and record update return an error message
 * string, empty when the check passes. InsertRecordError and UpdateRecordError chain the
 * record-count, file-size and forbidden-character checks in a fixed order and stop at the first
 * non-empty message.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Aswan;

namespace Jupiter
{
	// ********************************************************************** //
	// * エラーチェッククラス
	// ********************************************************************** //
	public class ErrorCheck
	{
		/// <summary>
		/// Every member shown is static, so an instance carries no state and callers need not
		/// create one.
		/// </summary>
		public ErrorCheck()
		{

		}

		// **************************************************************** //
		// * マークリストの数をカウント
		// **************************************************************** //
		public static int MarkedCount(Container jCon)
		{
			int n = 0;
			// Assumes the table named DATATABLE_NAME exists in the current data set; the indexer
			// returns null otherwise and the next call throws.
			DataTable dt = jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME];
			// The mark column's name is derived from the table name, so a table called "item"
			// would be filtered on "item_mark=true"; the result is the number of rows whose mark
			// is true.
			DataRow[] drs = dt.Select( jCon.IniParameter.DATATABLE_NAME + "_mark=true");
			n = drs.Length;
			return n;
		}

		// **************************************************************** //
		// * マーク済みリストがあるか
		// **************************************************************** //
		public static bool HasMarked( Container jCon, bool isDummy )
		{
			// The isDummy argument is never read; it only tells this overload apart from the
			// sequential-aware one below, and any single marked row is enough here.
			int n = MarkedCount(jCon);
			if ( n >= 1 )
				return true;
			return false;
		}

		// **************************************************************** //
		// * マーク済みリストがあるか
		// * マーク済みリストが一行ならシーケンシャル時のみtrueを返す
		// **************************************************************** //
		public static bool HasMarked( Container jCon )
		{
			int nRecord = 0;
			// Same mark filter as MarkedCount, but run through Querry.Select, and only the row
			// count of the returned table is used.
			DataTable dt = Querry.Select(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME], jCon.IniParameter.DATATABLE_NAME + "_mark=true");
			nRecord = dt.Rows.Count;
			// Two or more marked rows always count; one marked row counts only in sequential mode,
			// so one marked row with IsPresentSequential false returns false.
			if ( nRecord >= 2 )
				return true;
			if ( nRecord == 1 )
			{
				if ( jCon.PreDataSet.IsPresentSequential == true)
					return true;
			}
			return false;
		}

		// ********************************************************************** //
		// * 画面パラメータに変更があるか
		//	* ************************************************************************* //
		public static bool HasParameterModified(Container jCon)
		{
			string dmy = string.Empty;
			// Skips the current-id comparison and throws away the built message, leaving only the
			// yes/no answer.
			return HasParameterModified(jCon, false, ref dmy);
		}
		// ********************************************************************** //
		// * 画面パラメータに変更があるか
		//	* ************************************************************************* //
		public static bool HasParameterModified( Container jCon, bool isCurrentIdCheck, ref string ModifiedMessage)
		{
			// Every pair is compared even after a difference is found, so the message lists all
			// changed settings, one per line, in the order below; ModifiedMessage is appended to
			// and never cleared, so text the caller passed in is kept at the front.
			bool return_flag = false;

			// Each block has the same shape, for example a form height going from 600 to 700
			// appends "フォーム高:600->700" and a CRLF and sets the result to true.
			if ( jCon.PreDataSet.OriginalFormHeight != jCon.PreDataSet.PresentFormHeight ){
				return_flag = true;
				ModifiedMessage += "フォーム高:" +
					jCon.PreDataSet.OriginalFormHeight.ToString() + "->" +
					jCon.PreDataSet.PresentFormHeight.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.OriginalFormWidth != jCon.PreDataSet.PresentFormWidth ){
				return_flag = true;
				ModifiedMessage += "フォーム幅:" +
					jCon.PreDataSet.OriginalFormWidth.ToString() + "->" +
					jCon.PreDataSet.PresentFormWidth.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.OriginalSubjectHeight != jCon.PreDataSet.PresentSubjectHeight ){
				return_flag = true;
				ModifiedMessage += "上段ペイン高:" +
					jCon.PreDataSet.OriginalSubjectHeight.ToString() + "->" +
					jCon.PreDataSet.PresentSubjectHeight.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.OriginalSubjectWidth != jCon.PreDataSet.PresentSubjectWidth ){
				return_flag = true;
				ModifiedMessage += "上段ペイン幅:" +
					jCon.PreDataSet.OriginalSubjectWidth.ToString() + "->" +
					jCon.PreDataSet.PresentSubjectWidth.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.OriginalBodyHeight != jCon.PreDataSet.PresentBodyHeight ){
				return_flag = true;
				ModifiedMessage += "下段ペイン高:" +
					jCon.PreDataSet.OriginalBodyHeight.ToString() + "->" +
					jCon.PreDataSet.PresentBodyHeight.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.IsOriginalSequential != jCon.PreDataSet.IsPresentSequential ){
				return_flag = true;
				ModifiedMessage += "シーケンシャル:" +
					jCon.PreDataSet.IsOriginalSequential.ToString() + "->" +
					jCon.PreDataSet.IsPresentSequential.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.IsOriginalMark != jCon.PreDataSet.IsPresentMark ){
				return_flag = true;
				ModifiedMessage += "マーク絞込み:" +
					jCon.PreDataSet.IsOriginalMark.ToString() + "->" +
					jCon.PreDataSet.IsPresentMark.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.OriginalHidden != jCon.PreDataSet.PresentHidden ){
				return_flag = true;
				ModifiedMessage += "隠し方:" +
					jCon.PreDataSet.OriginalHidden + "->" +
					jCon.PreDataSet.PresentHidden;
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.OriginalSubjectFontName != jCon.PreDataSet.PresentSubjectFontName ){
				return_flag = true;
				ModifiedMessage += "上段フォント名:" +
					jCon.PreDataSet.OriginalSubjectFontName + "->" +
					jCon.PreDataSet.PresentSubjectFontName;
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.OriginalSubjectFontSize != jCon.PreDataSet.PresentSubjectFontSize ){
				return_flag = true;
				ModifiedMessage += "上段フォントサイズ:" +
					jCon.PreDataSet.OriginalSubjectFontSize.ToString() + "->" +
					jCon.PreDataSet.PresentSubjectFontSize.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.IsOriginalSubjectFontBold != jCon.PreDataSet.IsPresentSubjectFontBold ){
				return_flag = true;
				ModifiedMessage += "上段フォントFontBold:" +
					jCon.PreDataSet.IsOriginalSubjectFontBold.ToString() + "->" +
					jCon.PreDataSet.IsPresentSubjectFontBold.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.IsOriginalSubjectFontItalic != jCon.PreDataSet.IsPresentSubjectFontItalic ){
				return_flag = true;
				ModifiedMessage += "上段フォントFontItalic:" +
					jCon.PreDataSet.IsOriginalSubjectFontItalic.ToString() + "->" +
					jCon.PreDataSet.IsPresentSubjectFontItalic.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.IsOriginalSubjectFontStrikeout != jCon.PreDataSet.IsPresentSubjectFontStrikeout ){
				return_flag = true;
				ModifiedMessage += "上段フォントFontStrikeout:" +
					jCon.PreDataSet.IsOriginalSubjectFontStrikeout.ToString() + "->" +
					jCon.PreDataSet.IsPresentSubjectFontStrikeout.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.IsOriginalSubjectFontUnderline != jCon.PreDataSet.IsPresentSubjectFontUnderline ){
				return_flag = true;
				ModifiedMessage += "上段フォントFontUnderline:" +
					jCon.PreDataSet.IsOriginalSubjectFontUnderline.ToString() + "->" +
					jCon.PreDataSet.IsPresentSubjectFontUnderline.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.OriginalSubjectFontColor != jCon.PreDataSet.PresentSubjectFontColor ){
				return_flag = true;
				ModifiedMessage += "上段フォントFontColor:" +
					jCon.PreDataSet.OriginalSubjectFontColor.ToString() + "->" +
					jCon.PreDataSet.PresentSubjectFontColor.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.OriginalSubjectBackColor != jCon.PreDataSet.PresentSubjectBackColor ){
				return_flag = true;
				ModifiedMessage += "上段フォントBackColor:" +
					jCon.PreDataSet.OriginalSubjectBackColor.ToString() + "->" +
					jCon.PreDataSet.PresentSubjectBackColor.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.OriginalBodyFontName != jCon.PreDataSet.PresentBodyFontName ){
				return_flag = true;
				ModifiedMessage += "下段フォント名:" +
					jCon.PreDataSet.OriginalBodyFontName + "->" +
					jCon.PreDataSet.PresentBodyFontName;
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.OriginalBodyFontSize != jCon.PreDataSet.PresentBodyFontSize ){
				return_flag = true;
				ModifiedMessage += "下段フォントサイズ:" +
					jCon.PreDataSet.OriginalBodyFontSize.ToString() + "->" +
					jCon.PreDataSet.PresentBodyFontSize.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.IsOriginalBodyFontBold != jCon.PreDataSet.IsPresentBodyFontBold ){
				return_flag = true;
				ModifiedMessage += "下段フォントFontBold:" +
					jCon.PreDataSet.IsOriginalBodyFontBold.ToString() + "->" +
					jCon.PreDataSet.IsPresentBodyFontBold.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.IsOriginalBodyFontItalic != jCon.PreDataSet.IsPresentBodyFontItalic ){
				return_flag = true;
				ModifiedMessage += "下段フォントFontItalic:" +
					jCon.PreDataSet.IsOriginalBodyFontItalic.ToString() + "->" +
					jCon.PreDataSet.IsPresentBodyFontItalic.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.IsOriginalBodyFontStrikeout != jCon.PreDataSet.IsPresentBodyFontStrikeout ){
				return_flag = true;
				ModifiedMessage += "下段フォントFontStrikeout:" +
					jCon.PreDataSet.IsOriginalBodyFontStrikeout.ToString() + "->" +
					jCon.PreDataSet.IsPresentBodyFontStrikeout.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.IsOriginalBodyFontUnderline != jCon.PreDataSet.IsPresentBodyFontUnderline ){
				return_flag = true;
				ModifiedMessage += "下段フォントFontUnderline:" +
					jCon.PreDataSet.IsOriginalBodyFontUnderline.ToString() + "->" +
					jCon.PreDataSet.IsPresentBodyFontUnderline.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.OriginalBodyFontColor != jCon.PreDataSet.PresentBodyFontColor ){
				return_flag = true;
				ModifiedMessage += "下段フォントFontColor:" +
					jCon.PreDataSet.OriginalBodyFontColor.ToString() + "->" +
					jCon.PreDataSet.PresentBodyFontColor.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.OriginalBodyBackColor != jCon.PreDataSet.PresentBodyBackColor ){
				return_flag = true;
				ModifiedMessage += "下段フォントBackColor:" +
					jCon.PreDataSet.OriginalBodyBackColor.ToString() + "->" +
					jCon.PreDataSet.PresentBodyBackColor.ToString();
				ModifiedMessage += "\r\n";
			}

			// The current id is compared only when the caller asks for it, so moving to another
			// record alone does not count as a change in the one-argument overload.
			if ( isCurrentIdCheck && jCon.PreDataSet.OriginalCurrentId != jCon.PreDataSet.PresentCurrentId ){
				return_flag = true;
				ModifiedMessage += "カレントID:" +
					jCon.PreDataSet.OriginalCurrentId.ToString() + "->" +
					jCon.PreDataSet.PresentCurrentId.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.IsOriginalOrikaesi != jCon.PreDataSet.IsPresentOrikaesi ){
				return_flag = true;
				ModifiedMessage += "折り返し:" +
					jCon.PreDataSet.IsOriginalOrikaesi.ToString() + "->" +
					jCon.PreDataSet.IsPresentOrikaesi.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.IsOriginalSingleTextBox != jCon.PreDataSet.IsPresentSingleTextBox ){
				return_flag = true;
				ModifiedMessage += "1段:" +
					jCon.PreDataSet.IsOriginalSingleTextBox.ToString() + "->" +
					jCon.PreDataSet.IsPresentSingleTextBox.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.OriginalFormatVersion != jCon.PreDataSet.PresentFormatVersion ){
				return_flag = true;
				ModifiedMessage += "フォーマットバージョン:" +
					jCon.PreDataSet.OriginalFormatVersion.ToString() + "->" +
					jCon.PreDataSet.PresentFormatVersion.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.IsOriginalReadOnly != jCon.PreDataSet.IsPresentReadOnly ){
				return_flag = true;
				ModifiedMessage += "読取PC:" +
					jCon.PreDataSet.IsOriginalReadOnly.ToString() + "->" +
					jCon.PreDataSet.IsPresentReadOnly.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.IsOriginalPdaReadOnly != jCon.PreDataSet.IsPresentPdaReadOnly ){
				return_flag = true;
				ModifiedMessage += "読取PDA:" +
					jCon.PreDataSet.IsOriginalPdaReadOnly.ToString() + "->" +
					jCon.PreDataSet.IsPresentPdaReadOnly.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.UseOriginalHeaderIndex != jCon.PreDataSet.UsePresentHeaderIndex ){
				return_flag = true;
				ModifiedMessage += "目次機能を使うPC:" +
					jCon.PreDataSet.UseOriginalHeaderIndex.ToString() + "->" +
					jCon.PreDataSet.UsePresentHeaderIndex.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.IsOriginalHeaderIndexSelect != jCon.PreDataSet.IsPresentHeaderIndexSelect ){
				return_flag = true;
				ModifiedMessage += "目次出題する:" +
					jCon.PreDataSet.IsOriginalHeaderIndexSelect.ToString() + "->" +
					jCon.PreDataSet.IsPresentHeaderIndexSelect.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.IsOriginalKeywordSelect != jCon.PreDataSet.IsPresentKeywordSelect ){
				return_flag = true;
				ModifiedMessage += "キーワード出題する:" +
					jCon.PreDataSet.IsOriginalKeywordSelect.ToString() + "->" +
					jCon.PreDataSet.IsPresentKeywordSelect.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.OriginalSelectedHeaderId != jCon.PreDataSet.PresentSelectedHeaderId ){
				return_flag = true;
				ModifiedMessage += "現在の目次ID:" +
					jCon.PreDataSet.OriginalSelectedHeaderId.ToString() + "->" +
					jCon.PreDataSet.PresentSelectedHeaderId.ToString();
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.OriginalSelectedHeaderString != jCon.PreDataSet.PresentSelectedHeaderString ){
				return_flag = true;
				ModifiedMessage += "出題する目次:" +
					jCon.PreDataSet.OriginalSelectedHeaderString + "->" +
					jCon.PreDataSet.PresentSelectedHeaderString;
				ModifiedMessage += "\r\n";
			}

			if ( jCon.PreDataSet.OriginalSelectedKeywordString != jCon.PreDataSet.PresentSelectedKeywordString ){
				return_flag = true;
				ModifiedMessage += "出題するキーワード:" +
					jCon.PreDataSet.OriginalSelectedKeywordString + "->" +
					jCon.PreDataSet.PresentSelectedKeywordString;
				ModifiedMessage += "\r\n";
			}
			// True when at least one compared pair differed; ModifiedMessage is empty of new lines
			// exactly when this is false.
			return return_flag;
		}

		// **************************************************************** //
		// * データに変更があるか
		// **************************************************************** //
		public static bool HasModified(Container jCon)
		{
			// Id 0 is handled as a record with no saved original, so it counts as modified only if
			// the subject or body holds visible text.
			if(jCon.CurRecord.Id == 0)
			{
				// Newlines, tabs, ASCII spaces and full-width spaces are removed before testing,
				// so a subject of "  \n\t" reduces to empty and does not count as a change.
				string check1 = jCon.CurRecord.PresentSubject;
				check1 = check1.Replace("\n",string.Empty);
				check1 = check1.Replace("\t",string.Empty);
				check1 = check1.Replace((" "),string.Empty);
				check1 = check1.Replace(("　"),string.Empty);
				
				string check2 = jCon.CurRecord.PresentBody;
				check2 = check2.Replace("\n",string.Empty);
				check2 = check2.Replace("\t",string.Empty);
				check2 = check2.Replace((" "),string.Empty);
				check2 = check2.Replace(("　"),string.Empty);
				
				if(!check1.Equals(string.Empty))
				{
					return true;
				}
				if(!check2.Equals(string.Empty))
				{
					return true;
				}
			}
			else
			{
				// For an existing record the six present/original pairs are compared in order and
				// the first mismatch returns true; a null present value would throw here, so each
				// must be set.
				if(!jCon.CurRecord.PresentSubject.Equals(jCon.CurRecord.OriginalSubject))
				{
					return true;
				}
				if(!jCon.CurRecord.PresentBody.Equals(jCon.CurRecord.OriginalBody))
				{
					return true;
				}
				if(!jCon.CurRecord.PresentMark.Equals(jCon.CurRecord.OriginalMark))
				{
					return true;
				}
				if(!jCon.CurRecord.PresentBinaryDataFileName.Equals(jCon.CurRecord.OriginalBinaryDataFileName))
				{
					return true;
				}
				if(!jCon.CurRecord.PresentBinaryDataSubject.Equals(jCon.CurRecord.OriginalBinaryDataSubject))
				{
					return true;
				}
				if(!jCon.CurRecord.PresentBinaryData.Equals(jCon.CurRecord.OriginalBinaryData))
				{
					return true;
				}

			}
			return false;
		}

		// **************************************************************** //
		// * jファイルを開く場合のエラーチェック
		// * UnauthorizedAccess例外を受けたら例外名を返す
		// **************************************************************** //
		public static string OpenFileError(Container jCon, bool isInsert )
		{
			try
			{
				string returnString = string.Empty;
				// Extensions are compared ignoring case, so an upper-case extension on disk still
				// passes; any other extension returns the format message without reading the file.
				if ( string.Compare(System.IO.Path.GetExtension(jCon.PreDataSet.FilePath),"." + jCon.IniParameter.APPLICATION_EXTENSION,true) != 0)
				{
					returnString = jCon.IniParameter.APPLICATION_EXTENSION + "形式以外は開くことができません。";
					return returnString;
				}
				// Created before the try so that, if the decoding read fails before assigning, the
				// catch below still has an empty DataSet to read into.
				DataSet ds = new DataSet();
				try
				{
					// First attempt reads the file through JDataSet.ReadXml with the configured
					// password; any exception from it falls through to a plain XML read of the
					// same path.
					ds = JDataSet.ReadXml( jCon, jCon.PreDataSet.FilePath, jCon.IniParameter.ENCODE_PASSWORD);
				}
				catch
				{
					// If this plain read also fails, its exception goes to the outer catch.
					ds.ReadXml(jCon.PreDataSet.FilePath);
				}
				// A file that reads as XML but carries a different data set name is rejected, so
				// only files written with DATASET_NAME open.
				if (ds.DataSetName != jCon.IniParameter.DATASET_NAME )
				{
					returnString = "形式が間違っています。開くことができません。";
					ds = null;
					return returnString;
				}

				// Rejects a data set that reports row errors after loading.
				if ( ds.HasErrors == true )
				{
					returnString = "データエラーがあります。開くことができません。";
					ds = null;
					return returnString;
				}
				// The record limit is checked against the data read from disk, not the data set
				// already open, so an over-full file is reported before it replaces the current
				// one.
				returnString = RecordCountError(ds, jCon);
				ds = null;

				if ( returnString.Equals(string.Empty) == false )
				{
					return returnString;
				}

				return returnString;
			}
			// ************************************************************* //
			// * 標準の例外発生部分は、出力をかえて返す。    その他は、通常どおり * 
			// ************************************************************* //
			catch (System.Exception e)
			{
				// Matching on the full type name catches only UnauthorizedAccessException itself;
				// the returned text is the type name, which callers can compare to tell access
				// denial apart from a validation message.
				if (e.GetType().FullName.Equals("System.UnauthorizedAccessException"))
				{
					return e.GetType().FullName;
				}
				else
				{
					// Every other exception, including derived access-exception types, propagates
					// to the caller.
					throw e;
				}
			}
		}

		// **************************************************************** //
		// * jファイルにレコード新規追加する場合のエラーチェック
		// **************************************************************** //
		public static string InsertRecordError(Container jCon )
		{
			string returnString = string.Empty;
			// The count check runs on the open data set first; a full set stops here before file
			// size or characters are looked at.
			returnString = RecordCountError(jCon.PreDataSet.CurrentDataSet, jCon);
			if ( returnString.Equals(string.Empty) == false )
			{
				return returnString;
			}
			// Passing true makes a file-size message end with the no-insert wording instead of the
			// no-update wording.
			returnString = UpdateRecordError(jCon, true);
			return returnString;
		}

		// **************************************************************** //
		// * jファイルのレコード更新する場合のエラーチェック
		// **************************************************************** //
		public static string UpdateRecordError(Container jCon )
		{
			// Update path: same checks as insertion minus the record count, with update wording.
			return UpdateRecordError(jCon, false);
		}

		// **************************************************************** //
		// * jファイルのレコード更新または新規追加する場合のエラーチェック
		// **************************************************************** //
		public static string UpdateRecordError(Container jCon, bool isInsert )
		{
			string returnString = string.Empty;
			// File size is checked before content, so an oversized file reports only the size
			// problem even if forbidden characters are also present.
			returnString = FileSizeError(jCon, isInsert);
			if ( returnString.Equals(string.Empty) == false )
			{
				return returnString;
			}
			// Receives the offending string itself, not a message, and wraps it here, so a
			// forbidden "<" would be shown inside the brackets of the message.
			returnString = RecordStringCheck( jCon );
			if ( returnString.Equals(string.Empty) == false )
			{
				// The wrapped message is returned; an empty string means both checks passed.
				returnString= "文字[ " + returnString + " ]は使用できません。";
			}
			return returnString;
		}
		// **********************************************************
		// * レコード数が制限値に達したかどうかのチェック
		// **********************************************************
		public static string RecordCountError(Container jCon )
		{
			string returnString = string.Empty;
			// When the index table is absent from the data set, no limit is applied and the check
			// passes.
			if ( jCon.PreDataSet.CurrentDataSet.Tables.IndexOf(jCon.IniParameter.INDEX_DATATABLE_NAME) < 0 )
			{
				return returnString;
			}
			// The two tests are exclusive; with Max_Records 500, 500 rows give the reached
			// message, 501 give the exceeded message and 499 give an empty string; the data table
			// itself must exist or the indexer returns null.
			if ( jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME].Rows.Count == jCon.IniParameter.Max_Records )
			{
				returnString= "レコード数が制限 (" + jCon.IniParameter.Max_Records.ToString()+ " 件) に達しました。新規追加できません。";
			}
			if ( jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME].Rows.Count > jCon.IniParameter.Max_Records )
			{
				returnString= "レコード数が制限 (" + jCon.IniParameter.Max_Records.ToString()+ " 件) を越えています。新規追加できません。";
			}
			return returnString;
		}
		// **********************************************************
		// * レコード数が制限値に達したかどうかのチェック
		// **********************************************************
		public static string RecordCountError(DataSet ds, Container jCon )
		{
			string returnString = string.Empty;
			// Same rules as the overload above, applied to a data set supplied by the caller such
			// as one just read from disk.
			if ( ds.Tables.IndexOf(jCon.IniParameter.INDEX_DATATABLE_NAME) < 0 )
			{
				return returnString;
			}
			// Equal to the limit gives the reached message, above it gives the exceeded message,
			// below it gives an empty string.
			if ( ds.Tables[jCon.IniParameter.DATATABLE_NAME].Rows.Count == jCon.IniParameter.Max_Records )
			{
				returnString= "レコード数が制限 (" + jCon.IniParameter.Max_Records.ToString() + " 件) に達しました。新規追加できません。";
			}
			if ( ds.Tables[jCon.IniParameter.DATATABLE_NAME].Rows.Count > jCon.IniParameter.Max_Records )
			{
				returnString= "レコード数が制限 (" + jCon.IniParameter.Max_Records.ToString()+ " 件) を越えています。新規追加できません。";
			}
			return returnString;
		}
		// **********************************************************
		// * FileSizeが制限値に達したかどうかのチェック
		// **********************************************************
		protected static string FileSizeError(Container jCon, bool isInsert )
		{
			string returnString = string.Empty;
			// With no file path set there is no file to measure, so the size check passes.
			if ( jCon.PreDataSet.FilePath.Equals(string.Empty) == true )
			{
				return returnString;
			}
			// FileInfo reads the size of the file on disk; if no file exists at the path, reading
			// Length throws FileNotFoundException.
			FileInfo f = new FileInfo( jCon.PreDataSet.FilePath );
			// Same boundary rule as the record count: a size equal to MAX_FILESIZE gives the
			// reached message, a larger size gives the exceeded message.
			if (f.Length == jCon.IniParameter.MAX_FILESIZE )
			{
				returnString = "ファイルサイズが制限 " + jCon.IniParameter.MAX_FILESIZE.ToString() + " byte) に達しました。";
			}
			if (f.Length > jCon.IniParameter.MAX_FILESIZE )
			{
				returnString = "ファイルサイズが制限 " + jCon.IniParameter.MAX_FILESIZE.ToString() + " byte) を越えています。";
			}
			// The suffix is added only to a non-empty message, and isInsert picks insertion or
			// update wording.
			if ( returnString.Equals(string.Empty) == false )
			{
				if ( isInsert == true )
				{
					returnString = returnString + "レコードの新規追加はできません。";
				}
				else
				{
					returnString = returnString + "レコードの更新はできません。";
				}
			}
			return returnString;
		}
		// ********************************************************************** //
		// * レコードに使用不可文字が含まれているかの判定
		// ********************************************************************** //
		protected static string RecordStringCheck( Container jCon )
		{
			string returnString = string.Empty;

			// The subject is checked before the body, so when both contain forbidden strings only
			// the subject's is reported.
			returnString = KinsiMojiCheck( jCon.IniParameter.kinsiMoji, jCon.CurRecord.PresentSubject );
			if ( returnString != string.Empty )
			{
				return returnString;
			}

			// Reached only when the subject is clean; the final return is empty when neither field
			// matched.
			returnString = KinsiMojiCheck( jCon.IniParameter.kinsiMoji, jCon.CurRecord.PresentBody );
			if ( returnString != string.Empty )
			{
				return returnString;
			}
			return returnString;
		}
		// ********************************************************************** //
		// * 使用不可文字が含まれているかの判定
		// ********************************************************************** //
		protected static string KinsiMojiCheck( ArrayList kinsimoji, string request )
		{
			string returnString = string.Empty;
			// An empty request skips the scan and reports nothing.
			if ( request == string.Empty )
				return returnString;
			
			// The loop does not stop at the first hit, so the last matching entry in list order
			// wins: with the list "<", "&" and the text "a<b&c" the result is "&".
			foreach( object o in kinsimoji )
			{
				// Each list entry is cast to string, so the list must hold only strings or the
				// cast throws; a match anywhere in the text counts.
				if (request.IndexOf((string)o) >= 0 )
				{
					returnString = (string)o;
				}
			}
			return returnString;
		}

	}
}
