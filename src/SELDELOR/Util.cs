/*
 * Grid geometry helpers. Index is a mutable cell coordinate with y growing upward, plus neighbour
 * queries, arithmetic and value equality. GridSpace pairs a Grid with an IndexAndRect to get the
 * world rectangle the grid's cells cover, and LineRectIntersection finds where a segment exits a
 * Rect.
 */
using System;
using UnityEngine;

namespace SELDELOR
{
	public class GridSpace
	{
		Grid grid;
		IndexAndRect m_IndexAndRect;
		public GridSpace(Grid g, IndexAndRect indexAndRect)
		{ 
			grid = g; m_IndexAndRect = indexAndRect; 
		}
		public GridSpace(Index origin, Index size, Rect originRect)
		{
			grid = new Grid(origin, size);
			m_IndexAndRect = new IndexAndRect(origin, originRect);
		}
		public Grid Grid
		{
			set {grid = value;}
			get {return grid;}
		}
		public IndexAndRect IndexAndRect
		{
			set {m_IndexAndRect = value;}
			get {return m_IndexAndRect;}
		}
		public bool Contains(Vector2 point)
		{
			return SpaceRect().Contains(point);
		}
		/// <summary>
		/// Spans from the min corner of the rect that IndexAndRect finds for the grid's bottom-left
		/// cell to the max corner of the rect it finds for the top-right cell.
		/// </summary>
		public Rect SpaceRect()
		{
			Index start = grid.BottomLeft();
			Index end = grid.TopRight();
			Rect _start = m_IndexAndRect.FindRect(start);
			Rect _end = m_IndexAndRect.FindRect(end);
			return Rect.MinMaxRect(_start.min.x, _start.min.y, _end.max.x, _end.max.y);
		}
	}

	public class Index
	{
		int m_nX;
		int m_nY;
		public const int NEIGHBOUR_COUNT = 8;
		public const int AJDACENTS_COUNT = 4;

		public Index()
		{ 
			m_nX = 0;
			m_nY = 0;
		}
		public Index(int _x, int _y)
		{ 
			m_nX = _x;
			m_nY = _y;
		}
		public int x
		{
			set {m_nX = value;} 
			get {return m_nX;} 
		}
		public int y
		{
			set {m_nY = value;} 
			get {return m_nY;} 
		}

		public static Index Zero { get {return new Index();} }

		public void Reset(int _x, int _y){m_nX = _x; m_nY = _y;}

		public Index Lower() { return new Index(m_nX, m_nY-1); }
		public Index Upper() { return new Index(m_nX, m_nY+1); }
		public Index Left() { return new Index(m_nX-1, m_nY); }
		public Index Right() { return new Index(m_nX+1, m_nY); }
		public Index UpperLeft() { return new Index(m_nX-1, m_nY+1); }
		public Index UpperRight() { return new Index(m_nX+1, m_nY+1); }
		public Index LowerLeft() { return new Index(m_nX-1, m_nY-1); }
		public Index LowerRight() { return new Index(m_nX+1, m_nY-1); }
		/// <summary>
		/// Runs clockwise from lower-left with y up, and its eight entries match NEIGHBOUR_COUNT.
		/// </summary>
		public Index[] AllAround()
		{ 
			return new Index[]
			{ 
				LowerLeft(), Left(), UpperLeft(), 
				Upper(), UpperRight(), Right(), 
				LowerRight(), Lower() 
			};
		}

		/// <summary>
		/// True for the eight surrounding cells, one step along one axis or along both; the cell
		/// itself gives false.
		/// </summary>
		public bool IsAround(Index that)
		{
			int xGap = System.Math.Abs(m_nX - that.m_nX);
			int yGap = System.Math.Abs(m_nY - that.m_nY);

			if(xGap + yGap == 1)
			{ 
				return true;
			}
			if(xGap == 1 && yGap == 1)
			{ 
				return true;
			}
			return false;
		}

		public Index[] Adjacents()
		{ 
			return new Index[]{Left(), Upper(), Right(), Lower()};
		}

		public bool IsAdjacent(Index that)
		{
			int xGap = System.Math.Abs(m_nX - that.m_nX);
			int yGap = System.Math.Abs(m_nY - that.m_nY);
			return (1 == xGap + yGap);
		}

		public Index Abs()
		{
			return new Index(System.Math.Abs(x), System.Math.Abs(y));
		}

		/// <summary>
		/// Prints y before x, so Index(3, 5) becomes "[5],[3]".
		/// </summary>
		public override string ToString()
		{
			return string.Format("[{0}],[{1}]",y,x);
		}

		public static Index operator-(Index left, Index right)
		{
			return new Index(left.m_nX - right.m_nX, left.m_nY - right.m_nY);
		}
		public static Index operator+(Index left, Index right)
		{
			return new Index(left.m_nX + right.m_nX, left.m_nY + right.m_nY);
		}
		public static Index operator+(Index left, int n)
		{
			return new Index(left.m_nX + n, left.m_nY + n);
		}
		public static Index operator-(Index left, int n)
		{
			return new Index(left.m_nX - n, left.m_nY - n);
		}
		public static Index operator*(Index i, int n)
		{
			return new Index(i.m_nX * n, i.m_nY * n);
		}
		public static Index operator/(Index i, int n)
		{
			return new Index(i.m_nX / n, i.m_nY / n);
		}

		/// <summary>
		/// These comparisons require both axes to agree, so they are not a total order: (1, 5) and
		/// (2, 3) satisfy none of &lt;, &gt;, &lt;= or &gt;= with each other.
		/// </summary>
		public static bool operator<(Index left, Index right)
		{
			return left.m_nX < right.m_nX && left.m_nY < right.m_nY;
		}
		public static bool operator>(Index left, Index right)
		{
			return left.m_nX > right.m_nX && left.m_nY > right.m_nY;
		}
		public static bool operator<=(Index left, Index right)
		{
			return left.m_nX <= right.m_nX && left.m_nY <= right.m_nY;
		}
		public static bool operator>=(Index left, Index right)
		{
			return left.m_nX >= right.m_nX && left.m_nY >= right.m_nY;
		}

		/// <summary>
		/// Equals compares coordinates, but == is not overloaded, so == between two Index objects
		/// still compares references.
		/// </summary>
		public override bool Equals(object obj)
		{
			if(null == obj)
			{
				return false;
			}
			Index i = obj as Index;
			return Equals(i);
		}
		public bool Equals(Index that)
		{
			if(null == that)
			{
				return false;
			}
			return Equals(that.x, that.y);
		}
		public bool Equals(int x, int y)
		{ 
			return m_nX == x && m_nY == y;
		}
		/// <summary>
		/// Combines the coordinates, e.g. (1, 2) gives (17*23 + 1)*23 + 2 = 9018. Because x and y
		/// are settable, an Index must not change while it is a key in a hashed collection.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 17;
			hash = hash*23 + x.GetHashCode();
			hash = hash*23 + y.GetHashCode();
			return hash;
		}
	}
}//namespace SELDELOR
public class LineRectIntersection
{
	// Where the segment from `from` to `to` leaves rect (Liang-Barsky clipping); false when it
	// never is inside rect or does not leave it before `to`.
	public static bool ExitPoint(Vector2 from, Vector2 to, Rect rect, out Vector2 point)
	{
		point = to;
		Vector2 d = to - from;
		// Entries pair p and q for the left, right, bottom and top edges. The point at parameter t
		// stays inside an edge while t*p <= q, so p < 0 marks where the segment enters and p > 0
		// where it leaves.
		float[] p = { -d.x, d.x, -d.y, d.y };
		float[] q = { from.x - rect.xMin, rect.xMax - from.x, from.y - rect.yMin, rect.yMax - from.y };
		float t0 = 0.0f;
		float t1 = 1.0f;
		for(int i = 0; i < 4; ++i)
		{
			// The segment is parallel to this edge, so if its start lies outside the edge, the
			// whole segment does.
			if(p[i] == 0.0f)
			{
				if(q[i] < 0.0f)
				{
					return false;
				}
			}
			else
			{
				float t = q[i] / p[i];
				if(p[i] < 0.0f)
				{
					t0 = Mathf.Max(t0, t);
				}
				else
				{
					t1 = Mathf.Min(t1, t);
				}
			}
		}
		// t0 > t1 means the segment misses the rect, and t1 >= 1 means it is still inside at `to`.
		// E.g. (0,0) to (10,0) against x 0..5, y -1..1 gives t0 = 0, t1 = 0.5 and point (5, 0).
		if(t0 > t1 || t1 >= 1.0f)
		{
			return false;
		}
		point = from + d * t1;
		return true;
	}
}
