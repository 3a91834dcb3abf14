/*
 * When its GameObject is destroyed, destroys each stored cell object through the creator and then
 * empties the cell dictionary.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SELDELOR;

public class _SimplyDeleteAllCellsOnDestroy : MonoBehaviour
{
    public _GameObjectCreator creator;
    public _CellDictionary cells;

    void OnDestroy()
    {
        if (creator != null && cells != null)
        {
            foreach (KeyValuePair<Index, GameObject> p in cells)
            {
                creator.Destroy(p.Value);
            }
            cells.Clear();
        }
    }
}
