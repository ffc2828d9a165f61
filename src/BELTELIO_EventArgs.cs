namespace BELTELIO
{
    /// <summary>
    /// Base of every event argument raised through BELTELIO_EventManager.
    /// </summary>
    public class BELTELIO_EventArgs
    {
    }
}
