using UnityEngine;

/// <summary>
/// One sound of SOData_Audio.
/// </summary>
public class SO_Item_Audio : ScriptableObject
{
    public AudioClip _音效;
}
