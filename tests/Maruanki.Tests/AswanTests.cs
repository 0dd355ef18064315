/*
 * Tests the Aswan table helpers (Querry, Modify, CurrentRow and Calculation) against small
 * DataTables that each test builds for itself, so no state is shared between tests. Ids reads back
 * the keys of rows that are not deleted, so results can be compared as plain arrays.
 */
using System;
using System.Data;
using System.Linq;
using Aswan;
using Xunit;

namespace Maruanki.Tests
{
	public class AswanTests
	{
		/// <summary>
		/// data_id is made the primary key so Find and the key-based helpers can work. Each id gets
		/// the subject "q"+id, and data_mark is true only for even ids, so ids 1..4 mark rows 2 and
		/// 4.
		/// </summary>
		static DataTable MakeTable(params long[] ids)
		{
			DataTable table = new DataTable("data");
			table.Columns.Add("data_id", typeof(long));
			table.Columns.Add("data_subject", typeof(string));
			table.Columns.Add("data_mark", typeof(bool));
			table.PrimaryKey = new DataColumn[] { table.Columns["data_id"] };
			foreach (long id in ids)
			{
				table.Rows.Add(id, "q" + id, id % 2 == 0);
			}
			return table;
		}

		/// <summary>
		/// Gives a table with MakeTable's columns and exactly one row (subject "new", unmarked),
		/// the shape that Modify.Insert and InsertEof expect as the row to add.
		/// </summary>
		static DataTable OneRow(long id)
		{
			DataTable source = MakeTable();
			source.Rows.Add(id, "new", false);
			return source;
		}

		static long[] Ids(DataTable table)
		{
			// Deleted rows are skipped because their current values can't be read, and the delete
			// tests expect them to drop out.
			return table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).Select(r => Convert.ToInt64(r["data_id"])).ToArray();
		}

		[Fact]
		public void Querry_selects_rows_and_their_keys_by_condition()
		{
			DataTable table = MakeTable(1, 2, 3, 4);
			// Conditions use DataTable.Select filter syntax. Only the even ids 2 and 4 are marked.
			Assert.Equal(new long[] { 2, 4 }, Ids(Querry.Select(table, "data_mark=true")));
			DataTable index = Querry.SelectIndex(table, "data_mark=false");
			Assert.Equal(new long[] { 1, 3 }, Ids(index));
			// SelectIndex keeps only the primary-key columns, and an empty condition keeps every
			// row.
			Assert.Equal(new[] { "data_id" }, index.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
			Assert.Equal(4, Querry.SelectIndex(table, string.Empty).Rows.Count);
			Assert.Equal("q3", Querry.SelectValue(table, "data_subject", "data_id=3"));
			// Two rows match data_id>2, and the test expects null rather than either subject.
			Assert.Null(Querry.SelectValue(table, "data_subject", "data_id>2"));

			// 複数列の主キーは1行にまとめる
			DataTable pair = new DataTable("pair");
			pair.Columns.Add("pair_a", typeof(long));
			pair.Columns.Add("pair_b", typeof(long));
			pair.PrimaryKey = new DataColumn[] { pair.Columns["pair_a"], pair.Columns["pair_b"] };
			pair.Rows.Add(1L, 2L);
			pair.Rows.Add(1L, 3L);
			// Only the row (1,3) passes pair_b>2, and its index row carries both key columns.
			DataTable pairIndex = Querry.SelectIndex(pair, "pair_b>2");
			Assert.Equal(1, pairIndex.Rows.Count);
			Assert.Equal(3L, pairIndex.Rows[0]["pair_b"]);
		}

		[Fact]
		public void Querry_finds_a_row_by_its_key()
		{
			DataTable table = MakeTable(1, 2, 3);
			Assert.Equal("q2", Querry.Find(table, new object[] { 2L }).Rows[0]["data_subject"]);
			// The string "3" still finds the long key 3. A missing key gives an empty table, not
			// null.
			Assert.Equal("q3", Querry.Find(table, new object[] { "3" }).Rows[0]["data_subject"]);
			Assert.Equal(0, Querry.Find(table, new object[] { 9L }).Rows.Count);
			Assert.Equal("data_id", Querry.GetPrimaryKeyName(table));
		}

		[Fact]
		public void Random_index_gives_each_present_key_once()
		{
			DataTable table = MakeTable(2, 3, 5, 6, 9);
			// The keys have gaps (2,3,5,6,9), and the shuffled result is compared after sorting
			// because only the set of keys is fixed.
			DataTable random = Querry.GetRandomTableIndex(table, "data_id");
			long[] ids = Ids(random);
			Assert.Equal(5, ids.Length);
			Assert.Equal(new long[] { 2, 3, 5, 6, 9 }, ids.OrderBy(i => i));
			Assert.Equal(5, Querry.GetRandomTable(table, "data_id").Rows.Count);
		}

		[Fact]
		public void Insert_puts_the_row_before_or_after_the_key()
		{
			DataTable table = MakeTable(1, 2, 3);
			// true places the new row before key 2 and false places it after. Keys 1 and 3 test
			// both ends, and a null key on an empty table simply appends.
			Assert.Equal(new long[] { 1, 9, 2, 3 }, Ids(Modify.Insert(table, OneRow(9), "2", true)));
			Assert.Equal(new long[] { 1, 2, 9, 3 }, Ids(Modify.Insert(table, OneRow(9), "2", false)));
			Assert.Equal(new long[] { 9, 1, 2, 3 }, Ids(Modify.Insert(table, OneRow(9), "1", true)));
			Assert.Equal(new long[] { 1, 2, 3, 9 }, Ids(Modify.Insert(table, OneRow(9), "3", false)));
			Assert.Equal(new long[] { 9 }, Ids(Modify.Insert(MakeTable(), OneRow(9), null, false)));
			// A source holding two rows is refused with a plain Exception.
			Assert.Throws<Exception>(() => Modify.Insert(table, MakeTable(7, 8), "2", true));

			// 削除済みの行が残る表
			table.AcceptChanges();
			// After AcceptChanges, Delete leaves row 2 inside Rows as a Deleted row. Insert must
			// step past it to put 9 before key 3.
			Assert.Equal(new long[] { 1, 9, 3 }, Ids(Modify.Insert(Modify.Delete(table, "data_id=2"), OneRow(9), "3", true)));
		}

		[Fact]
		public void InsertEof_numbers_the_row_after_the_largest_key()
		{
			DataTable table = MakeTable(4, 1, 2);
			// The new key is the largest key plus one, so keys 4,1,2 give 5, not the row count
			// plus one. An empty table starts at 1.
			Assert.Equal(new long[] { 4, 1, 2, 5 }, Ids(Modify.InsertEof(table, OneRow(0))));
			Assert.Equal(new long[] { 1 }, Ids(Modify.InsertEof(MakeTable(), OneRow(0))));
		}

		[Fact]
		public void Update_changes_the_matching_row_and_Delete_removes_it()
		{
			DataTable table = MakeTable(1, 2, 3);
			DataTable source = OneRow(99);
			source.Rows[0]["data_subject"] = "changed";
			// The subject comes from the source, but the source key 99 is not applied, so the ids
			// stay 1,2,3.
			DataTable updated = Modify.Update(table, "data_id=2", source);
			Assert.Equal("changed", Querry.SelectValue(updated, "data_subject", "data_id=2"));
			Assert.Equal(new long[] { 1, 2, 3 }, Ids(updated));
			Assert.Equal("q2", Querry.SelectValue(table, "data_subject", "data_id=2"));
			// A condition that matches no row throws.
			Assert.Throws<Exception>(() => Modify.Update(table, "data_id=7", source));

			Assert.Equal(new long[] { 1, 3 }, Ids(Modify.Delete(table, "data_id=2")));
			Assert.Equal(3, Ids(table).Length);
		}

		[Fact]
		public void Join_adds_the_master_columns_to_each_transaction_row()
		{
			DataTable master = new DataTable("genre");
			master.Columns.Add("genre_code", typeof(string));
			master.Columns.Add("genre_name", typeof(string)).Unique = true;
			master.Rows.Add("A", "animal");
			master.Rows.Add("B", "bird");
			DataTable words = MakeTable(1, 2, 3);
			words.Columns.Add("data_genre", typeof(string));
			words.Rows[0]["data_genre"] = "A";
			words.Rows[1]["data_genre"] = "A";
			// genre_name is unique in the master yet appears twice in the result. Row 3 has no
			// genre, so its genre_name comes out empty.
			DataTable joined = Querry.Join(master, "genre_code", words, "data_genre");
			Assert.Equal(new[] { "animal", "animal", "" }, joined.Rows.Cast<DataRow>().Select(r => r["genre_name"].ToString()));

			DataTable levels = new DataTable("level");
			levels.Columns.Add("level_id", typeof(long));
			levels.Columns.Add("level_name", typeof(string));
			levels.Rows.Add(1L, "easy");
			words.Columns.Add("data_level", typeof(long));
			words.Rows[2]["data_level"] = 1L;
			// Here the master has no primary key and uses a long join column. Only row 3 carries a
			// level.
			DataTable leveled = Querry.Join(levels, "level_id", words, "data_level");
			Assert.Equal(new[] { "", "", "easy" }, leveled.Rows.Cast<DataRow>().Select(r => r["level_name"].ToString()));
		}

		[Fact]
		public void CurrentRow_knows_the_ends_and_the_neighbours()
		{
			DataTable table = MakeTable(5, 3, 8);
			// The rows are in the order 5,3,8, so neighbours follow row order, not key order.
			CurrentRow middle = new CurrentRow(table, "3");
			Assert.False(middle.IsCurrentColumnBof);
			Assert.False(middle.IsCurrentColumnEof);
			Assert.Equal("5", middle.PreviousKeyColumnValue);
			Assert.Equal("8", middle.NextKeyColumnValue);
			Assert.Equal(3, middle.RowCount);

			CurrentRow first = new CurrentRow(table, "5", true);
			Assert.True(first.IsCurrentColumnBof);
			// At the first row the previous key reads "0", and at the last row the next key reads
			// "0". Bof and Eof give the first and last keys by row order.
			Assert.Equal("0", first.PreviousKeyColumnValue);
			CurrentRow last = new CurrentRow(table, "8", false);
			Assert.True(last.IsCurrentColumnEof);
			Assert.Equal("0", last.NextKeyColumnValue);
			Assert.Equal("5", last.BofKeyColumnValue);
			Assert.Equal("8", last.EofKeyColumnValue);

			CurrentRow unknown = new CurrentRow(table, "0");
			// A key that is not in the table gives null neighbours, unlike the "0" returned at the
			// ends.
			Assert.Null(unknown.PreviousKeyColumnValue);
			Assert.Null(unknown.NextKeyColumnValue);

			// An empty table is at both Bof and Eof and has no Bof key, but it still reports the
			// key column name from the schema.
			CurrentRow empty = new CurrentRow(MakeTable(), "0");
			Assert.Equal(0, empty.RowCount);
			Assert.True(empty.IsCurrentColumnBof);
			Assert.True(empty.IsCurrentColumnEof);
			Assert.Null(empty.BofKeyColumnValue);
			Assert.Equal("data_id", empty.KeyColumnName);
		}

		[Fact]
		public void Calculation_aggregates_the_matching_rows()
		{
			DataTable table = MakeTable(1, 2, 3, 4);
			Assert.Equal("4", Calculation.GetMaxValue(table, "data_id", ""));
			Assert.Equal("1", Calculation.GetMinValue(table, "data_id", ""));
			// Results are strings. The marked ids 2+4 sum to 6, the unmarked ids 1 and 3 count 2,
			// and ids below 4 average (1+2+3)/3 = 2.
			Assert.Equal("6", Calculation.GetSumValue(table, "data_id", "data_mark=true"));
			Assert.Equal("2", Calculation.GetCountValue(table, "data_id", "data_mark=false"));
			Assert.Equal("2", Calculation.GetAvgValue(table, "data_id", "data_id<4"));
			// An empty table gives null, not "0".
			Assert.Null(Calculation.GetMaxValue(MakeTable(), "data_id", ""));
		}
	}
}
