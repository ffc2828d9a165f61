/// <summary>
/// Dialogue ids in SOData_对话; NULL (0) is no dialogue and always counts as done.
/// </summary>
public enum Enum_对话
{
    NULL = 0,
    小黄龙BOSS战前置对话 = 1,
    打败小黄龙四妹对话 = 2,
    亢金星君前置对话 = 3,
}
