namespace JupiterWin
{
	/// <summary>
	/// Formに表示されるロジック担当(Presen、PresenLogic)の型
	/// </summary>
	public interface IPresen
	{
	}
}
