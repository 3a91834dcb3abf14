// The host's part: one scene built in code as the game's scene would hold it, run for eight seconds
// of frames on the stand-ins, with an account of what happened printed second by second.
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using SELDELOR;
using Index = SELDELOR.Index;
using UnityEngine;

/// <summary>
/// Every object is built inactive, wired and then activated, after which the host is stepped 480
/// times at 1/60 s. After each step the scene is compared with the previous frame to count changes.
/// </summary>
static class Program {
    /// <summary>
    /// The object is deactivated before the components are added, so Unity defers their Awake and
    /// OnEnable until the caller has filled in their fields and calls SetActive(true). The missile,
    /// tile and ornament prefabs are never activated here.
    /// </summary>
    static GameObject Inactive(string name, params Type[] components) {
        var go = new GameObject(name);
        go.SetActive(false);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>
    /// The FSM's whole state list is replaced. Variables that the states' actions refer to by name
    /// are declared afterwards by the caller, as for ornamentFsm and launcherFsm.
    /// </summary>
    static PlayMakerFSM Fsm(GameObject go, params FsmState[] states) {
        var pm = go.AddComponent<PlayMakerFSM>();
        pm.Fsm.States = states;
        return pm;
    }

    /// <summary>
    /// The event is looked up by name. As a result, the RELOADED given to the punch action's
    /// onComplete and the RELOADED in the launcher's transition name the same event.
    /// </summary>
    static FsmTransition On(string fsmEvent, string toState) =>
        new FsmTransition { FsmEvent = FsmEvent.GetFsmEvent(fsmEvent), ToState = toState };

    /// <summary>
    /// The rect is given in pixels at 64 per unit, the last argument, so the sprite measures width
    /// x height in world units. For example, Sprite("grass", 4, 2) gets a 256 x 128 pixel rect with
    /// its pivot at the centre.
    /// </summary>
    static Sprite Sprite(string name, float width, float height) {
        Sprite s = UnityEngine.Sprite.Create(new Rect(0, 0, width * 64, height * 64), new Vector2(0.5f, 0.5f), 64);
        s.name = name;
        return s;
    }

    static void Main() {
        // A fixed seed makes every draw from UnityEngine.Random repeat from run to run, so the
        // printout is the same each time.
        UnityEngine.Random.InitState(2024);

        // The camera: a view 20 units wide, moved 30 units right in 6 s.
        var camera = new GameObject("Main Camera", typeof(Camera), typeof(_FixedViewRectWidth)) { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 0, -10);
        camera.GetComponent<_FixedViewRectWidth>().width = 20;
        // With Ease.Linear, x advances 30 / 6 = 5 units a second, so it reaches 30 at t=6s.
        Fsm(camera, new FsmState { Name = "Pan", Actions = new FsmStateAction[] {
            new SimpleDOTweenMoveX { destination = 30f, duration = 6f, easeType = new FsmEnum { Value = Ease.Linear } } } });

        // The prefabs the pools hand out.
        var missile = Inactive("missile", typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(_GamePoolDeleteOnInvisible));
        // The run loop finds missiles only through this tag.
        missile.tag = "Missile";
        missile.GetComponent<SpriteRenderer>().sprite = Sprite("missile", 0.5f, 1);
        // This matches the Missile type that the launcher's GamePoolNew asks for.
        missile.GetComponent<_GamePoolDeleteOnInvisible>().type = _GamePool.Type.Missile;

        var tile = Inactive("tile", typeof(_SideScrollingTile));

        var ornament = Inactive("ornament", typeof(SpriteRenderer));
        // The ornament starts in Idle, and EVENT_SET_UP moves it to Placed, where SetRandomSprite
        // runs. Once a second the run loop counts the live cells whose ornament is in Placed.
        var ornamentFsm = Fsm(ornament,
            new FsmState { Name = "Idle", Transitions = new[] { On("EVENT_SET_UP", "Placed") } },
            new FsmState { Name = "Placed", Actions = new FsmStateAction[] { new SetRandomSprite { sprites = new FsmArray("sprites") } } });
        // The variable is declared under the same name, sprites, that the action's FsmArray
        // carries.
        ornamentFsm.Fsm.Variables.ArrayVariables = new[] { new FsmArray("sprites") };
        ornamentFsm.Fsm.Variables.IntVariables = new[] { new FsmInt("noise") };

        // The pools.
        var pools = Inactive("GamePool", typeof(_GamePool));
        // The three sub-pools are fetched from the pools object rather than added by Inactive.
        // Their prefabs are set while the object is still inactive, before SetActive(true).
        var gamePool = pools.GetComponent<_GamePool>();
        gamePool.MissilePool = pools.GetComponent<_MissilePool>();
        gamePool.MissilePool.prefab = missile;
        // The cloud pools serve other prefabs here: BackCloud hands out ground tiles and ForeCloud
        // hands out background ornaments. These match the tileType and cellCreator.type set
        // further down.
        gamePool.BackCloudPool = pools.GetComponent<_BackCloudPool>();
        gamePool.BackCloudPool.prefab = tile;
        gamePool.ForeCloudPool = pools.GetComponent<_ForeCloudPool>();
        gamePool.ForeCloudPool.prefab = ornament;
        pools.SetActive(true);

        // The sound manager with the launch sound.
        var sounds = Inactive("SoundManager", typeof(_SoundManager));
        // Click is the ID the launcher plays. The clip lasts 0.3 s, less than the 1 s between
        // launches, so isPlaying can fall between two launches and each launch can show as a
        // separate rise.
        sounds.GetComponent<_SoundManager>().sounds = new[] {
            new _SoundManager.Sound { id = _SoundManager.ID.Click, clip = new AudioClip { name = "launch", length = 0.3f } } };
        sounds.SetActive(true);
        // The run loop polls this source's isPlaying every frame.
        AudioSource launchSound = sounds.GetComponent<AudioSource>();

        // The launcher under the camera: every second (its recoil) it takes a missile from the pool,
        // sends it up and plays the launch sound.
        var launcher = new GameObject("launcher");
        // As a child of the camera, the launcher pans along with it.
        launcher.transform.parent = camera.transform;
        // The camera is at (0, 0, -10), so the local offset (0, -15, 10) puts the launcher at
        // world (0, -15, 0).
        launcher.transform.localPosition = new Vector3(0, -15, 10);
        // Fire transitions to itself, so each RELOADED re-enters it and reruns all four actions.
        // The punch tween's 1 s duration is what paces the firing. The velocity action comes after
        // GamePoolNew because it reads the missile that GamePoolNew stored.
        var launcherFsm = Fsm(launcher, new FsmState { Name = "Fire", Transitions = new[] { On("RELOADED", "Fire") }, Actions = new FsmStateAction[] {
            new GamePoolNew { objectType = new FsmEnum { Value = _GamePool.Type.Missile }, position = Vector3.zero, storeObject = new FsmGameObject("missile") },
            new SetVelocityAhead { gameObject = new FsmOwnerDefault { OwnerOption = OwnerDefaultOption.SpecifyGameObject, GameObject = new FsmGameObject("missile") },
                speed = 8f, head = new FsmEnum { Value = UnityExtensions.Head.Up } },
            new SoundManagerPlay { soundType = new FsmEnum { Value = _SoundManager.ID.Click }, stopWhenExit = false },
            new SimpleDOTweenPunchScale { duration = 1f, punch = new Vector3(0.2f, 0.2f, 0), onComplete = FsmEvent.GetFsmEvent("RELOADED") } } });
        // This declares the missile variable that storeObject writes and the velocity action's
        // owner reads, both matched by name.
        launcherFsm.Fsm.Variables.GameObjectVariables = new[] { new FsmGameObject("missile") };

        // The ground: tiles of 4 x 2 units built around the camera from the pool.
        var ground = Inactive("ground", typeof(_SideScrollingLayer), typeof(_SideScrollingTileCreator), typeof(_SimpleTileBuilder));
        var builder = ground.GetComponent<_SimpleTileBuilder>();
        builder.sprites = new[] { Sprite("grass", 4, 2), Sprite("rock", 4, 2) };
        builder.sortingLayerName = "Ground";
        var tileCreator = ground.GetComponent<_SideScrollingTileCreator>();
        // BackCloud is the pool whose prefab is tile.
        tileCreator.tileType = _GamePool.Type.BackCloud;
        tileCreator.builder = builder;
        var layer = ground.GetComponent<_SideScrollingLayer>();
        layer.creator = tileCreator;
        layer.y = -18;
        ground.SetActive(true);

        // The background: a grid of 5 x 5 cells, an ornament in each cell whose noise is low.
        var background = Inactive("background", typeof(_GridCoords), typeof(_GridMapMainCameraViewPort), typeof(_CellDictionary),
            typeof(_SimplePoolCreator), typeof(_SimpleGridNoiseMaker), typeof(_SpriteArray), typeof(_BkgOrnamentCenter),
            typeof(_SimplyDeleteAllCellsOnDestroy), typeof(_GridMap));
        // The run loop reads this same dictionary every frame to count cells made and removed.
        var cells = background.GetComponent<_CellDictionary>();
        var cellCreator = background.GetComponent<_SimplePoolCreator>();
        // ForeCloud is the pool whose prefab is ornament.
        cellCreator.type = _GamePool.Type.ForeCloud;
        cellCreator.parent = background;
        background.GetComponent<_SpriteArray>().sprites = new[] { Sprite("bush", 1, 1), Sprite("flower", 1, 1) };
        var center = background.GetComponent<_BkgOrnamentCenter>();
        center.creator = cellCreator;
        center.cells = cells;
        center.gridCoords = background.GetComponent<_GridCoords>();
        center.noiseMaker = background.GetComponent<_SimpleGridNoiseMaker>();
        center.spriteArray = background.GetComponent<_SpriteArray>();
        center.threshold = 0.5f;
        background.GetComponent<_SimpleGridNoiseMaker>().gridSize = new Vector2(3, 3);
        background.GetComponent<_GridMapMainCameraViewPort>().inflation = 2;
        center.maxRandomX = center.maxRandomY = 2;
        // deleteCells gets the same creator and dictionary as center.
        var deleteCells = background.GetComponent<_SimplyDeleteAllCellsOnDestroy>();
        deleteCells.creator = cellCreator;
        deleteCells.cells = cells;
        var map = background.GetComponent<_GridMap>();
        // The 5 x 5 rect matches the grid of 5 x 5 cells.
        map.orignRect = new Rect(0, 0, 5, 5);
        map.cellManager = center;
        // The map and center share one _GridCoords component.
        map.gridCoords = center.gridCoords;
        map.viewPort = background.GetComponent<_GridMapMainCameraViewPort>();
        background.SetActive(true);

        // The energy bar: one step of 1 every half second, from 0 to 10.
        var energy = Inactive("energy", typeof(_Progressor), typeof(_ProgressPeriodicallyStep));
        var bar = energy.GetComponent<_Progressor>();
        bar.To = 10;
        var stepper = energy.GetComponent<_ProgressPeriodicallyStep>();
        stepper.energyBar = bar;
        // At 2 steps a second, 10 steps take 5 s, so the bar reaches To at about t=5s.
        stepper.interval = 0.5f;
        stepper.step = 1;
        energy.SetActive(true);

        // Run, watching the missiles, the sound, the tiles and the cells.
        var missileActive = new Dictionary<GameObject, bool>();
        // These are the cell keys from the previous frame.
        var liveCells = new HashSet<Index>();
        int spawned = 0, returned = 0, plays = 0, made = 0, removed = 0;
        bool wasPlaying = false;
        const int fps = 60;
        // The loop runs 8 * 60 = 480 frames, each stepped by 1/60 s.
        for (int frame = 1; frame <= 8 * fps; frame++) {
            Host.Step(1f / fps);
            // Unity's FindGameObjectsWithTag returns only active objects, so a missile is first
            // registered on a frame when it is active.
            foreach (GameObject m in GameObject.FindGameObjectsWithTag("Missile")) if (!missileActive.ContainsKey(m)) missileActive[m] = false;
            // ToList copies the keys, because the loop writes to the dictionary while walking
            // them.
            foreach (GameObject m in missileActive.Keys.ToList()) {
                // These are rising and falling edges. A pooled missile reused several times adds
                // one spawn and one return per trip.
                if (m.activeSelf && !missileActive[m]) spawned++;
                if (!m.activeSelf && missileActive[m]) returned++;
                missileActive[m] = m.activeSelf;
            }
            // Only the frame where isPlaying turns true counts as a play.
            if (launchSound.isPlaying && !wasPlaying) plays++;
            wasPlaying = launchSound.isPlaying;
            // Keys present now but not last frame count as made; keys gone since last frame count
            // as removed. A key removed and added again between two frames counts as neither.
            var now = new HashSet<Index>(cells.Select(c => c.Key));
            made += now.Count(i => !liveCells.Contains(i));
            removed += liveCells.Count(i => !now.Contains(i));
            liveCells = now;

            // This runs once a second: on frames 60, 120 and so on up to 480.
            if (frame % fps == 0) {
                // Min and Max throw on an empty sequence, so this line needs at least one tile
                // under ground.
                var tiles = Enumerable.Range(0, ground.transform.childCount).Select(i => ground.transform.GetChild(i).GetComponent<_SideScrollingTile>()).ToList();
                // A live key whose object is no longer in the dictionary is skipped by
                // TryGetValue.
                int placed = liveCells.Count(i => cells.TryGetValue(i, out GameObject o) && o.GetComponent<PlayMakerFSM>().Fsm.ActiveStateName == "Placed");
                // frame / fps is integer division, so on frame 120 it prints t=2s.
                Console.WriteLine($"t={frame / fps}s camera x={camera.transform.position.x:F1}: missiles spawned {spawned}, back in the pool {returned}, " +
                    $"flying {missileActive.Count(p => p.Value)} ({missileActive.Count} made); launch sound played {plays} times; " +
                    $"tiles {tiles.Count} (indexes {tiles.Min(t => t.Index)}..{tiles.Max(t => t.Index)}); " +
                    $"cells made {made}, removed {removed}, live {liveCells.Count} ({placed} ornaments placed); progress {bar.Progress}/{bar.To}");
            }
        }
        // Errors that the tween engine catches from onComplete callbacks also reach this list
        // through Host.Report.
        if (Host.Exceptions.Count > 0) {
            Console.WriteLine(Host.Exceptions.Count + " script errors");
            Environment.Exit(1);
        }
    }
}
