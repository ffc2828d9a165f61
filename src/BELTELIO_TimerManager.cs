using System;
using System.Collections.Generic;
using UnityEngine;

namespace BELTELIO
{
    /// <summary>
    /// Delayed callbacks tied to a GameObject: a timer whose owner is destroyed is dropped without
    /// calling back.
    /// </summary>
    public class BELTELIO_TimerManager : BELTELIO_MonoSingleton<BELTELIO_TimerManager>
    {
        private class Timer
        {
            public GameObject _Owner;
            public float _Time;
            public Action _Callback;
            public int _延迟帧数;
            public BELTELIO_UpdateTimeMode _Mode;
            public int _剩余次数;
            public float _Elapsed;
        }

        private readonly List<Timer> _List_Timer = new List<Timer>();

        /// <summary>
        /// Calls callback once time has passed (seconds, or frames in 帧计算 mode); counting starts
        /// after 延迟帧数 frames. 执行次数 is how many times it runs, each after a full time; 0 or
        /// less repeats it until the owner is destroyed.
        /// </summary>
        public void AddTimer(GameObject owner, float time, Action callback, int 延迟帧数 = 0,
            BELTELIO_UpdateTimeMode mode = BELTELIO_UpdateTimeMode.缩放时间, int 执行次数 = 1)
        {
            _List_Timer.Add(new Timer
            {
                _Owner = owner,
                _Time = time,
                _Callback = callback,
                _延迟帧数 = 延迟帧数,
                _Mode = mode,
                _剩余次数 = 执行次数,
            });
        }

        private void Update()
        {
            // A copy, so callbacks may add timers while this runs.
            foreach (Timer timer in _List_Timer.ToArray())
            {
                if (timer._Owner == null)
                {
                    _List_Timer.Remove(timer);
                    continue;
                }
                if (timer._延迟帧数 > 0)
                {
                    timer._延迟帧数--;
                    continue;
                }
                timer._Elapsed += timer._Mode == BELTELIO_UpdateTimeMode.帧计算 ? 1f : Time.deltaTime;
                if (timer._Elapsed < timer._Time) continue;

                timer._Elapsed -= timer._Time;
                timer._剩余次数--;
                if (timer._剩余次数 == 0) _List_Timer.Remove(timer);
                timer._Callback?.Invoke();
            }
        }
    }
}
