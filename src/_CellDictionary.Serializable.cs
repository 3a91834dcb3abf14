using System;
using UnityEngine;
using UnityEngine.Events;

[Serializable]
public partial class _CellDictionary : _Dictionary<SELDELOR.Index, GameObject>
{
}
