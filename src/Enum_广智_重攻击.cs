/// <summary>
/// Kind of the 广智 form's heavy attack.
/// </summary>
public enum Enum_广智_重攻击
{
    普通,
}
