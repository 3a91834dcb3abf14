/*
 * Receives the pointer and drag events of its object and hands each one to every action of fsm's
 * active state that handles the same event (HandlePointerClick, HandlePointerDown, HandleDrag).
 * ConnectToInputHandler sets fsm.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using HutongGames.PlayMaker;

public class _PlayMakerInputHandler : MonoBehaviour,
	IPointerClickHandler, IPointerDownHandler,
	IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	public PlayMakerFSM fsm;

	void Pass<T>(System.Action<T> send) where T : class
	{
		if (fsm == null || fsm.Fsm == null || fsm.Fsm.ActiveState == null)
		{
			return;
		}
		FsmState state = fsm.Fsm.ActiveState;
		foreach (FsmStateAction action in state.Actions)
		{
			// An action may switch the state; the actions of a state left get no more events.
			if (fsm.Fsm.ActiveState != state)
			{
				break;
			}
			T handler = action as T;
			if (handler != null)
			{
				send(handler);
			}
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		Pass<IPointerClickHandler>(h => h.OnPointerClick(eventData));
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		Pass<IPointerDownHandler>(h => h.OnPointerDown(eventData));
	}

	public void OnInitializePotentialDrag(PointerEventData eventData)
	{
		Pass<IInitializePotentialDragHandler>(h => h.OnInitializePotentialDrag(eventData));
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		Pass<IBeginDragHandler>(h => h.OnBeginDrag(eventData));
	}

	public void OnDrag(PointerEventData eventData)
	{
		Pass<IDragHandler>(h => h.OnDrag(eventData));
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		Pass<IEndDragHandler>(h => h.OnEndDrag(eventData));
	}
}
