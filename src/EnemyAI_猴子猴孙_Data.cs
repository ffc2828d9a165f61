using System;

/// <summary>
/// A monkey clone's values: its side, facing, time left, health and attack.
/// </summary>
[Serializable]
public class EnemyAI_猴子猴孙_Data
{
    public int _阵营 = 1;
    public bool _朝向右边 = true;
    public float _存活时间;
    public float _Max生命 = 30f;
    public float _Curr生命 = 30f;
    public float _攻击力 = 5f;
    public float _移动速度 = 6f;
    public float _跟随距离 = 2.5f;
    public float _攻击间隔 = 0.6f;
}
