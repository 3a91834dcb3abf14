/*
 * Connects a _PlayMakerInputHandler to the FSM named Input and feeds it pointer calls directly,
 * checking state and stored values after each call. ConnectToInputHandler runs in a separate FSM
 * on the same object and is expected to find Input by name during the first frame.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class J44_PointerInputTests : SceneTest {
    [Fact]
    public void J44_pointer_events_from_the_handler_drive_the_fsm_it_was_connected_to() {
        var pad = new GameObject("pad");
        var h = pad.AddComponent<_PlayMakerInputHandler>();
        var player = new GameObject("player");
        var drag = new FsmVector2("drag");
        var data = new FsmObject("data");
        Fsm(player, State("Connect", new ConnectToInputHandler { fsmName = "Input", inputHandler = new FsmGameObject { Value = pad } }));
        var input = Fsm(player,
            State("Wait", new HandlePointerDown { eventOnPointerDown = FsmEvent.GetFsmEvent("DOWN"), storePointerEventData = data }).On("DOWN", "Drag"),
            State("Drag", new HandleDrag { storeDrag = drag }, new HandlePointerClick { eventOnClick = FsmEvent.GetFsmEvent("CLICK") }).On("CLICK", "Clicked"),
            State("Clicked"));
        // The name is set before any frame runs, so the connect action can find this FSM.
        input.FsmName = "Input";
        Frames(1);
        Assert.Same(input, h.fsm);
        var p = new PointerEventData { pointerId = 1, position = new Vector2(10, 10) };
        h.OnPointerClick(p);
        // Wait has no click handler, so this click is expected to change nothing.
        Assert.Equal("Wait", input.Fsm.ActiveStateName);
        h.OnPointerDown(p);
        Assert.Equal("Drag", input.Fsm.ActiveStateName);
        Assert.Same(p, ((FsmPointerEventData)data.Value).data);
        h.OnBeginDrag(p);
        h.OnDrag(new PointerEventData { pointerId = 1, position = new Vector2(40, 50) });
        // The drag is measured from the begin point: (40,50) minus (10,10) gives (30,40).
        Assert.Equal(new Vector2(30, 40), drag.Value);
        h.OnDrag(new PointerEventData { pointerId = 2, position = Vector2.zero });
        // A drag from pointer 2 is ignored, and ending the drag resets drag to zero.
        Assert.Equal(new Vector2(30, 40), drag.Value);
        h.OnEndDrag(p);
        Assert.Equal(Vector2.zero, drag.Value);
        h.OnPointerClick(p);
        Assert.Equal("Clicked", input.Fsm.ActiveStateName);
    }
}
