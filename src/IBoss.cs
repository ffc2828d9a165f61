using System;
using UnityEngine;

/// <summary>
/// What a boss spawner reaches on the boss it instantiated.
/// </summary>
public interface IBoss
{
    bool _开启Boss死亡UI { get; set; }
    void F_特殊调用1();
    void F_监听Boss死亡(Action callback);
    void F_监听Boss死亡(Action<Vector2> callback);
    void F_监听Boss死亡_消失后(Action callback);
    void F_监听Boss死亡_消失后(Action<Vector2> callback);
}
