namespace BELTELIO
{
    /// <summary>
    /// Base state holding the data shared by its machine's states.
    /// </summary>
    public class BELTELIO_State<TState, TStateData> : IState where TState : class
    {
        public TStateData _Data;

        /// <summary>
        /// Keeps the data and returns this state, so it can be passed straight to AddState.
        /// </summary>
        public virtual TState Init(TStateData data)
        {
            _Data = data;
            return this as TState;
        }

        public virtual void OnEnter()
        {
        }

        public virtual void OnExit()
        {
        }

        public virtual void OnUpdate()
        {
        }
    }
}
