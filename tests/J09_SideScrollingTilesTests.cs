/*
 * Tests the side-scrolling layer, which keeps tiles from a BackCloud pool across the camera's
 * horizontal view and reuses tiles that leave it, along with its tile builders. The builders
 * covered are the simple sprite builder, the ornament builder that spaces tiles by a random width,
 * and the block builder that moves through blocks and wall tiles. The last test checks that a
 * resting camera whose view edges fall on tile edges causes no rebuilding.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class J09_SideScrollingTilesTests : SceneTest {
    /// <summary>
    /// At 100 pixels per unit, a sprite w pixels wide is w/100 units wide and 1 unit tall, with its
    /// pivot at the centre.
    /// </summary>
    static Sprite Sp(float w) => Sprite.Create(new Rect(0, 0, w, 100), new Vector2(0.5f, 0.5f), 100);

    // Tiles come from the _GamePool's BackCloud pool; the layer (y = -1) and its builder T share one object.
    static T Layer<T>(out _SideScrollingLayer layer) where T : TileBuilder {
        var pools = Inactive("pools");
        var gp = pools.AddComponent<_GamePool>();
        // The pool component is found right after _GamePool is added, so the test relies on it
        // already being on the same object.
        gp.BackCloudPool = pools.GetComponent<_BackCloudPool>();
        gp.BackCloudPool.prefab = Inactive("tile");
        gp.BackCloudPool.prefab.AddComponent<_SideScrollingTile>();
        pools.SetActive(true);
        var go = new GameObject("layer");
        var creator = go.AddComponent<_SideScrollingTileCreator>();
        creator.tileType = _GamePool.Type.BackCloud;
        creator.builder = go.AddComponent<T>();
        layer = go.AddComponent<_SideScrollingLayer>();
        layer.creator = creator;
        layer.y = -1;
        return (T)creator.builder;
    }

    /// <summary>
    /// Lists every child of the layer in order of world x, including inactive ones.
    /// </summary>
    static GameObject[] Tiles(_SideScrollingLayer l) =>
        Enumerable.Range(0, l.transform.childCount).Select(i => l.transform.GetChild(i).gameObject).OrderBy(g => g.transform.position.x).ToArray();
    static float[] Xs(_SideScrollingLayer l) => Tiles(l).Select(g => g.transform.position.x).ToArray();

    [Fact]
    public void J09_Layer_tiles_the_view_and_recycles_the_tiles_that_leave_it() {
        var cam = MainCamera(); // view x -2.8125 .. 2.8125
        var b = Layer<_SimpleTileBuilder>(out var layer);
        b.sprites = new[] { Sp(200) }; // 2 x 1 units, pivot at the centre
        b.orderInLayer = 3;
        Frames(1);
        var first = Tiles(layer);
        // Tiles 2 units wide covering x -2.8125..2.8125 are centred at -3, -1, 1 and 3, spanning
        // -4..4. A y of -0.5 puts the bottom of each 1-unit-tall tile on the layer's y of -1.
        Assert.Equal(new[] { -3f, -1, 1, 3 }, Xs(layer));
        Assert.All(first, g => Assert.Equal(-0.5f, g.transform.position.y));
        Assert.All(first, g => Assert.Equal(3, g.GetComponent<SpriteRenderer>().sortingOrder));

        cam.transform.position = new Vector3(3, 0, -10);
        Frames(1);
        // A view of x 0.1875..5.8125 needs tiles 1, 3 and 5. The tiles at -3 and -1 leave, one of
        // them is reused at 5, and the other is deactivated and no longer a child of the layer.
        Assert.Equal(new[] { 1f, 3, 5 }, Xs(layer));
        Assert.All(Tiles(layer), g => Assert.Contains(g, first));
        Assert.Single(first, g => !g.activeSelf);

        cam.transform.position = new Vector3(1, 0, -10);
        Frames(1);
        // A view of x -1.8125..3.8125 drops the tile at 5 and needs one at -1 again.
        Assert.Equal(new[] { -1f, 1, 3 }, Xs(layer));
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J09_Ornaments_stand_on_the_layer_spaced_by_their_random_width_but_never_narrower_than_the_sprite() {
        MainCamera();
        var b = Layer<_OrnamentBuilder>(out var layer);
        b.sprites = new[] { Sp(100) };
        b.orderInLayer = 4;
        b.minWidth = b.maxWidth = 3;
        Frames(1);
        // Ornaments 3 units wide sit at -1.5 and 1.5. Unlike the simple tiles, they stand at the
        // layer's y of -1 itself.
        Assert.Equal(new[] { -1.5f, 1.5f }, Xs(layer));
        Assert.All(Tiles(layer), g => Assert.Equal((-1f, 4), (g.transform.position.y, g.GetComponent<SpriteRenderer>().sortingOrder)));
        var tile = Tiles(layer)[0];
        b.minWidth = b.maxWidth = 0.5f;
        // Asking for a width of 0.5 still gives the size of the 1 by 1 sprite.
        b.Build(9, tile);
        Assert.Equal(new Vector2(1, 1), tile.GetComponent<_SideScrollingTile>().size);
    }

    /// <summary>
    /// A 2 by 1 tile with pivot (1,0), whose size and pivot are checked on the built tile.
    /// </summary>
    static _TileBlock.TileInfo Info(Sprite s) => new _TileBlock.TileInfo { sprite = s, size = new Vector2(2, 1), pivot = new Vector2(1, 0) };

    [Fact]
    public void J09_Block_builder_fills_each_block_then_changes_block_and_a_wall_has_start_first_and_last_tiles() {
        var tile = new GameObject("tile", typeof(_SideScrollingTile));
        var sr = tile.GetComponent<SpriteRenderer>();
        var go = new GameObject("blocks");
        Sprite a = Sp(200), b = Sp(200), s = Sp(200), f = Sp(200), l = Sp(200);
        var blockA = go.AddComponent<_TileBlock>();
        var blockB = go.AddComponent<_TileBlock>();
        blockA.minCount = blockA.maxCount = blockB.minCount = blockB.maxCount = 2;
        blockA.tiles = new[] { Info(a) };
        blockB.tiles = new[] { Info(b) };
        var builder = go.AddComponent<_BlockTileBuilder>();
        builder.blocks = new[] { blockA, blockB };
        var got = Enumerable.Range(0, 6).Select(i => { builder.Build(i, tile); return sr.sprite; }).ToArray();
        // Each block gives two tiles before the builder moves to the next, and after the last
        // block it starts again at the first.
        Assert.Equal(new[] { a, a, b, b, a, a }, got);
        Assert.Equal((new Vector2(2, 1), new Vector2(1, 0)), (tile.GetComponent<_SideScrollingTile>().size, tile.GetComponent<_SideScrollingTile>().pivot));

        var wall = go.AddComponent<_WallTileBlock>();
        wall.minCount = wall.maxCount = 2;
        wall.tiles = new[] { Info(s), Info(f), Info(l) };
        (wall.startTileIndex, wall.firstTileIndex, wall.lastTileIndex) = (0, 1, 2);
        var walls = go.AddComponent<_BlockTileBuilder>();
        walls.blocks = new _TileBlock[] { wall };
        got = new[] { -1, 1, 2, 3, 4 }.Select(i => { walls.Build(i, tile); return sr.sprite; }).ToArray();
        // Index -1 gets the start tile, and from index 1 the two-tile wall gives last, first,
        // last, first.
        Assert.Equal(new[] { s, l, f, l, f }, got);
    }

    /// <summary>
    /// Counts Build calls, so any rebuilding while the camera rests shows up.
    /// </summary>
    class CountingBuilder : _SimpleTileBuilder {
        public int builds;
        public override void Build(int index, GameObject tile) { builds++; base.Build(index, tile); }
    }

    [Fact]
    public void J09_A_resting_camera_whose_view_edges_lie_on_tile_edges_keeps_its_tiles() {
        (Screen.width, Screen.height) = (1600, 900);
        // At 1600 by 900 and orthographic size 4.5 the view is 16 units wide. Centred at -6 it
        // spans -14..2, both even numbers, so its edges fall exactly on the edges of the 2-unit
        // tiles.
        MainCamera(4.5f, -6); // view x -14 .. 2
        var b = Layer<CountingBuilder>(out var layer);
        b.sprites = new[] { Sp(200) };
        Frames(1);
        var xs = Xs(layer);
        int builds = b.builds;
        Frames(10);
        Assert.Equal(xs, Xs(layer));
        // Ten more frames bring no moved tiles and no new Build calls.
        Assert.Equal(builds, b.builds);
    }
}
