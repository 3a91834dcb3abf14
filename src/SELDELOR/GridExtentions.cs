/*
 * Turns a world rectangle into the grid of cells it touches, with the cells holding its min and
 * max corners giving the bottom-left and an inclusive size, optionally paired with its mapping as
 * a GridSpace.
 */
using System;
using UnityEngine;

namespace SELDELOR
{
    public static class GridExtentions
    {
        public static Grid IntersectedGrid(this IndexAndRect inr, Rect area)
        {
            Index bl = inr.FindIndex(area.min);
            Index tr = inr.FindIndex(area.max);
            Index size = Index.Zero;

            if (bl != null && tr != null)
            {
                size = tr - bl + 1;
            }
            return new Grid(bl, size);
        }

        public static GridSpace IntersectedGridSpace(this IndexAndRect inr, Rect area)
        {
            return new GridSpace(inr.IntersectedGrid(area), inr);
        }
    }
}
