/*
 * Holds the state of one application session: a fresh set of initial parameters, the open file's
 * data with its screen parameters, and the record being shown or found. The constructor builds the
 * screen parameters for PC or PDA and fills them with defaults taken from the initial parameters.
 */
using System;

namespace Jupiter
{
	/// <summary>
	/// Jupiter環境コンテナ。
	/// 初期パラメータ、表示中のファイルのデータ、現在のレコードをまとめて保持するクラスです。
	/// </summary>
	public class Container
	{
		#region プロパティ
		/// <summary>
		/// This is created when the fields are initialised, before the constructor body runs, so
		/// the defaults call below can read it.
		/// </summary>
		private InitialParameterMaster iniParameter = new InitialParameterMaster();
		/// <summary>初期パラメータ</summary>
		public InitialParameterMaster IniParameter
		{
			get { return this.iniParameter; }
		}

		private PresentDataSet preDataSet;
		/// <summary>表示中のファイルのデータと画面パラメータ</summary>
		public PresentDataSet PreDataSet
		{
			get { return this.preDataSet; }
		}

		private CurrentRecord curRecord = null;
		/// <summary>現在表示しているレコード</summary>
		public CurrentRecord CurRecord
		{
			get { return this.curRecord; }
			set { this.curRecord = value; }
		}

		private CurrentRecord findRecord = null;
		/// <summary>検索で見つけたレコード</summary>
		public CurrentRecord FindRecord
		{
			get { return this.findRecord; }
			set { this.findRecord = value; }
		}
		#endregion

		/// <summary>
		/// Jupiter環境コンテナを生成する。画面パラメータは既定値で始まる。
		/// </summary>
		/// <param name="isPda">PDAで動作するか(trueの場合、画面パラメータはPDA用の値を読み書きする)</param>
		/// <param name="pdaType">PDAの種類</param>
		public Container(bool isPda, int pdaType)
		{
			this.preDataSet = new PresentDataSet(isPda);
			CreateDataSet.SetDefault(this.preDataSet, this.iniParameter);
		}
	}
}
