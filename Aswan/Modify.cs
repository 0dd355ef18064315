/*
 * Builds edited versions of DataTables: appending a row after the last row, inserting one row
 * before or after the row holding a given key, overwriting matching rows from a one-row source,
 * moving a row one place, deleting rows by filter and rebuilding a table's schema and rows.
 * Positions come from CurrentRow, which supplies the single primary key column and the neighbours
 * of a key in row order. Insert does the placement, and the append and move methods call it.
 * Insert and Move return new tables, while Update and Delete work on a copy or, when asked, on the
 * given table.
 */
using System;
using System.Data;

namespace Aswan
{
	public class Modify
	{
#region ResultTable最終行レコード更新系
		/// <summary>指定した更新先の一時保管格納庫と更新元データテーブルから末尾に追加したResultTalbeを返す</summary>
		/// <param name="destination">更新先一時保管格納庫</param>
		/// <param name="sourceTable">更新元データテーブル</param>
		/// <param name="KeyColumnName">キー列名称</param>
		/// <returns>処理結果=DataTable 例外=null</returns>
		public static ResultTable InsertEof3(ResultTable destination, DataTable sourceTable, string KeyColumnName)
		{
			DataTable destinationTable=destination.Table;

			// MaxId carries the last key handed out, so later calls skip recomputing the maximum;
			// when it is 0, the maximum is read from the table. A ResultTable built by its
			// constructor holds an empty table, for which GetMaxValue returns null and
			// Convert.ToInt64 gives 0, so the first row gets key 1, the next 2, and so on.
			long maxid=destination.MaxId;
				if(maxid == 0)
				{
				maxid=Convert.ToInt64(Calculation.GetMaxValue(destinationTable,KeyColumnName,""));
				}
				maxid++;
			// The new key is written into the caller's source row before ImportRow copies that row
			// into the destination.
			sourceTable.Rows[0][KeyColumnName] = maxid;
			destinationTable.ImportRow(sourceTable.Rows[0]);

			destination.Table = destinationTable;
			destination.MaxId = maxid;			
			return destination;
		}
#endregion

#region データテーブル最終行レコード更新系
		/// <summary>指定した列の最終行の後に挿入したデータテーブルを返す</summary>
		/// <param name="destinationTable">挿入先データテーブル</param>
		/// <param name="sourceTable">挿入元データテーブル</param>
		/// <returns>処理結果=DataTable 例外=例外</returns>
		public static DataTable InsertEof2(DataTable destinationTable, DataTable sourceTable)
		{
			//主キー値
			CurrentRow currentRow = new CurrentRow(destinationTable);
			// The first CurrentRow finds the last row's key and the second is built at that key;
			// the overload below reads only its EofKeyColumnValue.
			currentRow = new CurrentRow(destinationTable,currentRow.EofKeyColumnValue);
			return InsertEof2(destinationTable,sourceTable,currentRow);
		}
		/// <summary>指定した列の最終行の後に挿入したデータテーブルを返す</summary>
		/// <param name="destinationTable">挿入先データテーブル</param>
		/// <param name="sourceTable">挿入元データテーブル</param>
		/// <param name="curentRow">挿入先データテーブル最終行</param>
		/// <returns>処理結果=DataTable 例外=例外</returns>
		public static DataTable InsertEof2(DataTable destinationTable, DataTable sourceTable, CurrentRow curentRow)
		{			
			DataTable insertTable = destinationTable.Clone();
			if (sourceTable.Rows.Count != 1)
			{
				throw new System.Exception("[" + sourceTable.TableName + "]は" + Convert.ToString(sourceTable.Rows.Count) + "件でした。追加元は1件でないと最終行追加できません。");
			}
			// The source row keeps its own key value and lands after the last row through Insert's
			// after-last branch.
			insertTable = Insert(destinationTable,sourceTable,curentRow.EofKeyColumnValue,false);
			return insertTable;
		}

		/// <summary>指定した列の最終行の後に挿入したデータテーブルを返す</summary>
		/// <param name="destinationTable">挿入先データテーブル</param>
		/// <param name="sourceTable">挿入元データテーブル</param>
		/// <returns>処理結果=DataTable 例外=例外</returns>
		public static DataTable InsertEof(DataTable destinationTable, DataTable sourceTable)
		{
			//主キー値
			CurrentRow currentRow = new CurrentRow(destinationTable);
			currentRow = new CurrentRow(destinationTable,currentRow.EofKeyColumnValue);
			return InsertEof(destinationTable,sourceTable,currentRow);
		}
		/// <summary>指定した列の最終行の後に挿入したデータテーブルを返す</summary>
		/// <param name="destinationTable">挿入先データテーブル</param>
		/// <param name="sourceTable">挿入元データテーブル</param>
		/// <param name="curentRow">挿入先データテーブル最終行</param>
		/// <returns>処理結果=DataTable 例外=例外</returns>
		public static DataTable InsertEof(DataTable destinationTable, DataTable sourceTable, CurrentRow curentRow)
		{			
			DataTable insertTable = destinationTable.Clone();
			if (sourceTable.Rows.Count != 1)
			{
				throw new System.Exception("[" + sourceTable.TableName + "]は" + Convert.ToInt32(sourceTable.Rows.Count) + "件でした。追加元は1件でないと最終行追加できません。");
			}
			long myCounter = 0;
			// The new key is the maximum of the destination's key column plus 1, or 1 when
			// CurrentRow saw no rows. For example, keys 1, 4 and 2 give 5, and the row goes after
			// the row with key 2, the last in table order; the caller's source row receives the
			// key.
			if(curentRow.RowCount>0)
			{
				myCounter = Convert.ToInt64(Calculation.GetMaxValue(destinationTable,curentRow.KeyColumnName,""));
			}
			
			sourceTable.Rows[0][curentRow.KeyColumnName] = myCounter+1;
			insertTable = Insert(destinationTable,sourceTable,curentRow.EofKeyColumnValue,false);
			return insertTable;
		}
#endregion

#region データテーブル挿入系
		/// <summary>指定した列の挿入元(1行指定)の指定の列の前または後に挿入したデータテーブルを返す</summary>
		/// <param name="destinationTable">挿入先データテーブル</param>
		/// <param name="sourceTable">列挿入元行数1行の挿入元データテーブル</param>
		/// <param name="targetColumnValue">挿入位置列の値</param>
		/// <param name="isBefore">trueの場合挿入位置の前に挿入 falseの場合挿入位置の後に挿入</param>
		/// <returns>処理結果=DataTable、追加先が0件のとき=追加行、追加位置が見つからない時=例外</returns>
		public static DataTable Insert(DataTable destinationTable, DataTable sourceTable, string targetColumnValue, bool isBefore)
		{			
			DataTable insertTable = destinationTable.Clone();
			if (sourceTable.Rows.Count != 1)
			{
				throw new System.Exception("[" + sourceTable.TableName + "]は" + Convert.ToInt32(sourceTable.Rows.Count) + "件でした。更新元は1件でないと更新できません。");
			}
			// An empty destination returns just the source row, whatever position was requested.
			if(destinationTable.Rows.Count == 0)
			{
				insertTable.ImportRow(sourceTable.Rows[0]);
				return insertTable;
			}

			CurrentRow currentRow = new CurrentRow(destinationTable,targetColumnValue);
			// The key value goes unquoted into the filter, for example "ID=20", so it must read as
			// a literal the key column accepts. A position with no matching row throws.
			string targetQuerry = currentRow.KeyColumnName + "=" + currentRow.CurrentkeyColumnValue;
			DataTable targetTable = Querry.Select(destinationTable,targetQuerry);
			if(targetTable.Rows.Count==0)
			{
				throw new System.Exception("[" + targetQuerry + "]追加位置が見つからないので追加できません。");
			}
			// Inserting before the first row or after the last row needs no anchor row, so the
			// source row is placed at the start or the end.
			if(isBefore&&currentRow.IsCurrentColumnBof)
			{
				insertTable.ImportRow(sourceTable.Rows[0]);
				foreach (DataRow row in destinationTable.Rows)
				{
					insertTable.ImportRow(row);
				}
				return insertTable;
			}
			if(!isBefore&&currentRow.IsCurrentColumnEof)
			{
				foreach (DataRow row in destinationTable.Rows)
				{
					insertTable.ImportRow(row);
				}
				insertTable.ImportRow(sourceTable.Rows[0]);
				return insertTable;
			}
			
			// Otherwise the new row is imported right after an anchor row: the target itself when
			// inserting after it, or the row before the target when inserting before. For example,
			// keys 10, 20 and 30 with target 20 and isBefore true anchor on 10, which puts the new
			// row between 10 and 20.
			string insertString = currentRow.CurrentkeyColumnValue;
			if(isBefore)
			{
				insertString = currentRow.PreviousKeyColumnValue;
			}
			foreach (DataRow row in destinationTable.Rows)
			{
				insertTable.ImportRow(row);
				// Deleted rows are still imported so they keep their state, but their current
				// values cannot be read, so their state is tested before the key is compared.
				if(row.RowState != DataRowState.Deleted && insertString.Equals(row[currentRow.KeyColumnName].ToString()))
				{
					insertTable.ImportRow(sourceTable.Rows[0]);
				}
			}
			return insertTable;
		}
#endregion

#region データテーブル行更新系
		/// <summary>指定した条件に一致する行を更新元(1行指定)の値で更新したデータテーブルを返す</summary>
		/// <param name="targetTable">更新先データテーブル</param>
		/// <param name="querryString">更新先キー抽出条件</param>
		/// <param name="sourceTable">更新元行数1行の更新元データテーブル</param>
		/// <returns>処理結果=更新されたデータテーブル 例外=例外</returns>
		public static DataTable Update(DataTable targetTable, string querryString, DataTable sourceTable)
		{
			return Update(targetTable, querryString, sourceTable, true);
		}
		/// <summary>指定した条件に一致する行を更新元(1行指定)の値で更新したデータテーブルを返す</summary>
		/// <param name="targetTable">更新先データテーブル</param>
		/// <param name="querryString">更新先キー抽出条件</param>
		/// <param name="sourceTable">更新元行数1行の更新元データテーブル</param>
		/// <param name="isTableCopy">データテーブルをコピーするか</param>
		/// <returns>処理結果=更新されたデータテーブル 例外=例外</returns>
		public static DataTable Update(DataTable targetTable, string querryString, DataTable sourceTable, bool isTableCopy)
		{
			DataTable Table;
			if (!isTableCopy)
			{
				Table = targetTable;
			}
			else
			{
				Table = targetTable.Copy();
			}

			// Every row matching the filter is changed. If none is found, this throws before the
			// source row count is checked.
			DataRow[] selectRows = Table.Select(querryString);
			if (selectRows.Length < 1)
			{
				throw new System.Exception("[" + querryString + "]更新先が見つからないので更新できません。");
			}
			if (sourceTable.Rows.Count != 1)
			{
				throw new System.Exception("[" + sourceTable.TableName + "]は" + Convert.ToString(sourceTable.Rows.Count) + "件でした。更新元は1件でないと更新できません。");
			}

			foreach(DataRow selectRow in selectRows)
			{
				foreach(DataRow sourceRow in sourceTable.Rows)
				{
					foreach(DataColumn dataColumn in sourceTable.Columns)
					{
						//一意列と主キー列は更新しない
						if (!dataColumn.Unique && !Querry.IsPrimaryKey(dataColumn.Table, dataColumn.ColumnName))
						{
							// Unique and key status are taken from the source table's columns, and
							// every other source column must also exist by name in the target.
							selectRow[dataColumn.ColumnName] = sourceRow[dataColumn.ColumnName];
						}
					}
				}
			}
			return Table;
		}
#endregion

#region データテーブル行移動系
		/// <summary>指定したデータテーブルと指定した列の挿入元(1行指定)の指定の列の前または後に挿入したデータテーブルを返す</summary>
		/// <param name="targetTable">挿入先データテーブル</param>
		/// <param name="sourceTable">列挿入元行数1行の挿入元データテーブル</param>
		/// <param name="isBefore">trueの場合挿入位置の前に移動 falseの場合挿入位置の後に移動</param>
		/// <returns>処理結果=DataTable 例外=例外</returns>
		public static DataTable Move(DataTable targetTable, DataTable sourceTable, bool isBefore)
		{			
			// The key column comes from the source table, which must have a single-column primary
			// key.
			string strPrimaryKeyName = Querry.GetPrimaryKeyName(sourceTable);
			DataTable returnTable = targetTable.Clone();
			if (strPrimaryKeyName == null)
			{
				throw new System.Exception("テーブル名[" + returnTable.TableName + "]の主キー列が見つかりませんでした。");
			}
			if (sourceTable.Rows.Count != 1)
			{
				throw new System.Exception("[" + sourceTable.TableName + "]は" + Convert.ToInt32(sourceTable.Rows.Count) + "件でした。更新元は1件でないと更新できません。");
			}
			
			CurrentRow currentRow = new CurrentRow(targetTable,sourceTable.Rows[0][strPrimaryKeyName].ToString());
			if(currentRow.RowCount<2)
			{
				throw new System.Exception("[" + targetTable.TableName + "]は" + Convert.ToInt32(currentRow.RowCount) + "件でした。2件未満では移動できません。");
			}
			//更新テーブル作成
			DataTable workTable = targetTable.Clone();
			// The table is rebuilt without the moved row. Deleted rows are kept, and their state
			// is checked first because their values cannot be read.
			foreach (DataRow row in targetTable.Rows)
			{
				if(row.RowState == DataRowState.Deleted || !row[strPrimaryKeyName].ToString().Equals(sourceTable.Rows[0][strPrimaryKeyName].ToString()))
				{
					workTable.ImportRow(row);
				}
			}
			
			// The anchor is the neighbour on the side of the move. With keys 1, 2 and 3, moving 2
			// before anchors on 1 and gives 2, 1, 3, while moving it after anchors on 3 and gives
			// 1, 3, 2. Moving the first row before, or the last row after, uses the other
			// neighbour and leaves the order unchanged.
			string targetColumnValue = currentRow.PreviousKeyColumnValue;
			if (currentRow.IsCurrentColumnBof)
			{
				targetColumnValue = currentRow.NextKeyColumnValue;
			}
			if(!isBefore)
			{
				targetColumnValue = currentRow.NextKeyColumnValue;
				if (currentRow.IsCurrentColumnEof)
				{
					targetColumnValue = currentRow.PreviousKeyColumnValue;
				}
			}
			returnTable = Insert(workTable, sourceTable, targetColumnValue, isBefore);
			return returnTable;				
		}
#endregion

#region データテーブル行削除系
		/// <summary>指定した列のデータを削除してデータテーブルを返す</summary>
		/// <param name="targetTable">更新先データテーブル</param>
		/// <param name="querryString">更新先キー抽出条件</param>
		/// <returns>処理結果=更新されたデータテーブル</returns>
		public static DataTable Delete(DataTable targetTable, string querryString)
		{
			return Delete(targetTable, querryString,true);
		}
		/// <summary>指定した列のデータを削除してデータテーブルを返す</summary>
		/// <param name="targetTable">更新先データテーブル</param>
		/// <param name="querryString">更新先キー抽出条件</param>
		/// <param name="isTableCopy">データテーブルをコピーするか</param>
		/// <returns>処理結果=更新されたデータテーブル</returns>
		public static DataTable Delete(DataTable targetTable, string querryString, bool isTableCopy)
		{
			DataTable Table;
			if (!isTableCopy)
			{
				Table = targetTable;
			}
			else
			{
				Table = targetTable.Copy();
			}
			
			DataRow[] selectRows = Table.Select(querryString);				

			// DataRow.Delete removes rows added since the last AcceptChanges outright and marks
			// the others Deleted, so those stay in the table until changes are accepted.
			foreach(DataRow selectRow in selectRows)
			{				
				selectRow.Delete();
			}
			return Table;
		}
#endregion
		
#region データテーブルコピー系
		/// <summary>指定したデータテーブルから列型と列名のみ引継いだデータテーブルを返す</summary>
		/// <param name="sourceTable">更新元データテーブル</param>
		/// <returns>処理結果=DataTable 例外=例外</returns>
		public static DataTable TableCopy(DataTable sourceTable)
		{
			DataTable destinationTable = new DataTable(sourceTable.TableName);
			//更新元
			foreach (DataColumn doCol in sourceTable.Columns)
			{
				// Only the type, name, auto-increment, read-only and unique settings are carried
				// over, and the caption is set to the column name.
				DataColumn myColumn = new DataColumn();
				myColumn.DataType = doCol.DataType;
				myColumn.ColumnName = doCol.ColumnName;
				myColumn.AutoIncrement = doCol.AutoIncrement;
				myColumn.Caption = doCol.ColumnName;
				myColumn.ReadOnly = doCol.ReadOnly;
				myColumn.Unique = doCol.Unique;
				destinationTable.Columns.Add(myColumn);
			}
			// The primary key is rebuilt by looking up each source key column's string form among
			// the new columns; for a column without an expression, that string form is its name.
			object[] primaryKeyValues = new object[sourceTable.PrimaryKey.Length];
			DataColumn[] primaryKeyColumns = new DataColumn[sourceTable.PrimaryKey.Length];
			string strPrimaryKeyValue = string.Empty;
			for (int i=0;i<=primaryKeyValues.GetUpperBound(0);i++)
			{
				strPrimaryKeyValue = sourceTable.PrimaryKey.GetValue(i).ToString();
				primaryKeyColumns[i] = destinationTable.Columns[strPrimaryKeyValue];
			}

			destinationTable.PrimaryKey = primaryKeyColumns;
			foreach (DataRow row in sourceTable.Rows)
			{
				// ImportRow brings each row over with its row state and original values.
				destinationTable.ImportRow(row);
			}

			return destinationTable;
		}
#endregion


	}
}
