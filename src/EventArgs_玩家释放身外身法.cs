/*
 * Sends the list of summoned monkey clones, under event id 18, to every BELTELIO_EventManager
 * subscriber.
 */
using System.Collections.Generic;
using BELTELIO;

/// <summary>
/// The hero summoned monkey clones.
/// </summary>
public class EventArgs_玩家释放身外身法 : BELTELIO_EventArgs
{
    public static readonly int _EventID = 18;
    public List<EnemyAI_猴子猴孙> _猴子集合;

    /// <summary>
    /// Listeners receive the caller's list object itself.
    /// </summary>
    public static void Trigger(List<EnemyAI_猴子猴孙> 猴子集合)
    {
        BELTELIO_EventManager.Instance.Trigger(_EventID, new EventArgs_玩家释放身外身法 { _猴子集合 = 猴子集合 });
    }
}
