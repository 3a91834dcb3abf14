/*
 * Wires several receiver FSMs, each built by Rx, to send actions that reach them by collection,
 * tag, array or FSM name. Each receiver's active state then shows whether it got HIT. Receivers
 * join a _GameObjectList either through an action in their Idle state or through direct list
 * calls. The sending FSMs count, search, remove from or broadcast to that list, and timed sends
 * are checked by stepping frames and recording when each receiver first switched.
 */
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class J38_CollectionsAndEventsTests : SceneTest {
    // An FSM that goes from Idle to Hit on HIT.
    static PlayMakerFSM Rx(GameObject go, string name = "FSM", params FsmStateAction[] idle) {
        // Idle's actions run on entering Idle, so a receiver can register itself. The name lets a
        // send target one FSM when an object carries two.
        var pm = Fsm(go, State("Idle", idle).On("HIT", "Hit"), State("Hit"));
        pm.FsmName = name;
        return pm;
    }

    [Fact]
    public void J38_Gems_join_a_collection_the_player_takes_the_closest_hits_the_rest() {
        var col = At(0);
        col.AddComponent<_GameObjectList>();
        var gems = new[] { 4f, -2f, 6f }.Select(x => Rx(At(x), "FSM", new AddGameObjectToCollection { collectionObject = G(col) })).ToArray();
        FsmInt count = new FsmInt(), left = new FsmInt();
        var closest = new FsmGameObject();
        // Scan stores the count first and then looks for the member closest to this FSM's object.
        // Take removes that member before broadcasting HIT, so only the other two switch. The test
        // expects gems[1], built from -2, as the closest, with 3 members before and 2 after.
        var pm = Fsm(At(0), State("Wait").On("SCAN", "Scan"),
            State("Scan", new GameObjectCollectionCount { collection = Target(col), storeCount = count },
                new FindClosestOne { collectionObject = G(col), storeClosest = closest, ifFound = E("FOUND") }).On("FOUND", "Take"),
            State("Take", new RemoveFromGameObjectCollection { goCollection = Target(col), gameObject = closest },
                new SendEventToGameObjectCollection { collection = G(col), sendEvent = E("HIT") },
                new GameObjectCollectionCount { collection = Target(col), storeCount = left }));
        Frames(1);
        pm.Fsm.Event("SCAN");
        Assert.Equal((3, 2, gems[1].gameObject), (count.Value, left.Value, closest.Value));
        Assert.Equal(new[] { "Hit", "Idle", "Hit" }, gems.Select(g => g.Fsm.ActiveStateName));
    }

    [Fact]
    public void J38_Events_reach_tagged_objects_array_members_and_only_the_named_fsm() {
        var a = new GameObject { tag = "Enemy" };
        GameObject b = At(0), col = At(0);
        col.AddComponent<_GameObjectList>().list.Add(b);
        // a and b each get one receiver named FSM, b also gets one named AI, and only b is in col.
        PlayMakerFSM ra = Rx(a), rb = Rx(b), ai = Rx(b, "AI");
        // The expected states read in the order ra, rb, ai. The tag send reaches only a. The array
        // send reaches rb, leaves ai idle and copes with the null entry. The collection send names
        // AI, so only ai switches in the last step.
        var pm = Fsm(At(0), State("Tag", new SendEventToAllWithTag { tag = "Enemy", sendEvent = E("HIT") }).On("ARR", "Arr"),
            State("Arr", new SendEventToArray { gameObjects = new FsmArray { Values = new object[] { b, null } }, sendEvent = E("HIT") }).On("COL", "Col"),
            State("Col", new SendEventToGameObjectCollection { collection = G(col), fsm = "AI", sendEvent = E("HIT") }));
        string States() => ra.Fsm.ActiveStateName + rb.Fsm.ActiveStateName + ai.Fsm.ActiveStateName;
        Frames(1);
        Assert.Equal("HitIdleIdle", States());
        pm.Fsm.Event("ARR");
        Assert.Equal("HitHitIdle", States());
        pm.Fsm.Event("COL");
        Assert.Equal("HitHitHit", States());
    }

    [Fact]
    public void J38_RandomDelay_sends_to_each_member_after_its_own_delay_in_range() {
        var list = At(0).AddComponent<_GameObjectList>();
        var rx = Enumerable.Range(0, 4).Select(i => Rx(At(i))).ToArray();
        list.list.AddRange(rx.Select(r => r.gameObject));
        Fsm(At(0), State("Send", new SendEventToGameObjectCollectionRandomDelay { collection = G(list.gameObject), minDelay = .5f, maxDelay = 1, sendEvent = E("HIT") }));
        // at[i] stays 0 until receiver i first shows Hit. f starts at 1, so a recorded time is
        // never 0 and cannot be mistaken for unset. Times assume 60 frames per second, so 70
        // frames cover about 1.17 s, past maxDelay 1.
        var at = new float[4];
        for (int f = 1; f <= 70; f++) {
            Frames(1);
            for (int i = 0; i < 4; i++) if (at[i] == 0 && rx[i].Fsm.ActiveStateName == "Hit") at[i] = f / 60f;
        }
        Assert.All(at, t => Assert.InRange(t, .49f, 1.02f));
        // More than one distinct time shows that each member gets its own random delay rather than
        // one shared delay.
        Assert.True(at.Distinct().Count() > 1);
    }

    [Fact]
    public void J38_FindClosestOne_ends_its_search_with_its_state_and_a_missing_collection_is_not_found() {
        var col = At(0).AddComponent<_GameObjectList>();
        var closest = new FsmGameObject();
        // With the list empty, the first search sends NONE and Hunt gives way to Rest. A member
        // added afterwards is not found during 90 frames and closest stays null, since the timed
        // search ended when Hunt was left. Lost searches a variable with no object and is expected
        // to send GONE without throwing.
        var pm = Fsm(At(0), State("Hunt", new FindClosestOne { collectionObject = G(col.gameObject), storeClosest = closest, interval = .5f,
                ifFound = E("FOUND"), ifNotFound = E("NONE") }).On("NONE", "Rest").On("FOUND", "Hunt"),
            State("Rest").On("FOUND", "Hunt").On("LOSE", "Lost"),
            State("Lost", new FindClosestOne { collectionObject = new FsmGameObject(), storeClosest = closest, ifNotFound = E("GONE") }).On("GONE", "Gone"),
            State("Gone"));
        Frames(1);
        Assert.Equal("Rest", pm.Fsm.ActiveStateName);
        col.Add(At(3));
        Frames(90);
        Assert.Equal(("Rest", (GameObject)null), (pm.Fsm.ActiveStateName, closest.Value));
        pm.Fsm.Event("LOSE");
        Assert.Equal("Gone", pm.Fsm.ActiveStateName);
        Assert.Empty(Host.Exceptions);
    }
}
