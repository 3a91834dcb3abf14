/*
 * Checks _ArrowDurationTable lookups: each getter indexes its own array by level and returns 0 for
 * any level outside it. By default horizontal sway gives 100 at level 0 and 0 at level 1, and
 * power gives 0 at level 0.
 */
using UnityEngine;
using Xunit;

public class J23_ArrowDurationTableTests : SceneTest {
    [Fact]
    public void J23_each_duration_is_looked_up_by_level_in_its_own_table_and_is_0_outside_it() {
        var table = new GameObject("arrow").AddComponent<_ArrowDurationTable>();
        Assert.True(table.GetHSwayDuration(0) == 100 && table.GetHSwayDuration(1) == 0 && table.GetPowerDuration(0) == 0);
        table.HSwayDurations = new[] { 1f, 2f };
        table.VSwayDurations = new[] { 3f, 4f };
        table.PowerDurations = new[] { 5f, 6f };
        Frames(1);
        Assert.Equal(new[] { 2f, 3f, 6f, 0f, 0f }, new[] { table.GetHSwayDuration(1), table.GetVSwayDuration(0),
            table.GetPowerDuration(1), table.GetVSwayDuration(-1), table.GetPowerDuration(2) });
    }
}
