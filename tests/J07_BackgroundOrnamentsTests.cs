/*
 * Sets up a background grid whose cell manager is the ornament center, which fills only cells
 * whose noise is below a threshold. Each filled cell gets an ornament from a PlayMaker prefab,
 * with the noise and sprites written into FSM variables and a set-up event sent. The second test
 * shows that without a noise maker or coordinates an ornament is still made but neither placed nor
 * set up. It also checks where SimpleGridNoiseMaker samples Perlin noise.
 */
using System.Linq;
using HutongGames.PlayMaker;
using SELDELOR;
using UnityEngine;
using Xunit;

public class J07_BackgroundOrnamentsTests : SceneTest {
    /// <summary>
    /// The prefab's FSM leaves Idle for Ready only on EVENT_SET_UP and exposes the noise and
    /// sprites variables, so its state after a frame shows whether set-up was sent.
    /// </summary>
    static GameObject Ornament() {
        var prefab = new GameObject("ornament");
        var pm = Fsm(prefab, State("Idle").On("EVENT_SET_UP", "Ready"), State("Ready"));
        pm.Fsm.Variables.IntVariables = new[] { new FsmInt("noise") };
        pm.Fsm.Variables.ArrayVariables = new[] { new FsmArray("sprites") };
        return prefab;
    }

    [Fact]
    public void J07_BkgOrnamentCenter_puts_ornaments_where_the_noise_is_low() {
        MainCamera(2); // sees x -1.125..1.125, y -2..2
        var go = Inactive("background");
        var coords = go.AddComponent<_GridCoords>();
        var gm = go.AddComponent<_GridMap>();
        gm.orignRect = new Rect(0, 0, 1, 1);
        gm.gridCoords = coords;
        gm.viewPort = go.AddComponent<_GridMapMainCameraViewPort>();
        var creator = go.AddComponent<_SimpleGameObjectCreator>();
        creator.prefab = Ornament();
        var noise = go.AddComponent<_SimpleGridNoiseMaker>();
        noise.gridSize = new Vector2(1, 1);
        var sprites = go.AddComponent<_SpriteArray>();
        sprites.sprites = new[] { Sprite.Create(new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f), 100) };
        var bk = go.AddComponent<_BkgOrnamentCenter>();
        bk.creator = creator; bk.cells = go.AddComponent<_CellDictionary>();
        bk.gridCoords = coords; bk.noiseMaker = noise; bk.spriteArray = sprites;
        bk.threshold = 0.5f; bk.maxRandomX = 3; bk.maxRandomY = 3;
        gm.cellManager = bk;
        go.SetActive(true);
        Frames(1);

        Vector3 o = go.transform.position; // Awake moved it, and the grid with it
        Assert.True(o != Vector3.zero && Mathf.Abs(o.x) <= 3 && Mathf.Abs(o.y) <= 3 && o.z == 0);
        // The visible cells in the grid's local space: the camera bounds minus the offset, floored
        // to unit cells. For example, o.x 0.5 gives columns floor(-1.625) = -2 through
        // floor(0.625) = 0, which is 3 columns.
        int x0 = Mathf.FloorToInt(-1.125f - o.x), y0 = Mathf.FloorToInt(-2 - o.y);
        var view = new Grid(x0, y0, Mathf.FloorToInt(1.125f - o.x) - x0 + 1, Mathf.FloorToInt(2 - o.y) - y0 + 1);
        var low = view.All().Where(i => noise.Noise(i) < 0.5f).ToList();
        Assert.NotEmpty(low);
        // Some, but not all, visible cells lie below the threshold, so the filter is really
        // exercised.
        Assert.NotEqual(view.Count, low.Count);
        // Only the low-noise cells get an entry in the dictionary.
        Assert.Equal(low.Count, bk.cells.Count());
        foreach (Index i in low) {
            GameObject g = bk.cells.First(p => p.Key.Equals(i)).Value;
            // Each ornament sits at the centre of its unit cell, shifted by the grid's offset.
            Assert.Equal(new Vector3(i.x + 0.5f + o.x, i.y + 0.5f + o.y, 0), g.transform.position);
            var fsm = g.GetComponent<PlayMakerFSM>().Fsm;
            // The noise is stored times 10000 and truncated to an int. For example, 0.12345
            // becomes 1234.
            Assert.Equal((int)(noise.Noise(i) * 10000), fsm.Variables.GetFsmInt("noise").Value);
            Assert.Same(sprites.sprites[0], fsm.Variables.GetFsmArray("sprites").Values[0]);
            // Ready proves that EVENT_SET_UP reached the ornament.
            Assert.Equal("Ready", fsm.ActiveStateName);
        }
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J07_without_noise_maker_or_coords_an_ornament_is_built_unplaced_and_not_set_up() {
        var go = Inactive("background");
        var creator = go.AddComponent<_SimpleGameObjectCreator>();
        creator.prefab = Ornament();
        var bk = go.AddComponent<_BkgOrnamentCenter>();
        bk.creator = creator; bk.cells = go.AddComponent<_CellDictionary>();
        go.SetActive(true);

        GameObject g = bk.Activate(new Index(3, 3)); // noise 0 < threshold 0.2
        // Activate returns the new object and has already recorded it in the dictionary.
        Assert.Same(g, bk.cells.Single().Value);
        Frames(1);
        // Without coordinates the ornament stays at the origin, and without a noise maker it stays
        // Idle even after a frame.
        Assert.Equal(Vector3.zero, g.transform.position);
        Assert.Equal("Idle", g.GetComponent<PlayMakerFSM>().Fsm.ActiveStateName);
        bk.threshold = 0;
        // With threshold 0, noise 0 is not below it, so nothing is made and the dictionary keeps
        // its one entry.
        Assert.Null(bk.Activate(new Index(4, 4)));
        Assert.Single(bk.cells);

        var n = Inactive("noise").AddComponent<_SimpleGridNoiseMaker>();
        n.offsetX = n.offsetY = 0; n.gridSize = new Vector2(4, 4); n.scale = 2;
        n.gameObject.SetActive(true);
        // The expected sample point is index times scale over grid size: 1*2/4 = 0.5 and 2*2/4 =
        // 1.
        Assert.Equal(Mathf.PerlinNoise(0.5f, 1f), n.Noise(new Index(1, 2)));
    }
}
