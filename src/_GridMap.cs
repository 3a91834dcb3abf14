/*
 * Keeps a set of activated cells matching what a view port sees. Awake places the coordinate
 * mapping so that cell origin occupies orignRect. Each LateUpdate turns the view rectangle into a
 * grid of cells; when it differs from the previous grid, cells found only in the new grid are
 * activated through the cell manager and cells found only in the old one are deactivated, leaving
 * the overlap untouched. The main-camera view port supplies the camera's orthographic rectangle
 * passed through RectHelper.Inflate with its inflation value.
 */
using UnityEngine;
using SELDELOR;
using System;

public class _GridMap : MonoBehaviour
{
    public Vector2Int origin;
    public Rect orignRect;
    public _CellCenter cellManager;
    public _GridCoords gridCoords;
    public _GridMapViewPort viewPort;
    Grid lastGrid;

    void Awake ()
    {
        if( gridCoords != null )
        {
            gridCoords.Reset(new Index(origin.x, origin.y), orignRect);          
        }
    }

    void UpdateGrid(Rect area)
    {
        Grid curGrid = gridCoords.IntersectedGrid(area);
        UpdateGrid(lastGrid, curGrid);
        // Stored only after the diff, because the removal pass reads lastGrid as the previous
        // grid; a null result is stored too, so the next non-null grid activates every one of its
        // cells.
        lastGrid = curGrid;
    }

	void LateUpdate ()
    {
        if( viewPort != null )
        {
            UpdateGrid(viewPort.ViewRect);
        }
    }

    void UpdateGrid(Grid last, Grid current)
    {
        if (current != null && !current.Equals(last))
        {
            Grid intersection = current.Intersection(last);

            foreach (Index i in current)
            {
                if (intersection == null || !intersection.Contains(i))
                {
                    NewIndex(i);                    
                }           
            }

            if (lastGrid != null)
            {
                foreach (Index i in lastGrid)
                {
                    if (intersection == null || !intersection.Contains(i))
                    {
                        DeleteIndex(i);
                    }
                }
            }
        }
    }

    void NewIndex(Index i)
    {
        if (cellManager != null)
        {
            cellManager.Activate(i);
        }
    }

    void DeleteIndex(Index i)
    {
        if (cellManager != null)
        {
            cellManager.Deactivate(i);
        }
    }
}

public abstract class _GridMapViewPort : MonoBehaviour
{
    abstract public Rect ViewRect { get; }
}

public class _GridMapMainCameraViewPort : _GridMapViewPort
{
    public float inflation;

    override public Rect ViewRect
    {
        get
        {
            return RectHelper.Inflate(Camera.main.OrthographicViewRect(), inflation);
        }
    }
}
