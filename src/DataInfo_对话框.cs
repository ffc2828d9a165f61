using System;
using UnityEngine;

/// <summary>
/// A speaker: the name and the portrait shown in the dialogue box.
/// </summary>
[Serializable]
public class DataInfo_对话框
{
    public string _说话人Name;
    public Sprite _说话人头像;
}
