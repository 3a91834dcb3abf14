/*
 * Describes an axis-aligned rectangle of integer cells by a bottom-left origin and a size clamped
 * to at least 1 by 1. Inclusive minimum and maximum rows and columns come from those two, and
 * containment, clamping, edge and ring queries and intersection all work from these bounds. The
 * grid behaves as a read-only generic collection: Count is width times height, enumeration goes
 * through GridEnumerator, and the mutating members do nothing. Equality and hashing use origin and
 * size, so two grids covering the same cells compare equal.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SELDELOR
{
    // defines a rectangular grid of indexes
    public class Grid : System.Collections.Generic.ICollection<Index>
    {
        Index origin;
        Index size;

        /// <summary>
        /// Leaves origin and size unset, so Origin and Size must be assigned before any bounds
        /// query.
        /// </summary>
        public Grid()
        {

        }

        public Grid(Index s)
        {
            Size = s;
            origin = Index.Zero;
        }

        public Grid(Index o, Index s)
        {
            origin = o;
            Size = s;
        }

        public Grid(int left, int bottom, int width, int height) : this ( new Index(left, bottom), new Index(width, height))
        {
        }

        public Index Origin
        {
            get
            {
                return origin;
            }
            set
            {
                origin = value;
            }
        }

        public Index Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
                // Clamps each axis up to 1, so a (0,-3) size becomes (1,1). The clamp writes
                // through to the Index object that was assigned, so the caller's instance changes
                // as well.
                CorrectSize(ref size);
            }
        }

        void CorrectSize(ref Index sz)
        {
            if (sz.x <= 0)
            {
                sz.x = 1;
            }
            if (sz.y <= 0)
            {
                sz.y = 1;
            }
        }

        public Index BottomLeft()
        {
            return new Index(MinColumn(), MinRow());
        }

        public Index TopLeft()
        {
            return new Index(MinColumn(), MaxRow());
        }

        public Index TopRight()
        {
            return new Index(MaxColumn(), MaxRow());
        }

        public Index BottomRight()
        {
            return new Index(MaxColumn(), MinRow());
        }

        public int MaxColumn()
        {
            // Bounds are inclusive: origin (2,3) with size (4,2) spans columns 2..5 and rows 3..4.
            return origin.x + size.x - 1;
        }

        public int MaxRow()
        {
            return origin.y + size.y - 1;
        }

        public int MinColumn()
        {
            return origin.x;
        }

        public int MinRow()
        {
            return origin.y;
        }

        public bool XWithin(int x)
        {
            if (x > MaxColumn() || x < MinColumn())
            {
                return false;
            }
            return true;
        }

        public bool YWithin(int y)
        {
            if (y > MaxRow() || y < MinRow())
            {
                return false;
            }
            return true;
        }

        public int RoundX(int x)
        {
            // Clamps into the column range; with columns 2..5, 9 becomes 5 and -1 becomes 2.
            int tmp = System.Math.Max(MinColumn(), x);
            tmp = System.Math.Min(MaxColumn(), tmp);
            return tmp;
        }

        public int RoundY(int y)
        {
            int tmp = System.Math.Max(MinRow(), y);
            tmp = System.Math.Min(MaxRow(), tmp);
            return tmp;
        }

        public Index Round(Index i)
        {
            return new Index(RoundX(i.x), RoundY(i.y));
        }

        public bool Contains(Index i)
        {
            // Relies on the Index comparison operators against the two corners, while
            // Contains(int, int) tests each axis range directly.
            if (i <= TopRight() && i >= BottomLeft())
            {
                return true;
            }
            return false;
        }

        public bool Contains(int x, int y)
        {
            if (XWithin(x) && YWithin(y))
            {
                return true;
            }
            return false;
        }

        public int Count
        {
            get
            {
                return size.x * size.y;
            }
        }

        /// <summary>
        /// Reported read-only, and Clear, Add, Remove and CopyTo below do nothing: Remove always
        /// returns false and CopyTo leaves the array untouched.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        public void Clear()
        {

        }

        public bool Remove(Index i)
        {
            return false;
        }

        public void Add(Index i)
        {

        }

        public void CopyTo(Index[] array, int i)
        {

        }

        public System.Collections.Generic.List<Index> All()
        {
            System.Collections.Generic.List<Index> l = new System.Collections.Generic.List<Index>();

            // Row-major from the bottom row up, left to right, the same order GridEnumerator
            // yields.
            for (int y = MinRow(); y <= MaxRow(); y++)
            {
                for (int x = MinColumn(); x <= MaxColumn(); x++)
                {
                    Index i = new Index(x, y);
                    l.Add(i);
                }
            }
            return l;
        }

        // an index is on the edge when it is not completely enclosed by
        // other indexes in the grid
        public System.Collections.Generic.List<Index> Edge()
        {
            System.Collections.Generic.List<Index> l = new System.Collections.Generic.List<Index>();

            for (int y = MinRow(); y <= MaxRow(); y++)
            {
                for (int x = MinColumn(); x <= MaxColumn(); x++)
                {
                    Index i = new Index(x, y);

                    if (OnEdge(i))
                    {
                        l.Add(i);
                    }
                }
            }
            return l;
        }

        public bool OnEdge(int x, int y)
        {
            bool res = false;

            // A cell on the min or max column counts only if its row is in range; otherwise the
            // min or max row is checked against the column range. In a grid one cell wide or tall,
            // every cell is on the edge.
            if (x == MinColumn() || x == MaxColumn())
            {
                if (YWithin(y))
                {
                    res = true;
                }
            }
            else if (y == MinRow() || y == MaxRow())
            {
                if (XWithin(x))
                {
                    res = true;
                }
            }
            return res;
        }

        public bool OnEdge(Index i)
        {
            return OnEdge(i.x, i.y);
        }

        // gets surrounded grid( that surround)
        public Grid OuterGrid()
        {
            Index origin = this.BottomLeft().LowerLeft();
            // Two cells larger on each axis; the origin is the bottom-left corner's LowerLeft
            // neighbour.
            Index size = this.size + new Index(2, 2);
            return new Grid(origin, size);
        }

        // gets surrounded grid( that inner), null when there is none
        public Grid InnerGrid()
        {
            Index origin = this.BottomLeft().UpperRight();
            // Round clamps the candidate origin into this grid's bounds.
            origin = this.Round(origin);
            Index size = new Index(System.Math.Max(0, this.size.x - 2), System.Math.Max(0, this.size.y - 2));
            // Under three cells on either axis there is no interior: 3x3 gives a 1x1 inner grid,
            // while 2x5 gives null.
            if (size.x == 0 || size.y == 0)
            {
                return null;
            }
            return new Grid(origin, size);
        }

        public Grid Intersection(Grid that)
        {
            Grid res = null;

            if (that != null)
            {
                int left = UnityEngine.Mathf.Max(MinColumn(), that.MinColumn());
                int right = UnityEngine.Mathf.Min(MaxColumn(), that.MaxColumn());
                int bottom = UnityEngine.Mathf.Max(MinRow(), that.MinRow());
                int top = UnityEngine.Mathf.Min(MaxRow(), that.MaxRow());

                // Overlap of the inclusive ranges: columns 0..4 and 3..7 give left 3, right 4,
                // width 2. A width or height of zero or less means no overlap, and null is
                // returned, as it also is for a null argument.
                int width = right - left + 1;
                int height = top - bottom + 1;
                if (width > 0 && height > 0)
                {
                    Index o = new Index(left, bottom);
                    Index s = new Index(width, height);
                    res = new Grid(o, s);
                }
            }

            return res;
        }

        // gets surrounded indexes
        public System.Collections.Generic.List<Index> Surround()
        {
            // The outer grid's edge cells, in row-major order.
            return OuterGrid().Edge();
        }

        // gets inner indexes
        public System.Collections.Generic.List<Index> Inner()
        {
            Grid inner = InnerGrid();
            // Returns an empty list, not null, when there is no interior.
            return inner == null ? new System.Collections.Generic.List<Index>() : inner.All();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public System.Collections.Generic.IEnumerator<Index> GetEnumerator()
        {
            return new GridEnumerator(this);
        }

        public override bool Equals(System.Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter cannot be cast to Grid return false.
            Grid p = obj as Grid;
            if (p == null)
            {
                return false;
            }

            // Return true if the fields match:
            return (origin.Equals(p.origin)) && (size.Equals(p.size));
        }

        /// <summary>
        /// XOR of the two hashes, built from the same fields Equals compares, so equal grids hash
        /// alike.
        /// </summary>
        public override int GetHashCode()
        {
            return origin.GetHashCode() ^ size.GetHashCode();
        }
    }
}
