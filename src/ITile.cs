using UnityEngine;

public interface ITile
{
	// The tile's rect in world units.
	Rect Rect { get; set; }
	int Index { get; set; }
	GameObject Object { get; }
	void Attach(Transform parent);
	void Dettach();
}
