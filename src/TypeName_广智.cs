/// <summary>
/// States of the 广智 transformation (PlayerState_广智救我).
/// </summary>
public enum TypeName_广智
{
    正常移动,
    轻攻击,
    重攻击,
    闪避,
    闪避接重击,
    受击,
    时间结束,
    死亡,
}
