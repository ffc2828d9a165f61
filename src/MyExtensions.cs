using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Extension methods used across the game.
/// </summary>
public static class MyExtensions
{
    /// <summary>
    /// Adds the item only when the list does not hold it yet; true when it was added.
    /// </summary>
    public static bool TryAdd<T>(this List<T> list, T item)
    {
        if (list.Contains(item)) return false;
        list.Add(item);
        return true;
    }

    /// <summary>
    /// A random element; the default value for an empty list.
    /// </summary>
    public static T GetRandom<T>(this List<T> list)
    {
        if (list == null || list.Count == 0) return default;
        return list[Random.Range(0, list.Count)];
    }

    /// <summary>
    /// The point turned by angle degrees (counter-clockwise) around pivot.
    /// </summary>
    public static Vector2 Rotate(this Vector2 v, float angle, Vector2 pivot = default)
    {
        float rad = angle * Mathf.Deg2Rad;
        float cos = Mathf.Cos(rad);
        float sin = Mathf.Sin(rad);
        Vector2 d = v - pivot;
        return pivot + new Vector2(d.x * cos - d.y * sin, d.x * sin + d.y * cos);
    }

    /// <summary>
    /// Sets only the alpha of the renderer's color.
    /// </summary>
    public static void SetAlpha(this SpriteRenderer sr, float alpha)
    {
        Color c = sr.color;
        c.a = alpha;
        sr.color = c;
    }
}
