/*
 * Records the key values of a DataTable with a single primary key column, as strings in row order,
 * together with the first and last key and the row count. When a current key is given, it also
 * records that key's neighbouring keys and whether it is first or last. The constructors that take
 * a key value first run the matching table-only constructor, then locate the key in the array with
 * linear searches. Work is done on a table committed with AcceptChanges, so rows marked Deleted
 * take no part, and a missing neighbour at either end is reported as the string "0".
 */
using System;
using System.Data;

namespace Aswan
{
	public class CurrentRow
	{

#region インスタンス変数
		private string keyColumnName;
		/// <summary>キー列名前プロパティ</summary>		
		public string KeyColumnName
		{
			get { return this.keyColumnName; }
		}

		private string currentkeyColumnValue;
		/// <summary>現在選択されているキー列値プロパティ</summary>		
		public string CurrentkeyColumnValue
		{
			get { return this.currentkeyColumnValue; }
		}

		private string bofKeyColumnValue;
		/// <summary>最初キー列値プロパティ</summary>		
		public string BofKeyColumnValue
		{
			get { return this.bofKeyColumnValue; }
		}
		
		private string previousKeyColumnValue;
		/// <summary>現在選択されているキー列値の前プロパティ</summary>		
		public string PreviousKeyColumnValue
		{
			get { return this.previousKeyColumnValue; }
			set { this.previousKeyColumnValue = value; }
		}

		private string nextKeyColumnValue;
		/// <summary>現在選択されているキー列値の次プロパティ</summary>		
		public string NextKeyColumnValue
		{
			get { return this.nextKeyColumnValue; }
			set { this.nextKeyColumnValue = value; }
		}

		private string eofKeyColumnValue;
		/// <summary>最終キー列値プロパティ</summary>		
		public string EofKeyColumnValue
		{
			get { return this.eofKeyColumnValue; }
		}

		/// <summary>
		/// Both end flags start true and stay true when the table is empty or no current key is
		/// given, since only the key constructors clear them.
		/// </summary>
		private bool isCurrentColumnBof = true;
		/// <summary>現在選択されているキー列が最初か否かプロパティ</summary>		
		public bool IsCurrentColumnBof
		{
			get { return this.isCurrentColumnBof; }
		}

		private bool isCurrentColumnEof = true;
		/// <summary>現在選択されているキー列が最終か否かプロパティ</summary>		
		public bool IsCurrentColumnEof
		{
			get { return this.isCurrentColumnEof; }
		}

		private int rowCount;
		/// <summary>行数プロパティ</summary>		
		public int RowCount
		{
			get { return this.rowCount; }
		}

		/// <summary>
		/// Starts as a zero-length array, so an empty table leaves an empty array rather than null.
		/// </summary>
		private string[] resultArrey = new string[0];
		/// <summary>結果配列プロパティ</summary>		
		public string[] ResultArrey
		{
			get { return this.resultArrey; }
		}
#endregion

		/// <summary>一つのデータテーブルの関連する要素を含んだ格納庫を生成する</summary>
		/// <param name="targetTable">対象テーブル</param>
		/// <param name="isTableCopy">データテーブルをコピーするか否か</param>
		public CurrentRow(DataTable targetTable,bool isTableCopy)
		{
			DataTable SourceTable;
			// With isTableCopy false the table itself is used, so the AcceptChanges below commits
			// the caller's pending edits and removes its deleted rows.
			if (!isTableCopy)
			{
				SourceTable = targetTable;
			}
			else
			{
				SourceTable = targetTable.Copy();
			}

			SourceTable.AcceptChanges();
			// Null when the table has no primary key or a composite one.
			keyColumnName = Querry.GetPrimaryKeyName(SourceTable);
			if (SourceTable.Rows.Count == 0)
			{
				return;
			}		
			resultArrey = GetArrey(SourceTable, keyColumnName, isTableCopy);
			rowCount = SourceTable.Rows.Count;
			// The first and last entries of the array are the first and last rows in table order,
			// not the smallest and largest keys.
			bofKeyColumnValue = resultArrey[resultArrey.GetLowerBound(0)].ToString();
			eofKeyColumnValue = resultArrey[resultArrey.GetUpperBound(0)].ToString();
		}
		
		/// <summary>一つのデータテーブルと列の組み合わせ、その列の値に関連する要素を含んだ格納庫を生成する</summary>
		/// <param name="targetTable">対象テーブル</param>
		/// <param name="targetKeyColumnValue">対象キー列値</param>
		/// <param name="isTableCopy">データテーブルをコピーするか否か</param>
		public CurrentRow(DataTable targetTable, string targetKeyColumnValue, bool isTableCopy) : this( targetTable, isTableCopy )
		{
			// The chained constructor has already filled the array and the end values; this part
			// only places the given key among them.
			DataTable SourceTable;
			if (!isTableCopy)
			{
				SourceTable = targetTable;
			}
			else
			{
				SourceTable = targetTable.Copy();
			}
			SourceTable.AcceptChanges();
			
			currentkeyColumnValue = targetKeyColumnValue;
			if (SourceTable.Rows.Count == 0)
			{
				return;
			}		

			// Example: array {"3","7","9"} and key "7" give previous "3", next "9" and both flags
			// false. Key "3" sets previous to "0" and sets the first flag. A key not in the array
			// gets null neighbours and both flags false.
			if (bofKeyColumnValue.Equals(currentkeyColumnValue))
			{
				previousKeyColumnValue = "0";
				isCurrentColumnBof = true;
			}
			else
			{
				previousKeyColumnValue = GetpreviousKeyColumnValue(resultArrey, targetKeyColumnValue);
				isCurrentColumnBof = false;
			}
			if (eofKeyColumnValue.Equals(currentkeyColumnValue))
			{
				nextKeyColumnValue = "0";
				isCurrentColumnEof = true;
			}
			else
			{
				nextKeyColumnValue = GetNextColumnValue(resultArrey, targetKeyColumnValue);
				isCurrentColumnEof = false;
			}
		}

		/// <summary>一つのデータテーブルの関連する要素を含んだ格納庫を生成する</summary>
		/// <param name="targetTable">対象テーブル</param>
		public CurrentRow(DataTable targetTable)
		{
			// Here a copy is always made, and GetArrey copies the table again, so the caller's
			// table keeps its row states.
			DataTable SourceTable = targetTable.Copy();
			SourceTable.AcceptChanges();

			keyColumnName = Querry.GetPrimaryKeyName(SourceTable);
			if (SourceTable.Rows.Count == 0)
			{
				return;
			}		
			resultArrey = GetArrey(targetTable, keyColumnName);
			rowCount = SourceTable.Rows.Count;
			bofKeyColumnValue = resultArrey[resultArrey.GetLowerBound(0)].ToString();
			eofKeyColumnValue = resultArrey[resultArrey.GetUpperBound(0)].ToString();
		}
		
		/// <summary>一つのデータテーブルと列の組み合わせ、その列の値に関連する要素を含んだ格納庫を生成する</summary>
		/// <param name="targetTable">対象テーブル</param>
		/// <param name="targetKeyColumnValue">対象キー列値</param>
		public CurrentRow(DataTable targetTable, string targetKeyColumnValue) : this( targetTable )
		{	
			//処理中列が指定されたとき
			DataTable SourceTable = targetTable.Copy();
			SourceTable.AcceptChanges();
			
			currentkeyColumnValue = targetKeyColumnValue;
			if (SourceTable.Rows.Count == 0)
			{
				return;
			}		

			// The key is placed the same way as in the isTableCopy constructor.
			if (bofKeyColumnValue.Equals(currentkeyColumnValue))
			{
				previousKeyColumnValue = "0";
				isCurrentColumnBof = true;
			}
			else
			{
				previousKeyColumnValue = GetpreviousKeyColumnValue(resultArrey, targetKeyColumnValue);
				isCurrentColumnBof = false;
			}
			if (eofKeyColumnValue.Equals(currentkeyColumnValue))
			{
				nextKeyColumnValue = "0";
				isCurrentColumnEof = true;
			}
			else
			{
				nextKeyColumnValue = GetNextColumnValue(resultArrey, targetKeyColumnValue);
				isCurrentColumnEof = false;
			}
			
		}
		
		/// <summary>指定した配列の指定値と一致する値の次の値を返す</summary>
		/// <param name="targetArrey">対象行配列</param>
		/// <param name="targetColumnValue">対象配列の値</param>
		/// <returns>処理結果=次の配列値</returns>
		protected static string GetNextColumnValue(string[] targetArrey, string targetColumnValue)
		{
			string returnValue = null;
			// A linear scan that stops at the first equal entry; with no match the result stays
			// null. A match in the last slot returns "0", the same marker used when there is no
			// next row.
			for (long i = 0; i <= targetArrey.GetUpperBound(0); i++)
			{
				if (targetArrey[i].Equals(targetColumnValue))
				{
					//末尾でないとき
					if (i < targetArrey.GetUpperBound(0))
					{
						returnValue = targetArrey[i + 1].ToString();
						break;
					}
					else
					{
						returnValue = "0";
						break;
					}
				}
			}
			return returnValue;
		}
		
		/// <summary>指定した配列の指定値と一致する値の前の値を返す</summary>
		/// <param name="targetArrey">対象行配列</param>
		/// <param name="targetColumnValue">対象列の値</param>
		/// <returns>処理結果=前の配列値</returns>
		protected static string GetpreviousKeyColumnValue(string[] targetArrey, string targetColumnValue)
		{
			string returnValue = null;
			// Mirror of GetNextColumnValue: a match at index 0 gives "0", otherwise the entry just
			// before it; no match gives null.
			for (long i = 0; i <= targetArrey.GetUpperBound(0); i++)
			{
				if (targetArrey[i].Equals(targetColumnValue))
				{
					//先頭のとき
					if (i.Equals(0L))
					{
						returnValue = "0";
						break;
					}
					else
					{
						returnValue = targetArrey[i - 1].ToString();
						break;
					}
				}
			}
			return returnValue;
		}

		/// <summary>指定した列の値を順にして配列で返す</summary>
		/// <param name="targetTable">対象データテーブル</param>
		/// <param name="targetColumnName">対象データテーブルの列名</param>
		/// <returns>処理結果=配列</returns>
		protected static string[] GetArrey(DataTable targetTable, string targetColumnName)
		{
			long lngCounter = 0;
			//変更されているデータを取り込まないように強制変更確定
			DataTable tmpTable = targetTable.Copy();
			tmpTable.AcceptChanges();
			// Values are read in the committed copy's row order, with no sorting, and each is
			// stored as its ToString form.
			string[] returnArray = new string[tmpTable.Rows.Count];

			foreach (DataRow myRow in tmpTable.Rows)
			{
				returnArray[lngCounter] = myRow[targetColumnName].ToString();
				lngCounter++;
			}
			return returnArray;
		}

		/// <summary>指定した列の値を順にして配列で返す</summary>
		/// <param name="targetTable">対象データテーブル</param>
		/// <param name="targetColumnName">対象データテーブルの列名</param>
		/// <param name="isTableCopy">データテーブルをコピーするか否か</param>
		/// <returns>処理結果=配列</returns>
		protected static string[] GetArrey(DataTable targetTable, string targetColumnName, bool isTableCopy)
		{
			long lngCounter = 0;
			//変更されているデータを取り込まないように強制変更確定

			DataTable SourceTable;
			if (!isTableCopy)
			{
				SourceTable = targetTable;
			}
			else
			{
				SourceTable = targetTable.Copy();
			}
			// When isTableCopy is false, this commits the caller's own table.
			SourceTable.AcceptChanges();
			string[] returnArray = new string[SourceTable.Rows.Count];

			foreach (DataRow myRow in SourceTable.Rows)
			{
				returnArray[lngCounter] = myRow[targetColumnName].ToString();
				lngCounter++;
			}
			return returnArray;
		}
		
	}
}
