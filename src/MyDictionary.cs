using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A Dictionary that JsonUtility can save: before saving its entries are copied into two lists,
/// after loading they are rebuilt from them.
/// </summary>
[Serializable]
public class MyDictionary<TKey, TValue> : Dictionary<TKey, TValue>, ISerializationCallbackReceiver
{
    [SerializeField] private List<TKey> _Keys = new List<TKey>();
    [SerializeField] private List<TValue> _Values = new List<TValue>();

    public void OnBeforeSerialize()
    {
        _Keys = new List<TKey>(Keys);
        _Values = new List<TValue>(Values);
    }

    /// <summary>
    /// Entries come back from the lists; with no saved lists the entries already present stay.
    /// </summary>
    public void OnAfterDeserialize()
    {
        if (_Keys == null || _Values == null || _Keys.Count == 0) return;
        Clear();
        for (int i = 0; i < _Keys.Count && i < _Values.Count; i++)
        {
            this[_Keys[i]] = _Values[i];
        }
    }
}
