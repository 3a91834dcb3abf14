/*
 * Abstract component declaring per-index Activate, which returns a GameObject, and Deactivate.
 */
using UnityEngine;
using Grids=SELDELOR;

public abstract class _CellCenter : MonoBehaviour
{
	public abstract GameObject Activate(Grids.Index i);
	public abstract void Deactivate(Grids.Index i);
}
