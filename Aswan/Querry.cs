/*
 * Reads from DataTables without changing them: rows or key values in random order, the single
 * primary key column, a row found by key, key-only and filtered copies, one value by filter, a
 * sorted copy, and a join that keeps every transaction row and adds master columns. Filters and
 * sorting go through DataView, so rows marked Deleted are left out, and most results start from a
 * Clone of the source. The random methods shuffle every integer between the column's minimum and
 * maximum and keep those that Find locates.
 */
using System;
using System.Data;

namespace Aswan
{
	public class Querry
	{
		
		

#region Select系メソッド
		/// <summary>指定したデータテーブルから順不同の一意キー値を含んだデータテーブルを返す</summary>
		/// <param name="targetTable">対象データテーブル</param>
		/// <param name="targetColumnName">対象存在チェック列名称</param>
		/// <returns>処理結果=データテーブル 例外時=null
		public static DataTable GetRandomTableIndex(DataTable targetTable, string targetColumnName)
		{
			return GetRandomTableIndex(targetTable, targetColumnName, true);
		}
		/// <summary>指定したデータテーブルから順不同の一意キー値を含んだデータテーブルを返す</summary>
		/// <param name="targetTable">対象データテーブル</param>
		/// <param name="targetColumnName">対象存在チェック列名称</param>
		/// <param name="isTableCopy">データテーブルのコピー要否</param>
		/// <returns>処理結果=データテーブル 例外時=null
		public static DataTable GetRandomTableIndex(DataTable targetTable, string targetColumnName, bool isTableCopy)
		{
			int[] masterTable = new int[0] ;
			masterTable = GetRandomArrey(targetTable, targetColumnName,isTableCopy);

			// The index table is a key-only copy of an empty clone, so it starts with no rows.
			DataTable joinTable = GetPrimaryKeyTable(targetTable.Clone());

			object[] findKey = new object[1];					
			// Each number in the shuffled range is kept only if a row has it, so gaps in the key
			// sequence drop out; for example, keys 1, 2 and 5 come back as those three values in
			// random order.
			for (long i=0;i<=masterTable.GetUpperBound(0);i++)
			{
				findKey[0] = masterTable[i];
					
				// The lookup uses the table's primary key rather than targetColumnName, and
				// findKey holds one value, so the table needs a single key column holding these
				// integers.
				if(Find(targetTable, findKey).Rows.Count==1)
				{
					DataRow transactRow = joinTable.NewRow();
					transactRow[targetColumnName] = masterTable[i];
					joinTable.Rows.Add(transactRow);
				}							
			}
			return joinTable;
		}
		/// <summary>指定したデータテーブルから順不同の行を含んだデータテーブルを返す</summary>
		/// <param name="targetTable">対象データテーブル</param>
		/// <param name="targetColumnName">対象存在チェック列名称</param>
		/// <returns>処理結果=データテーブル 例外時=null
		public static DataTable GetRandomTable(DataTable targetTable, string targetColumnName)
		{
			int[] masterTable = new int[0] ;
			masterTable = GetRandomArrey(targetTable, targetColumnName,true);
					
			DataTable joinTable = targetTable.Clone();
			object[] findKey = new object[1];					
			for (long i=0;i<=masterTable.GetUpperBound(0);i++)
			{
				findKey[0] = masterTable[i];					
				DataTable workTable;
				workTable = Find(targetTable, findKey);
				if (workTable.Rows.Count==1)
				{
					// Find returns a detached copy, so the imported row arrives as a newly added
					// row rather than with the original row's state.
					joinTable.ImportRow(workTable.Rows[0]);
				}							
			}
			return joinTable;
		}
		/// <summary>指定したデータテーブルから順不同の一意キー配列値を返す</summary>
		/// <param name="targetTable">対象データテーブル</param>
		/// <param name="targetColumnName">対象存在チェック列名称</param>
		/// <param name="isTableCopy">データテーブルのコピー要否</param>
		/// <returns>処理結果=一意キー配列値</returns>
		protected static int[] GetRandomArrey(DataTable targetTable, string targetColumnName, bool isTableCopy)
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
			
			// Min and Max arrive as strings and are parsed with Convert.ToInt32, so the column
			// must hold integers within int range. An empty table makes both null, which Convert
			// turns into 0, giving the one-element range {0}.
			int minRandNumber = Convert.ToInt32(Calculation.GetMinValue(Table,targetColumnName,""));
			int maxRandNumber = Convert.ToInt32(Calculation.GetMaxValue(Table,targetColumnName,""));
			int arraySizeRand = maxRandNumber-minRandNumber+1;

			int rndResult;
			int[] arrays = new int[arraySizeRand];
			bool Flag;

			System.Random rnd = new System.Random();
			int rndCount=0;

			// Draws at random and discards repeats until every slot holds a distinct value,
			// producing a permutation; for example, min 3 and max 5 fill three slots with 3, 4 and
			// 5 in some order. Repeats grow frequent near the end, so the number of draws grows
			// faster than the range.
			while (rndCount<arraySizeRand)
			{
				// Random.Next excludes its upper bound, hence the +1.
				rndResult = rnd.Next(minRandNumber,maxRandNumber+1);
				Flag = false;
				for (int i=0;i<rndCount;i++)
				{
					if (rndResult==arrays[i])
					{
						Flag = true;
						break;
					}
				}
				if (Flag==true)
				{
					continue;
				}
				arrays[rndCount]=rndResult;
				rndCount++;		
			}
			return arrays;
		}
		/// <summary>指定したデータテーブルに主キー列名を返す</summary>
		/// <param name="targetTable">対象データテーブル</param>
		/// <returns>処理結果=主キー列名</returns>
		public static string GetPrimaryKeyName(DataTable targetTable)
		{
			string returnValue = null;
			// A composite or missing key gives null. With one key column, the first column in
			// Columns order that IsPrimaryKey accepts is returned.
			if(targetTable.PrimaryKey.Length!=1)
			{
				return returnValue;
			}
			foreach(DataColumn dataColumn in targetTable.Columns)
			{
				if (IsPrimaryKey(targetTable, dataColumn.ColumnName))
				{
					returnValue = dataColumn.ColumnName;
					return returnValue;
				}
			}
			return returnValue;
		}
		/// <summary>指定したデータテーブルに指定列名が主キー列かを返す</summary>
		/// <param name="targetTable">対象データテーブル</param>
		/// <param name="targetColumnName">対象存在チェック列名称</param>
		/// <returns>処理結果=true、例外時false</returns>
		public static bool IsPrimaryKey(DataTable targetTable,string targetColumnName)
		{
			bool returnValue = false;
			string strPrimaryKeyValue;
					
			object[] Array = new object[targetTable.PrimaryKey.Length];
			for (int myCounter=0;myCounter<=Array.GetUpperBound(0);myCounter++)
			{
				// Columns are matched by comparing the name, case-sensitively, with each key
				// column's string form.
				strPrimaryKeyValue = targetTable.PrimaryKey.GetValue(myCounter).ToString();
				if (targetColumnName == strPrimaryKeyValue)
				{
					return true;
				}
			}
			return returnValue;
		}
		/// <summary>指定したデータテーブルからキー値行の一致した行を含んだデータテーブルを返す</summary>
		/// <param name="targetTable">対象データテーブル</param>
		/// <param name="findTheseVals">キー値(型と個数と順序があってること)</param>
		/// <returns>処理結果=データテーブルの行値</returns>
		public  static DataTable Find(DataTable targetTable, object[] findTheseVals)
		{
			DataTable returnTable = new DataTable();
			returnTable = targetTable.Clone();

			DataRow CompareRow;
			// Rows.Find needs a primary key and values given in key order; with no match, the
			// returned clone stays empty.
			DataRow findRow = targetTable.Rows.Find(findTheseVals);             
			if(findRow != null) 
			{
				CompareRow = returnTable.NewRow();
				foreach(DataColumn dataColumn in findRow.Table.Columns)
				{
					// Each value is stored as its string form and converted back to the column
					// type by the new row.
					CompareRow[dataColumn.ColumnName] = findRow[dataColumn].ToString();
				}
				returnTable.Rows.Add(CompareRow);
			}	
			return returnTable;
		}
		/// <summary>指定したデータテーブルから主キー列のみ持つデータテーブルを返す</summary>
		/// <param name="targetTable">対象データテーブル</param>
		/// <returns>処理結果=データテーブル</returns>
		public static DataTable GetPrimaryKeyTable(DataTable targetTable)
		{
			DataTable returnTable = targetTable.Copy();
			// Columns are removed from the copy while the loop walks the original table's column
			// list, so the removals do not disturb the enumeration.
			foreach(DataColumn dataColumn in targetTable.Columns)
			{
				if (!IsPrimaryKey(returnTable,dataColumn.ColumnName))
				{	
					returnTable.Columns.Remove(dataColumn.ColumnName);
				}
			}
			return returnTable;
		}
		/// <summary>指定したデータテーブルから条件式に一致する主キーのみ持った行を含んだDataTableを返す</summary>
		/// <param name="targetTable">対象データテーブル</param>
		/// <param name="querryString">条件式テキスト列</param>
		/// <returns>処理結果=データテーブル</returns>
		public static DataTable SelectIndex(DataTable targetTable, string querryString)
		{
			DataView view = new DataView(targetTable);
			// When the filter is empty, RowFilter is left unset, so every current row is listed.
			if(!querryString.Equals(string.Empty))
			{
				view.RowFilter=querryString;
			}
			
			DataTable indexTable = GetPrimaryKeyTable(targetTable.Clone());
			
			foreach(DataRowView rowView in view)
			{
				DataRow dataRow = indexTable.NewRow();
				foreach(DataColumn dataColumn in indexTable.Columns)
				{
					dataRow[dataColumn.ColumnName] = rowView.Row[dataColumn.ColumnName];
				}
				indexTable.Rows.Add(dataRow);
			}
			return indexTable;
		}
		/// <summary>指定したデータテーブルから条件式に一致する行を含んだDataTableを返す</summary>
		/// <param name="targetTable">対象データテーブル</param>
		/// <param name="querryString">条件式テキスト</param>
		/// <returns>処理結果=データテーブル</returns>
		public static DataTable Select(DataTable targetTable, string querryString)
		{
			DataView view = new DataView(targetTable);
			view.RowFilter=querryString;
			
			DataTable newTable = targetTable.Clone();
			
			foreach(DataRowView rowView in view)
			{
				// ImportRow keeps each row's state, so added or modified rows stay marked that way
				// in the result.
				newTable.ImportRow(rowView.Row);
			}
			return newTable;
		}
		/// <summary>指定したデータテーブルから条件式に一致する指定列名の値を返す</summary>
		/// <param name="targetTable">対象データテーブル</param>
		/// <param name="targetColumnName">対象存在チェック列名称</param>
		/// <param name="querryString">条件式テキスト</param>
		/// <returns>処理結果=対象の値 例外はnull</returns>
		public static string SelectValue(DataTable targetTable, string targetColumnName, string querryString)
		{						
					
			DataTable myTable = Select(targetTable, querryString);
			// Zero matching rows and several matching rows both give null, so a null result does
			// not say which case occurred.
			if(myTable.Rows.Count == 1)
			{
				return myTable.Rows[0][targetColumnName].ToString();
			}
			
			return null;
		}
#endregion

#region 加工系メソッド
		/// <summary>指定したデータテーブルから指定したソート順にしたデータテーブルを返す</summary>
		/// <param name="targetTable">対象データテーブル</param>
		/// <param name="sortQuerry">ソート順列</param>
		/// <returns>処理結果=データテーブル 例外null</returns>
		public static DataTable SortPrimaryKey(DataTable targetTable, string sortQuerry)
		{
			DataView view = new DataView(targetTable);
			// sortQuerry uses DataView sort syntax, for example "ID DESC", and rows are imported
			// in that order.
			view.Sort=sortQuerry;
			
			DataTable newTable = targetTable.Clone();
			
			foreach(DataRowView rowView in view)
			{
				newTable.ImportRow(rowView.Row);
			}
			return newTable;
		}

		/// <summary>指定したマスターデータテーブルと指定した結合キーと指定したトランザクションデータテーブルから指定の結合したデータテーブルを返す</summary>
		/// <param name="masterTable">マスターデータテーブル</param>
		/// <param name="keyCoulmnName">マスター結合列名称</param>
		/// <param name="transactTable">トランザクションデータテーブル</param>
		/// <param name="foreignCoulumn">データトランザクション結合列名称</param>
		/// <returns>処理結果=データテーブル 例外時=エラーメッセージ例外</returns>
		public static DataTable Join(DataTable masterTable,string keyCoulmnName, DataTable transactTable,string foreignCoulumn)
		{
			// The result holds the master columns except the join key, then all transaction
			// columns. A name present in both sets would be added twice, and Columns.Add would
			// reject it.
			DataTable savedTable = new DataTable(masterTable.TableName + "." + transactTable.TableName);
			//マスターデータを保管テーブルにコピー
			foreach (DataColumn doCol in masterTable.Columns)
			{
				if(doCol.ColumnName != keyCoulmnName )
				{
					DataColumn Col = new DataColumn();
					Col.DataType = doCol.DataType;
					Col.ColumnName = doCol.ColumnName;
					Col.AutoIncrement = doCol.AutoIncrement;
					Col.Caption = Col.ColumnName;
					Col.ReadOnly = doCol.ReadOnly;
					Col.Unique = false;	//マスター行は複数のトランザクション行から参照される
					savedTable.Columns.Add(Col);
				}					
			}
			//トランザクションデータを保管テーブルにコピー		
			foreach (DataColumn roCol in transactTable.Columns)
			{
				DataColumn Col = new DataColumn();
				Col.DataType = roCol.DataType;
				Col.ColumnName = roCol.ColumnName;
				Col.AutoIncrement = roCol.AutoIncrement;
				Col.Caption = Col.ColumnName;
				Col.ReadOnly = roCol.ReadOnly;
				Col.Unique = roCol.Unique;
				savedTable.Columns.Add(Col);
			}
			//トランザクションデータを1行づつ読込む
			foreach (DataRow roRow in transactTable.Rows)
			{
				DataRow saveRow = savedTable.NewRow();
				//読込んだ行の列数をループ
				foreach (DataColumn roCol in roRow.Table.Columns)
				{
					//指定した外部キーと一致したらマスター読込
					if(roCol.ColumnName == foreignCoulumn && roRow[roCol] != DBNull.Value)
					{
						// Only a non-null foreign value triggers a master lookup. Its quotes are
						// doubled so it can sit inside a quoted filter literal; for example, ab'c
						// becomes 'ab''c'.
						saveRow[roCol.ColumnName] = roRow[roCol.ColumnName];
						DataTable doRow = Querry.Select(masterTable, keyCoulmnName + "='" + roRow[roCol].ToString().Replace("'", "''") + "'");
						// Master columns are filled only when exactly one master row matches;
						// otherwise they stay null while the transaction values are still kept.
						if(doRow.Rows.Count == 1)
						{
							foreach (DataColumn doCol in doRow.Columns)
							{
								if(doCol.ColumnName != keyCoulmnName)
								{
									saveRow[doCol.ColumnName]=doRow.Rows[0][doCol.ColumnName];
								}
							}
						}
					}
					else
					{
						saveRow[roCol.ColumnName] = roRow[roCol.ColumnName];
					}
				}
				savedTable.Rows.Add(saveRow);
			}
			
			return savedTable;
		}
#endregion


	}
}
