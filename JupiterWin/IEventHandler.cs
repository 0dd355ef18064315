namespace JupiterWin
{
    /// <summary>
    /// Formのイベント処理担当(EventHandler、EventHandlerLogic)の型
    /// </summary>
    public interface IEventHandler
    {
    }
}
