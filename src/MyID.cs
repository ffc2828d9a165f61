/*
 * Caches the integer shader property ID for _Outlines_Size.
 */
using UnityEngine;

public static class MyID
{
    public static readonly int _Shader_Outlines_Size = Shader.PropertyToID("_Outlines_Size");
}
