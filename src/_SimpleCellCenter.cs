/*
 * Creates a GameObject through the creator when a cell is activated and stores it under the cell's
 * index, and on deactivation removes and destroys the stored object; when either reference is
 * missing, both calls do nothing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SELDELOR;

public class _SimpleCellCenter : _CellCenter
{
    public _GameObjectCreator creator;
    public _CellDictionary cells;

    public override GameObject Activate(Index i)
    {
        GameObject res = null;

        if (creator != null && cells != null)
        {
            res = creator.Create();
            cells[i] = res;
        }
        return res;
    }

    public override void Deactivate(Index i)
    {
        if (creator != null && cells != null)
        {
            GameObject res = null;
            if (cells.TryGetValue(i, out res))
            {
                cells.Remove(i);
                creator.Destroy(res);
            }
        }
    }
}
