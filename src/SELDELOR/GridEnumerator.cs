/*
 * Walks a grid's cells row by row from the bottom-left, holding an offset from the grid's origin
 * that Current adds to Origin on each read. The offset starts at (-1,0), so the first MoveNext
 * lands on (0,0).
 */
using System;
using System.Collections.Generic;

namespace SELDELOR
{
    // iterates from bottom-left to top-right of the grid

    public class GridEnumerator : System.Collections.Generic.IEnumerator<Index>
    {
        Grid grid;
        Index index;

        System.Object System.Collections.IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }

        public Index Current
        {
            get
            {
                return index + grid.Origin;
            }
        }

        public GridEnumerator(Grid g)
        {
            grid = g;
            index = new Index(-1, 0);
        }

        public bool MoveNext()
        {
            bool cont = true;

            // Past the last column, x wraps to 0 on the next row; past the last row, MoveNext
            // returns false.
            if (++index.x >= grid.Size.x)
            {
                if (++index.y >= grid.Size.y)
                {
                    cont = false;
                }
                else
                {
                    index.x = 0;
                }
            }
            
            return cont;
        }

        public void Reset()
        {
            index.Reset(-1, 0);
        }

        public void Dispose()
        {

        }
    }
}
