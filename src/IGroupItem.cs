// Implemented by an object that wants to hear of its selection in an ISelectableGroup.
public interface IGroupItem
{
	void Select();
	void Deselect();
}
