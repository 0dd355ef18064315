/*
 * Drives the Jupiter document model without a window. A Container holds the loaded DataSet
 * (PreDataSet) and the record being shown (CurRecord), and Controller, ErrorCheck, JDataSet and
 * FormatExchange act on that Container. The helpers repeat the window's steps: NewFile creates the
 * DataSet, builds the index table and moves to id 0, the slot for a new question. Add fills that
 * slot and calls Controller.Save. MoveTo builds a fresh CurrentRecord from the current data and
 * index tables, the file size and the read-only flag. Each test gets a temp folder that the
 * constructor creates and Dispose deletes.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Aswan;
using Jupiter;
using Xunit;

namespace Maruanki.Tests
{
	public class JupiterTests : IDisposable
	{
		/// <summary>
		/// The folder name comes from a new GUID, so files written by different tests never
		/// collide.
		/// </summary>
		readonly string folder = Path.Combine(Path.GetTempPath(), "maruanki-" + Guid.NewGuid().ToString("N"));

		public JupiterTests()
		{
			Directory.CreateDirectory(folder);
		}

		public void Dispose()
		{
			Directory.Delete(folder, true);
		}

		#region ヘルパー
		/// <summary>新規作成(EventHandler.mi_newFile_Clickと同じ手順)</summary>
		static Container NewFile()
		{
			Container jCon = new Container(false, 0);
			// The DataSet must be in place before GetIndexTable builds the index from it.
			jCon.PreDataSet.CurrentDataSet = CreateDataSet.Create(jCon, true);
			Controller.GetIndexTable(jCon, false);
			MoveTo(jCon, 0);
			return jCon;
		}

		static DataTable Data(Container jCon)
		{
			return jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME];
		}

		static DataTable Index(Container jCon)
		{
			return jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.INDEX_DATATABLE_NAME];
		}

		static void MoveTo(Container jCon, long id)
		{
			// The file size and the read-only flag feed CurrentRecord's CanUpdate and CanInsert,
			// as the limit tests show.
			jCon.CurRecord = new CurrentRecord(Data(jCon), Index(jCon), id, jCon.PreDataSet.FileSize, jCon, true, false, jCon.PreDataSet.IsPresentReadOnly);
		}

		/// <summary>新しい問題に入力して保存する(RecordUpdateと同じ手順)</summary>
		static string Add(Container jCon, string subject, string body, bool mark = false)
		{
			// Moving to 0 first makes Save treat the typed fields as a new question appended at
			// the end.
			MoveTo(jCon, 0);
			jCon.CurRecord.PresentSubject = subject;
			jCon.CurRecord.PresentBody = body;
			jCon.CurRecord.PresentMark = mark;
			// Save returns an empty string on success and a message otherwise, and callers assert
			// on that string.
			return Controller.Save(jCon, true, false, false);
		}

		static Container FileOf(params string[] subjects)
		{
			Container jCon = NewFile();
			foreach (string subject in subjects)
			{
				// A subject starting with "*" is saved marked, which later tests use to set up
				// marked rows.
				Assert.Equal(string.Empty, Add(jCon, subject, "answer of " + subject, subject.StartsWith("*")));
			}
			return jCon;
		}

		static long[] Ids(DataTable table)
		{
			// The key is read from column 0, so the same helper serves the data, index and header
			// tables.
			return table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).Select(r => Convert.ToInt64(r[0])).ToArray();
		}

		string SaveAs(Container jCon, string fileName, bool useEncode)
		{
			string path = Path.Combine(folder, fileName);
			jCon.PreDataSet.FilePath = path;
			// Parameters are written into the DataSet before it is serialized, so the file carries
			// settings such as the hidden mode and the font size.
			Controller.ParameterUpdate(jCon, false, true);
			if (useEncode)
			{
				// useEncode picks JDataSet's writer with ENCODE_PASSWORD or plain DataSet XML, so
				// both load paths get tested.
				JDataSet.WriteXml(jCon.PreDataSet.CurrentDataSet, path, jCon.IniParameter.ENCODE_PASSWORD);
			}
			else
			{
				jCon.PreDataSet.CurrentDataSet.WriteXml(path);
			}
			return path;
		}

		static Container Open(string path, out string errorMessage)
		{
			// A fresh Container with only FilePath set, followed by ReLoad, mirrors opening.
			// ReLoad returns an empty string or an error message.
			Container jCon = new Container(false, 0);
			jCon.PreDataSet.FilePath = path;
			errorMessage = Controller.ReLoad(jCon);
			return jCon;
		}
		#endregion

		[Fact]
		public void New_file_holds_the_default_parameters_and_the_new_question()
		{
			Container jCon = NewFile();
			DataSet ds = jCon.PreDataSet.CurrentDataSet;
			Assert.Equal(jCon.IniParameter.DATASET_NAME, ds.DataSetName);
			// A new file records LatestFormatVersion and the ini HIDDEN value. Because stored and
			// shown parameters agree, nothing counts as modified.
			Assert.Equal(CreateDataSet.LatestFormatVersion.ToString(), Controller.GetParameter(ds, "parameter", "parameter_format_version"));
			Assert.Equal(jCon.IniParameter.HIDDEN, Controller.GetParameter(ds, "parameter", "parameter_hidden"));
			Assert.Equal(jCon.IniParameter.HIDDEN, jCon.PreDataSet.PresentHidden);
			Assert.False(ErrorCheck.HasParameterModified(jCon));
			Assert.Equal(0, jCon.CurRecord.Id);
			// Id 0 has the key value "0", the marker for the new-question slot, where inserting is
			// allowed.
			Assert.Equal("0", jCon.CurRecord.CurrentRowTable.CurrentkeyColumnValue);
			Assert.True(jCon.CurRecord.CanInsert);
			Assert.False(ErrorCheck.HasModified(jCon));
		}

		[Fact]
		public void Saving_the_new_question_adds_it_at_the_end()
		{
			Container jCon = FileOf("q1", "q2");
			// Keys 1 and 2 are assigned in order in both the data and index tables.
			Assert.Equal(new long[] { 1, 2 }, Ids(Data(jCon)));
			Assert.Equal(new long[] { 1, 2 }, Ids(Index(jCon)));
			Assert.Equal(2, jCon.CurRecord.Id);
			Assert.Equal("q2", jCon.CurRecord.OriginalSubject);
			// From the last saved question, the next key "0" leads to the new-question slot. From
			// that slot, the previous key is 2 and there is no next key.
			Assert.Equal("0", jCon.CurRecord.CurrentRowTable.NextKeyColumnValue);

			MoveTo(jCon, 0);
			Assert.Equal("2", jCon.CurRecord.CurrentRowTable.PreviousKeyColumnValue);
			Assert.Null(jCon.CurRecord.CurrentRowTable.NextKeyColumnValue);
			Assert.False(jCon.CurRecord.CurrentRowTable.IsCurrentColumnBof);

			// Whitespace alone, including a full-width space, does not count as a modification.
			jCon.CurRecord.PresentSubject = " \n\t　";
			Assert.False(ErrorCheck.HasModified(jCon));
			// In random order, Save still returns success but stores nothing, so the table keeps
			// two rows.
			jCon.PreDataSet.IsPresentSequential = false;
			Assert.Equal(string.Empty, Add(jCon, "not stored while random", ""));
			Assert.Equal(2, Data(jCon).Rows.Count);
		}

		[Fact]
		public void Insert_puts_a_hinted_question_before_the_current_one()
		{
			Container jCon = FileOf("q1", "q2", "q3");
			MoveTo(jCon, 2);
			// The inserted question gets id 4, one above the largest key. It sits before the
			// current id 2 in both tables, holds HINT_SUBJECT and has 1 as its previous neighbour.
			Controller.Insert(jCon);
			Assert.Equal(4, jCon.CurRecord.Id);
			Assert.Equal(new long[] { 1, 4, 2, 3 }, Ids(Data(jCon)));
			Assert.Equal(new long[] { 1, 4, 2, 3 }, Ids(Index(jCon)));
			Assert.Equal(CurrentRecord.HINT_SUBJECT, jCon.CurRecord.OriginalSubject);
			Assert.Equal("1", jCon.CurRecord.CurrentRowTable.PreviousKeyColumnValue);
		}

		[Fact]
		public void Update_stores_the_edits_of_the_current_question()
		{
			Container jCon = FileOf("q1", "q2");
			MoveTo(jCon, 1);
			jCon.CurRecord.PresentBody = "new answer";
			jCon.CurRecord.PresentMark = true;
			// Editing the body and the mark counts as a modification until the save.
			Assert.True(ErrorCheck.HasModified(jCon));
			Assert.Equal(string.Empty, Controller.Save(jCon, true, false, false));
			Assert.Equal("new answer", Querry.SelectValue(Data(jCon), "data_body", "data_id=1"));
			// After the save, id 1 is the only marked row, and the view stays on id 1 instead of
			// moving to the new slot.
			Assert.Equal(1, ErrorCheck.MarkedCount(jCon));
			Assert.Equal(1, jCon.CurRecord.Id);
			Assert.False(ErrorCheck.HasModified(jCon));
			Assert.True(ErrorCheck.HasMarked(jCon));
		}

		[Fact]
		public void Delete_shows_the_previous_question_or_else_the_next()
		{
			Container jCon = FileOf("q1", "q2", "q3");
			MoveTo(jCon, 2);
			string path = Path.Combine(folder, "kept.maru");
			// A placeholder file at FilePath shows that Delete(jCon, false) leaves the file on
			// disk untouched.
			File.WriteAllText(path, "saved");
			jCon.PreDataSet.FilePath = path;
			Controller.Delete(jCon, false);
			Assert.Equal("saved", File.ReadAllText(path));
			Assert.Equal(new long[] { 1, 3 }, Ids(Data(jCon)));
			// Deleting id 2 shows the previous question, 1. Deleting 1, which has nothing before
			// it, shows 3. Deleting 3 leaves only slot 0 and an empty index.
			Assert.Equal(1, jCon.CurRecord.Id);
			Controller.Delete(jCon);
			Assert.Equal(3, jCon.CurRecord.Id);
			Controller.Delete(jCon);
			Assert.Equal(0, jCon.CurRecord.Id);
			Assert.Empty(Ids(Index(jCon)));
		}

		[Fact]
		public void A_saved_file_opens_encrypted_or_as_plain_XML()
		{
			// The subject mixes Japanese text and a newline to check both survive the round trip,
			// and "*q2" is saved marked.
			Container jCon = FileOf("問題1\nline2", "*q2");
			jCon.PreDataSet.PresentHidden = "up";
			jCon.PreDataSet.PresentSubjectFontSize = 15;
			string encrypted = SaveAs(jCon, "a.maru", true);
			// The encoded file does not start with '<'. JDataSet.ReadXml refuses plain XML, yet
			// ReLoad opens both files below.
			Assert.NotEqual((byte)'<', File.ReadAllBytes(encrypted)[0]);
			Assert.ThrowsAny<Exception>(() => JDataSet.ReadXml(jCon, SaveAs(jCon, "plain.maru", false), jCon.IniParameter.ENCODE_PASSWORD));

			foreach (string path in new string[] { encrypted, Path.Combine(folder, "plain.maru") })
			{
				string error;
				Container opened = Open(path, out error);
				Assert.Equal(string.Empty, error);
				Assert.Equal("問題1\nline2", Querry.SelectValue(Data(opened), "data_subject", "data_id=1"));
				// data_mark comes back as bool, not as a string.
				Assert.Equal(typeof(bool), Data(opened).Columns["data_mark"].DataType);
				Assert.Equal(new long[] { 1, 2 }, Ids(Index(opened)));
				Assert.Equal("up", opened.PreDataSet.PresentHidden);
				Assert.Equal(15, opened.PreDataSet.PresentSubjectFontSize);
				// FileSize is taken from the file on disk. The loaded parameters match the stored
				// ones, so nothing counts as modified.
				Assert.Equal(new FileInfo(path).Length, opened.PreDataSet.FileSize);
				Assert.False(ErrorCheck.HasParameterModified(opened));
			}

			string wrongExtension = Path.Combine(folder, "a.txt");
			File.Copy(encrypted, wrongExtension);
			string message;
			// The same encoded content under a .txt name is refused because of its extension, by
			// both ReLoad and OpenFileError.
			Open(wrongExtension, out message);
			Assert.Contains("形式以外は開くことができません", message);
			Assert.Contains("形式以外", ErrorCheck.OpenFileError(Open(wrongExtension, out message), false));
			Assert.Equal(string.Empty, ErrorCheck.OpenFileError(Open(encrypted, out message), false));
		}

		[Fact]
		public void Index_follows_marked_random_keyword_and_header_settings()
		{
			// Each subject's first line is a header (A or B), and "*" marks ids 2 and 4.
			Container jCon = FileOf("A\nq1", "*A\nq2", "B\nq3", "*B\nq4 key");
			jCon.PreDataSet.IsPresentMark = true;
			// GetIndexTable rebuilds the index from the PreDataSet flags. With IsPresentMark set,
			// only the marked ids remain.
			Controller.GetIndexTable(jCon, false);
			Assert.Equal(new long[] { 2, 4 }, Ids(Index(jCon)));

			jCon.PreDataSet.IsPresentMark = false;
			jCon.PreDataSet.IsPresentSequential = false;
			Controller.GetIndexTable(jCon, false);
			// Random order keeps every id, so the ids are compared after sorting.
			Assert.Equal(new long[] { 1, 2, 3, 4 }, Ids(Index(jCon)).OrderBy(i => i));
			Assert.NotNull(Querry.Find(Index(jCon), new object[] { "3" }));

			jCon.PreDataSet.IsPresentSequential = true;
			jCon.PreDataSet.IsPresentKeywordSelect = true;
			jCon.PreDataSet.PresentSelectedKeywordString = "key";
			Controller.GetIndexTable(jCon);
			// Keyword selection keeps only id 4, the one whose text contains "key".
			Assert.Equal(new long[] { 4 }, Ids(Index(jCon)));

			jCon.PreDataSet.IsPresentKeywordSelect = false;
			jCon.PreDataSet.IsPresentHeaderIndexSelect = true;
			jCon.PreDataSet.PresentSelectedHeaderString = "A";
			Controller.GetIndexTable(jCon);
			// Header "A" selects ids 1 and 2, whose first lines are "A" and "*A".
			Assert.Equal(new long[] { 1, 2 }, Ids(Index(jCon)));
		}

		[Fact]
		public void Header_index_lists_each_first_line_once_with_its_count()
		{
			Container jCon = FileOf("Chapter 1\nq1", "no header", "Chapter 1\nq2", "Chapter 2\nq3");
			// Gives one row per distinct first line, with the id of its first question (1 and 4)
			// and a count. "no header" has no second line and is left out.
			DataTable header = Controller.GetHeaderIndexTable(jCon);
			Assert.Equal(jCon.IniParameter.HEADER_INDEX_DATATABLE_NAME, header.TableName);
			Assert.Equal(new[] { "Chapter 1", "Chapter 2" }, header.Rows.Cast<DataRow>().Select(r => (string)r["data_header"]));
			Assert.Equal(new long[] { 1, 4 }, Ids(header));
			Assert.Equal(new[] { 2, 1 }, header.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["data_count"])));
		}

		[Fact]
		public void Search_finds_the_keyword_in_questions_and_answers()
		{
			// Subjects pair wildcard characters with near misses ("a*b" with "a-b", "100%" with
			// "100"), so a wildcard match would return two ids.
			Container jCon = FileOf("apple", "it's", "cherry", "[1]", "a*b", "a-b", "100%", "100");
			// Matches substrings of subject or body, so "of cherry" hits the body "answer of
			// cherry".
			Assert.Equal(new long[] { 1 }, Ids(Controller.SearchTable(Data(jCon), "pp")));
			Assert.Equal(new long[] { 3 }, Ids(Controller.SearchTable(Data(jCon), "of cherry")));
			// A single quote, which ends a string in filter syntax, still finds "it's". An empty
			// keyword returns all eight rows.
			Assert.Equal(new long[] { 2 }, Ids(Controller.SearchTable(Data(jCon), "'")));
			Assert.Equal(8, Controller.SearchTable(Data(jCon), string.Empty).Rows.Count);
			// LIKE の [ ] * % はキーワードの文字そのものとして探す
			Assert.Equal(new long[] { 4 }, Ids(Controller.SearchTable(Data(jCon), "[1]")));
			Assert.Equal(new long[] { 5 }, Ids(Controller.SearchTable(Data(jCon), "a*b")));
			Assert.Equal(new long[] { 7 }, Ids(Controller.SearchTable(Data(jCon), "100%")));
		}

		[Fact]
		public void Older_files_are_upgraded_and_newer_ones_refused()
		{
			Container jCon = FileOf("q1");
			DataTable parameter = jCon.PreDataSet.CurrentDataSet.Tables["parameter"];
			string path = Path.Combine(folder, "version.maru");
			// A file that claims a format newer than LatestFormatVersion is refused.
			parameter.Rows[0]["parameter_format_version"] = CreateDataSet.LatestFormatVersion + 1;
			jCon.PreDataSet.CurrentDataSet.WriteXml(path);
			string error;
			Open(path, out error);
			Assert.Contains("形式のファイルに対応していません", error);

			// A format 2.00 file with a null body opens. The body reads empty,
			// OriginalFormatVersion stays 2.00 while the present version is the latest, and the
			// parameters count as modified.
			parameter.Rows[0]["parameter_format_version"] = 2.00;
			Data(jCon).Rows[0]["data_body"] = DBNull.Value;
			jCon.PreDataSet.CurrentDataSet.WriteXml(path);
			Container opened = Open(path, out error);
			Assert.Equal(string.Empty, error);
			Assert.Equal(2.00, opened.PreDataSet.OriginalFormatVersion);
			Assert.Equal(CreateDataSet.LatestFormatVersion, opened.PreDataSet.PresentFormatVersion);
			Assert.Equal(string.Empty, Querry.SelectValue(Data(opened), "data_body", "data_id=1"));
			Assert.True(ErrorCheck.HasParameterModified(opened));

			parameter.Rows[0]["parameter_format_version"] = CreateDataSet.LatestFormatVersion;
			// At the latest version, a missing parameter_is_orikaesi falls back to
			// DEF_IS_ORIKAESI.
			parameter.Rows[0]["parameter_is_orikaesi"] = DBNull.Value;
			jCon.PreDataSet.CurrentDataSet.WriteXml(path);
			opened = Open(path, out error);
			Assert.Equal(string.Empty, error);
			Assert.Equal(opened.IniParameter.DEF_IS_ORIKAESI, opened.PreDataSet.IsPresentOrikaesi);
		}

		[Fact]
		public void Record_limit_stops_adding_and_opening()
		{
			Container jCon = NewFile();
			// Max_Records is 20 here, and the loop stores 19 questions, leaving room for exactly
			// one more.
			Assert.Equal(20, jCon.IniParameter.Max_Records);
			for (int i = 1; i < jCon.IniParameter.Max_Records; i++)
			{
				Assert.Equal(string.Empty, Add(jCon, "q" + i, ""));
			}
			Assert.True(jCon.CurRecord.CanInsert);
			Assert.Equal(string.Empty, Add(jCon, "q20", ""));
			// After the 20th question CanInsert turns false, and a 21st Save returns the limit
			// message without adding a row.
			Assert.False(jCon.CurRecord.CanInsert);
			Assert.Contains("制限 (20 件) に達しました", Add(jCon, "q21", ""));
			Assert.Equal(20, Data(jCon).Rows.Count);

			string message;
			// Opening a file that already holds the limit reports the same message, from both
			// ReLoad and OpenFileError.
			Open(SaveAs(jCon, "full.maru", true), out message);
			Assert.Contains("制限 (20 件) に達しました", message);
			Assert.Contains("制限 (20 件)", ErrorCheck.OpenFileError(Open(Path.Combine(folder, "full.maru"), out message), false));
		}

		[Fact]
		public void Forbidden_characters_and_the_file_size_limit_refuse_the_edit()
		{
			Container jCon = FileOf("q1");
			// A BEL in the subject and a form feed in the body are both refused, and the table
			// keeps one row.
			Assert.Contains("は使用できません", Add(jCon, "bell\u0007", ""));
			MoveTo(jCon, 1);
			jCon.CurRecord.PresentBody = "form\u000Cfeed";
			Assert.Contains("は使用できません", Controller.Save(jCon, true, false, false));
			Assert.Equal(1, Data(jCon).Rows.Count);

			string path = Path.Combine(folder, "big.maru");
			using (FileStream fs = new FileStream(path, FileMode.Create))
			{
				// An empty file stretched to exactly MAX_FILESIZE makes the next Save fail on
				// size.
				fs.SetLength(jCon.IniParameter.MAX_FILESIZE);
			}
			jCon.PreDataSet.FilePath = path;
			MoveTo(jCon, 1);
			jCon.CurRecord.PresentBody = "changed";
			Assert.Contains("ファイルサイズが制限", Controller.Save(jCon, true, false, false));
			// A size equal to MAX_FILESIZE already blocks CanUpdate. With the read-only argument
			// true, CanInsert is false even at size 0.
			Assert.False(new CurrentRecord(Data(jCon), Index(jCon), 1, jCon.IniParameter.MAX_FILESIZE, jCon, true, false, false).CanUpdate);
			Assert.False(new CurrentRecord(Data(jCon), Index(jCon), 1, 0, jCon, true, false, true).CanInsert);
		}

		[Fact]
		public void CSV_is_written_and_read_back_in_both_encodings()
		{
			Container jCon = FileOf("日本語の問題\n\"引用\", カンマ", "*second");
			FormatExchange fe = new FormatExchange();
			// Valid column names give an empty result. A name starting with a digit, checked at
			// the end, gives a message.
			Assert.Equal(string.Empty, fe.HasXmlFieldError(Data(jCon)));
			// 932 and 65001 are Shift_JIS and UTF-8. Only the UTF-8 file starts with 0xEF, the
			// first byte of its byte-order mark.
			foreach (int codePage in new int[] { 932, 65001 })
			{
				string path = Path.Combine(folder, codePage + ".csv");
				fe.WriteCSV(Data(jCon), path, codePage);
				byte[] bytes = File.ReadAllBytes(path);
				Assert.Equal(codePage == 65001, bytes[0] == 0xEF);
				Assert.Contains("日本語の問題", Encoding.GetEncoding(codePage).GetString(bytes));

				DataTable csv = fe.ReadCSV(path);
				// ReadCSV restores column names in order and keeps quotes, commas and newlines
				// inside a field. Values come back as strings, so the mark reads "True".
				Assert.Equal(Data(jCon).Columns.Cast<DataColumn>().Select(c => c.ColumnName), csv.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
				Assert.Equal(2, csv.Rows.Count);
				Assert.Equal("日本語の問題\n\"引用\", カンマ", csv.Rows[0]["data_subject"]);
				Assert.Equal("True", csv.Rows[1]["data_mark"]);
			}

			DataTable bad = new DataTable("bad");
			bad.Columns.Add("1st");
			Assert.NotEqual(string.Empty, fe.HasXmlFieldError(bad));
		}
	}
}
