/*
 * Ties an IndexAndRect mapping to its GameObject's position so the grid moves with the object. One
 * of the Reset overloads must be called before any query; each sets the mapping and records the
 * transform and its current position. Every query first checks Initialized and returns a null or
 * zero default if it is false, then shifts the origin rectangle by however far the transform has
 * moved since the last query, and only then delegates to the mapping.
 */
using UnityEngine;
using SELDELOR;

public class _GridCoords : MonoBehaviour
{
    protected IndexAndRect space;
    Transform thisTransform;
    Vector3 lastPos;

    public bool Initialized
    {
        get
        {
            return (space != null);
        }
    }

    public void Reset(IndexAndRect space)
    {
        // The mapping is held by reference, so the position shifts below also change it for anyone
        // else holding it.
        this.space = space;
        thisTransform = transform;
        lastPos = thisTransform.position;
    }

    public void Reset(Index index, Rect rectAtIndex)
    {
        space = new IndexAndRect(index, rectAtIndex);
        thisTransform = transform;
        lastPos = thisTransform.position;
    }

    public GridSpace IntersectedGridSpace(Rect area)
    {
        GridSpace res = null;

        if (Initialized)
        {
            UpdateSpacePos();

            res = space.IntersectedGridSpace(area);
        }
        return res;
    }

    public Grid IntersectedGrid(Rect area)
    {
        Grid res = null;

        if (Initialized)
        {
            UpdateSpacePos();

            res = space.IntersectedGrid(area);
        }
        return res;
    }

    public Rect FindRect(Index i)
    {
        Rect res = Rect.zero;
        if (Initialized)
        {
            UpdateSpacePos();

            res = space.FindRect(i);
        }
        return res;
    }

    public Rect FindRect(Vector2 point)
    {
        Rect res = Rect.zero;
        if (Initialized)
        {
            UpdateSpacePos();

            res = space.FindRect(point);
        }
        return res;
    }

    public Vector2 FindRectCenter(Vector2 point)
    {
        Vector2 res = Vector2.zero;
        if (Initialized)
        {
            UpdateSpacePos();

            res = space.FindRectCenter(point);
        }
        return res;
    }

    public Vector2 FindRectCenter(Index i)
    {
        Vector2 res = Vector2.zero;
        if (Initialized)
        {
            UpdateSpacePos();

            res = space.FindRectCenter(i);
        }
        return res;
    }

    public Index FindIndex(Vector2 point)
    {
        Index res = null;
        if (Initialized)
        {
            UpdateSpacePos();

            res = space.FindIndex(point);
        }
        return res;
    }

    void UpdateSpacePos()
    {
        Vector3 pos = thisTransform.position;
        if (lastPos != pos)
        {
            // Only x and y of the movement apply, because z drops in the Vector3-to-Vector2
            // conversion: moving from (0,0,0) to (3,1,5) shifts the origin rect by (3,1).
            Vector2 diff = pos - lastPos;
            Rect newOrigin = space.OriginRect;
            newOrigin.position = newOrigin.position + diff;
            space.OriginRect = newOrigin;
            lastPos = pos;
        }
    }
}
