using UnityEngine;

/// <summary>
/// A line of text shown over a world position.
/// </summary>
public class ItemUI_文本 : MonoBehaviour
{
}
