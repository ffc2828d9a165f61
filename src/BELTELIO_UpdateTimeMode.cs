namespace BELTELIO
{
    /// <summary>
    /// What a BELTELIO_TimerManager timer counts.
    /// </summary>
    public enum BELTELIO_UpdateTimeMode
    {
        /// <summary>Seconds of game time (Time.deltaTime, follows Time.timeScale).</summary>
        缩放时间 = 0,
        /// <summary>Frames: the time given is a number of frames.</summary>
        帧计算 = 2,
    }
}
