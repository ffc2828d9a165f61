namespace BELTELIO
{
    /// <summary>
    /// Marks the data object that a state machine's states share.
    /// </summary>
    public interface IStateData
    {
    }
}
