/// <summary>
/// State names of the hero's state machine, one per PlayerState_* class.
/// </summary>
public enum Player_StateName_Type
{
    正常移动,
    轻棍1,
    轻棍2,
    轻棍3,
    轻棍4,
    蓄力,
    释放蓄力,
    破棍式,
    跳跃,
    跳跃重击,
    翻滚,
    破隐一击,
    聚形散气,
    身外身法,
    广智救我,
    精魄,
    死亡,
    喝酒,
}
