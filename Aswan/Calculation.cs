/*
 * Evaluates one aggregate (Sum, Avg, Count, Min or Max) over a DataTable column, limited to the
 * rows that match a filter expression, and returns the result as a string. Each public method
 * copies the table, commits the copy with AcceptChanges and passes it to GetValue with the
 * aggregate name. GetValue builds the expression and runs DataTable.Compute, so the caller's table
 * is not changed.
 */
using System.Data;

namespace Aswan
{
	public class Calculation
	{
#region DataTable からの値の取得
		/// <summary>指定したデータテーブルと列名および条件一致行から合計値を求めて返す</summary>
		/// <param name="targetTable">対象データテーブル</param>
		/// <param name="targetColumnName">対象列名称</param>
		/// <param name="querryString">条件式テキスト</param>
		/// <returns>'処理結果=合計値 例外時=null
		public static string GetSumValue(DataTable targetTable, string targetColumnName, string querryString)
		{
			string returnValue = null;
			// Working on a copy leaves the caller's row states untouched. AcceptChanges on the
			// copy drops rows marked Deleted, so the empty check in GetValue counts only live
			// rows.
			DataTable datatable = targetTable.Copy();
			datatable.AcceptChanges();
			returnValue = GetValue(datatable, targetColumnName, querryString, "Sum");
			return returnValue;		
		}
		/// <summary>指定したデータテーブルと列名および条件一致行から平均値を求めて返す</summary>
		/// <param name="targetTable">対象データテーブル</param>
		/// <param name="targetColumnName">対象列名称</param>
		/// <param name="querryString">条件式テキスト</param>
		/// <returns>'処理結果=平均値 例外時=null
		public static string GetAvgValue(DataTable targetTable, string targetColumnName, string querryString)
		{
			string returnValue = null;
			DataTable datatable = targetTable.Copy();
			datatable.AcceptChanges();
			returnValue = GetValue(datatable, targetColumnName, querryString, "Avg");
			return returnValue;		
		}
		/// <summary>指定したデータテーブルと列名および条件一致行から件数を求めて返す</summary>
		/// <param name="targetTable">対象データテーブル</param>
		/// <param name="targetColumnName">対象列名称</param>
		/// <param name="querryString">条件式テキスト</param>
		/// <returns>'処理結果=件数 例外時=null
		public static string GetCountValue(DataTable targetTable, string targetColumnName, string querryString)
		{
			string returnValue = null;
			DataTable datatable = targetTable.Copy();
			datatable.AcceptChanges();
			returnValue = GetValue(datatable, targetColumnName, querryString, "Count");
			return returnValue;		
		}
		/// <summary>指定したデータテーブルと列名および条件一致行から最少値を求めて返す</summary>
		/// <param name="targetTable">対象データテーブル</param>
		/// <param name="targetColumnName">対象列名称</param>
		/// <param name="querryString">条件式テキスト</param>
		/// <returns>'処理結果=最少値 例外時=null
		public static string GetMinValue(DataTable targetTable, string targetColumnName, string querryString)
		{
			string returnValue = null;
			DataTable datatable = targetTable.Copy();
			datatable.AcceptChanges();
			returnValue = GetValue(datatable, targetColumnName, querryString, "Min");
			return returnValue;		
		}
		/// <summary>指定したデータテーブルと列名および条件一致行から最大値を求めて返す</summary>
		/// <param name="targetTable">対象データテーブル</param>
		/// <param name="targetColumnName">対象列名称</param>
		/// <param name="querryString">条件式テキスト</param>
		/// <returns>'処理結果=最大値 例外時=null
		public static string GetMaxValue(DataTable targetTable, string targetColumnName, string querryString)
		{
			string returnValue = null;
			DataTable datatable = targetTable.Copy();
			datatable.AcceptChanges();
			returnValue = GetValue(datatable, targetColumnName, querryString, "Max");
			return returnValue;		
		}
		/// <summary>指定したデータテーブルと列名および条件一致行から並び順の値を求めて返す</summary>
		/// <param name="targetTable">対象データテーブル</param>
		/// <param name="targetColumnName">対象列名称</param>
		/// <param name="querryString">条件式テキスト</param>
		/// <param name="order">並び順</param>
		/// <returns>並び順値
		protected static string GetValue(DataTable targetTable, string targetColumnName, string querryString, string order)
		{
			// An empty table returns null without calling Compute.
			if (targetTable.Rows.Count==0)
			{
				return null;
			}

			string returnValue = null;
			
			// The aggregate name is joined to the column name; for example, order "Max" and column
			// "ID" give "Max(ID)". The filter limits which rows are aggregated.
			object resultobj = targetTable.Compute(order + "(" + targetColumnName + ")", querryString);
			// When Compute yields DBNull, as Sum or Max does over no matching rows, ToString turns
			// it into an empty string rather than null.
			returnValue = resultobj.ToString();

			return returnValue;
		}
#endregion


	}
}
