/*
 * Carries a DataTable that starts as an empty clone of the given table's schema, plus MaxId, the
 * last key assigned, which starts at 0 and lets InsertEof3 continue numbering across calls.
 */
using System.Data;
namespace Aswan
{
	public class ResultTable
	{

#region プロパティ
		private DataTable table;
		/// <summary>最終行追加結果DateiTable</summary>		
		public DataTable Table
		{
			set
			{
				this.table = value;
			}
			
			get
			{
				return this.table;
			}
		}
		private long maxId;
		/// <summary>更新した最高キー値</summary>		
		public long MaxId
		{
			set
			{
				this.maxId = value;
			}
			
			get
			{
				return this.maxId;
			}
		}
#endregion

		/// <summary>挿入先テーブルから挿入した結果の戻り値格納庫を生成する</summary>
		/// <param name="sourceTable">挿入先テーブル</param>
		public ResultTable(DataTable sourceTable)
		{
			this.table = sourceTable.Clone();
		}
	}
}
