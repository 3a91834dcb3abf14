using System;
using UnityEngine;
using UnityEngine.Events;

[Serializable]
public class _CellDictionary : SerializableDictionary<SELDELOR.Index, GameObject>
{
}
