/*
 * Converts between DataTables and files. It checks that column names can serve as XML element
 * names, and it writes and reads quoted CSV. Writing emits a header row of column names and then
 * one line for each row that is not deleted. Reading parses the whole text one character at a time
 * and hands each finished record to a helper, which turns the first record into columns and each
 * later one into a row.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace Jupiter
{
	// ********************************************************************** //
	// * ファイル形式変換クラス(正規表現、XML要素名、CSV)
	// ********************************************************************** //
	public class FormatExchange
	{
		#region 正規表現
		/// <summary>
		/// 文字列から正規表現に一致する部分を返す。
		/// </summary>
		/// <param name="target">対象文字列</param>
		/// <param name="pattern">正規表現</param>
		/// <returns>一致した部分の集まり</returns>
		public MatchCollection GetMatchCollection(string target, string pattern)
		{
			return Regex.Matches(target, pattern);
		}
		#endregion

		#region XML要素名
		/// <summary>
		/// テーブルの列名がXMLの要素名になれるかを調べる。
		/// </summary>
		/// <param name="dt">対象テーブル</param>
		/// <returns>なれる場合は空文字、なれない場合はエラーメッセージ</returns>
		public string HasXmlFieldError(DataTable dt)
		{
			foreach (DataColumn dc in dt.Columns)
			{
				try
				{
					// VerifyNCName throws when the name is not a valid non-colonised XML name, for
					// example one that starts with a digit or contains a colon or a space. The
					// first failing column ends the check.
					XmlConvert.VerifyNCName(dc.ColumnName);
				}
				catch (XmlException)
				{
					return "列名[ " + dc.ColumnName + " ]はXMLの要素名に使用できません。" + "\r\n" + "数字や記号で始まらない名前にしてください。";
				}
			}
			return string.Empty;
		}
		#endregion

		#region CSV
		/// <summary>
		/// テーブルを1行目に列名を持つCSVファイルへ書き出す。
		/// すべての値を「"」で囲み、値の中の「"」は「""」にする。
		/// </summary>
		/// <param name="dt">書き出すテーブル</param>
		/// <param name="path">CSVファイルパス</param>
		/// <param name="codePage">コードページ(932=SHIFT_JIS、65001=UTF-8)</param>
		public void WriteCSV(DataTable dt, string path, int codePage)
		{
			using (StreamWriter sw = new StreamWriter(path, false, Encoding.GetEncoding(codePage)))
			{
				string[] fields = new string[dt.Columns.Count];
				for (int i = 0; i < dt.Columns.Count; i++)
				{
					fields[i] = dt.Columns[i].ColumnName;
				}
				sw.Write(JoinCSV(fields) + "\r\n");
				foreach (DataRow dr in dt.Rows)
				{
					// Reading a deleted row's values throws, so deleted rows are skipped.
					if (dr.RowState == DataRowState.Deleted)
					{
						continue;
					}
					for (int i = 0; i < dt.Columns.Count; i++)
					{
						// Convert.ToString turns DBNull into an empty string, so null cells are
						// written as a pair of empty quotes.
						fields[i] = Convert.ToString(dr[i]);
					}
					sw.Write(JoinCSV(fields) + "\r\n");
				}
			}
		}

		/// <summary>
		/// WriteCSVで書き出したCSVファイルを読み込み、
		/// 1行目の列名を列に、2行目以降を行に持つ文字列のテーブルを返す。
		/// UTF-8はBOMで判別し、BOMがなければSHIFT_JISとして読む。改行は「\n」にする。
		/// </summary>
		/// <param name="path">CSVファイルパス</param>
		/// <returns>読み込んだテーブル</returns>
		public DataTable ReadCSV(string path)
		{
			string text;
			using (StreamReader sr = new StreamReader(path, Encoding.GetEncoding(932), true))
			{
				text = sr.ReadToEnd();
			}
			DataTable dt = new DataTable(Path.GetFileNameWithoutExtension(path));
			ArrayList fields = new ArrayList();
			StringBuilder field = new StringBuilder();
			bool isQuoted = false;
			// The loop runs one step past the end and feeds a synthetic newline there, so a last
			// record without a trailing newline is still flushed. A file that does end in a
			// newline yields one extra empty record, which the helper drops.
			for (int i = 0; i <= text.Length; i++)
			{
				char c = i < text.Length ? text[i] : '\n';
				if (isQuoted)
				{
					// Inside a quoted field, a doubled quote yields one literal quote and skips
					// the second one. For example, the text "a""b" becomes the field a"b.
					if (c == '"' && i + 1 < text.Length && text[i + 1] == '"')
					{
						field.Append(c);
						i++;
					}
					else if (c == '"')
					{
						isQuoted = false;
					}
					else if (c != '\r')
					{
						field.Append(c);
					}
				}
				else if (c == '"')
				{
					isQuoted = true;
				}
				else if (c == ',')
				{
					fields.Add(field.ToString());
					field.Length = 0;
				}
				else if (c == '\n')
				{
					fields.Add(field.ToString());
					field.Length = 0;
					AddCSVRecord(dt, fields);
					fields.Clear();
				}
				else if (c != '\r')
				{
					field.Append(c);
				}
			}
			return dt;
		}

		/// <summary>
		/// CSVの1レコードを、最初のレコードなら列として、以降は行としてテーブルへ追加する。
		/// 空行は読み飛ばす。
		/// </summary>
		/// <param name="dt">対象テーブル</param>
		/// <param name="fields">レコードの値</param>
		protected void AddCSVRecord(DataTable dt, ArrayList fields)
		{
			if (fields.Count == 1 && fields[0].Equals(string.Empty))
			{
				return;
			}
			if (dt.Columns.Count == 0)
			{
				foreach (string name in fields)
				{
					dt.Columns.Add(name, typeof(string));
				}
				return;
			}
			DataRow dr = dt.NewRow();
			// Fields beyond the header's width are ignored, and missing trailing fields leave
			// DBNull in the row.
			for (int i = 0; i < fields.Count && i < dt.Columns.Count; i++)
			{
				dr[i] = fields[i];
			}
			dt.Rows.Add(dr);
		}

		/// <summary>
		/// 値を「"」で囲み、カンマでつなぐ。
		/// </summary>
		/// <param name="fields">値</param>
		/// <returns>CSVの1行</returns>
		protected string JoinCSV(string[] fields)
		{
			string[] quoted = new string[fields.Length];
			for (int i = 0; i < fields.Length; i++)
			{
				quoted[i] = "\"" + fields[i].Replace("\"", "\"\"") + "\"";
			}
			return string.Join(",", quoted);
		}
		#endregion
	}
}
