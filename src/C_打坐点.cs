using UnityEngine;

/// <summary>
/// A meditation point with an id. The interact key makes the hero meditate here
/// (GameManager.F_打坐: the first visit to each point grants a level).
/// </summary>
public class C_打坐点 : C_交互区域
{
    [Header("打坐点ID，用场景(id+编号)的形式，比如10101")]
    public int _打坐点ID;

    protected override string _提示文本
    {
        get { return "打坐"; }
    }

    protected override void F_交互()
    {
        GameManager.Instance.F_打坐(_打坐点ID, transform.position);
    }
}
