using System;
using System.Windows.Forms;

namespace JupiterWin
{
	/// <summary>
	/// まる暗記の起動
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// 引数のファイルパスはPagingFormが読み取ります。
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Blocks until the PagingForm closes. Windows Forms needs the STAThread attribute on
			// Main.
			Application.Run(new PagingForm());
		}
	}
}
