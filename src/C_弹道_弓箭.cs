using UnityEngine;

/// <summary>
/// Arrow (also the phantom strike of 赤尻马猴); _Tsf_Model is the drawn arrow that callers mirror.
/// </summary>
public class C_弹道_弓箭 : C_弹道
{
    public Transform _Tsf_Model;
}
