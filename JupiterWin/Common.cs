/*
 * Integer platform codes that PagingForm.OsCategory is compared against.
 */
using System.Windows.Forms;

namespace JupiterWin
{
	public static class Common
	{
		public const int wm6standard = 1;
		public const int wm6pro = 2;
		public const int win32xp = 0;
	}
}
