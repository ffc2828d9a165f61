namespace BELTELIO
{
    /// <summary>
    /// A state that BELTELIO_FSM can enter, update and leave.
    /// </summary>
    public interface IState
    {
        void OnEnter();
        void OnExit();
        void OnUpdate();
    }
}
