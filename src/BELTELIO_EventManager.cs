using System;
using System.Collections.Generic;

namespace BELTELIO
{
    /// <summary>
    /// Event bus keyed by the int _EventID of each EventArgs_* class.
    /// </summary>
    public class BELTELIO_EventManager : BELTELIO_MonoSingleton<BELTELIO_EventManager>
    {
        private readonly Dictionary<int, Action<BELTELIO_EventArgs>> _Dict_Event = new Dictionary<int, Action<BELTELIO_EventArgs>>();

        public void Subscribe(int eventID, Action<BELTELIO_EventArgs> handler)
        {
            _Dict_Event.TryGetValue(eventID, out var handlers);
            _Dict_Event[eventID] = handlers + handler;
        }

        public void UnSubscribe(int eventID, Action<BELTELIO_EventArgs> handler)
        {
            if (!_Dict_Event.TryGetValue(eventID, out var handlers)) return;
            handlers -= handler;
            if (handlers == null) _Dict_Event.Remove(eventID);
            else _Dict_Event[eventID] = handlers;
        }

        /// <summary>
        /// Calls every handler subscribed when the call starts, in subscription order.
        /// </summary>
        public void Trigger(int eventID, BELTELIO_EventArgs args)
        {
            if (_Dict_Event.TryGetValue(eventID, out var handlers))
            {
                handlers?.Invoke(args);
            }
        }
    }
}
