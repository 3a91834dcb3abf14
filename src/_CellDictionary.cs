using UnityEngine;
using Grids=SELDELOR;

/*
 _GridMap collection of cells represented by a single GameObject.
 */ 

public partial class _CellDictionary : _Dictionary<Grids.Index,GameObject>{
	//blank for serialization
}
