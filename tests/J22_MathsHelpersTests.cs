/*
 * Checks the maths helpers: RectHelper parsing, resizing, alignment and random sampling; Math
 * range, clamp, interpolation and digit functions that take bounds in either order; VectorHelper
 * angles and flips; ProportionalRandomizer and Interval. Random results are judged by properties
 * over many samples or by frequency bands, not exact values.
 */
using System.Linq;
using SELDELOR;
using TP;
using UnityEngine;
using Xunit;

public class J22_MathsHelpersTests : SceneTest {
    /// <summary>
    /// A minimal proportion entry returning a fixed type and weight.
    /// </summary>
    class P : ProportionalRandomizer<char>.IProportion {
        public char t; public float p;
        public char Type() => t;
        public float Proportion() => p;
    }

    [Fact]
    public void J22_RectHelper_parses_grows_and_samples_a_rect() {
        // Only the first four space-separated parts are read; the extra part is ignored.
        Rect r = RectHelper.FromString("10 20 4 2 extra").Value;
        Assert.Equal(new Rect(10, 20, 4, 2), r);
        Assert.Equal(r, RectHelper.MakeRect(r.center, r.size));
        // Inflate(1) grows each side by 1 (x 10 to 9, width 4 to 6); InflateWidth(-1) shrinks only
        // horizontally (x 11, width 2).
        Assert.Equal(new Rect(9, 19, 6, 4), r.Inflate(1));
        Assert.Equal(new Rect(11, 20, 2, 2), r.InflateWidth(-1));
        // Pivot (0.25, 0.75) gives x = 10 + 0.25 * 4 = 11 and y = 20 + 0.75 * 2 = 21.5.
        Assert.Equal(new Vector2(11, 21.5f), r.PivotPoint(new Vector2(0.25f, 0.75f)));

        var border = Enumerable.Range(0, 400).Select(_ => r.RandomPointOnBorder()).ToList();
        // Rect.Contains excludes xMax and yMax, so points on those edges are allowed separately.
        Assert.All(border, p => Assert.True(r.Contains(p) || p.x == r.xMax || p.y == r.yMax));
        Assert.All(border, p => Assert.True(p.x == r.xMin || p.x == r.xMax || p.y == r.yMin || p.y == r.yMax));
        // Each of the four edges must turn up among the 400 samples.
        Assert.Contains(border, p => p.x == r.xMin && p.y > r.yMin);
        Assert.Contains(border, p => p.x == r.xMax && p.y < r.yMax);
        Assert.Contains(border, p => p.y == r.yMin && p.x > r.xMin);
        Assert.Contains(border, p => p.y == r.yMax && p.x < r.xMax);
        Assert.All(Enumerable.Range(0, 50).Select(_ => r.RandomPoint()), p => Assert.True(r.Contains(p)));
    }

    [Fact]
    public void J22_RectHelper_FromString_gives_null_on_too_few_parts_bad_numbers_or_null() {
        // Fewer than four parts, a separator not given, a non-number or null each give null.
        Assert.Null(RectHelper.FromString("1,2,3", ','));
        Assert.Null(RectHelper.FromString("1;2;3;4", ','));
        Assert.Null(RectHelper.FromString("1,2,x,4", ','));
        Assert.Null(RectHelper.FromString(null, ','));
        // Several separators may be passed, and each splits.
        Assert.Equal(new Rect(1, 2, 3, 4), RectHelper.FromString("1,2;3,4", ',', ';'));
    }

    [Fact]
    public void J22_Math_bounds_in_either_order_digits_and_angles() {
        // IsBetween is inclusive and accepts bounds in either order.
        Assert.True(Math.IsBetween(3, 1, 1) && Math.IsBetween(1, 3, 3) && 2f.IsBetween(3, 1));
        Assert.False(Math.IsBetween(3, 1, 3.01f) || 0.99f.IsBetween(1, 3));
        // With bounds given high first, Clamp still limits 7 to 3 and -9 to -2.
        Assert.Equal(3, Math.Clamp(7, 3, -2));
        Assert.Equal(-2, Math.Clamp(-9, 3, -2));
        // Between interpolates: 1 + 0.5 * (4 - 1) = 2.5.
        Assert.Equal(2.5f, Math.Between(1, 4, 0.5f));
        // Digit index 0 is the ones digit: 1234 gives 4 at 0, 2 at 2, and 0 past the last digit.
        Assert.Equal(4, Math.GetDecimalDigit(1234, 0));
        Assert.Equal(2, Math.GetDecimalDigit(1234, 2));
        Assert.Equal(0, Math.GetDecimalDigit(1234, 5));
        // RandomSign keeps the magnitude and picks a sign; forty draws are expected to give both.
        var signs = Enumerable.Range(0, 40).Select(_ => 2f.RandomSign()).Distinct().OrderBy(s => s);
        Assert.Equal(new[] { -2f, 2f }, signs);

        // Results here are 270 and -90, so the angle is not confined to one fixed range.
        Assert.Equal(270, VectorHelper.AngleDegree(new Vector2(0, -1), new Vector2(-1, 0)), 3);
        Assert.Equal(-90, VectorHelper.AngleDegree(new Vector2(0, 1), new Vector2(1, 0)), 3);
        Vector2 v = new Vector2(2, 3);
        VectorHelper.FlipX(ref v);
        Assert.Equal(new Vector2(-2, 3), v);
        Vector3 w = new Vector3(2, 3, 4);
        VectorHelper.FlipY(ref w);
        Assert.Equal(new Vector3(2, -3, 4), w);
    }

    [Fact]
    public void J22_rects_align_by_their_corners_keeping_their_size() {
        var r = new Rect(3, 4, 2, 1);
        // The right edge goes to 10 and the bottom to 0: x = 10 - 2 = 8.
        Assert.Equal(new Rect(8, 0, 2, 1), r.AlignMaxXMinY(10, 0));
        // Left edge at -1, top at -5: y = -5 - 1 = -6.
        Assert.Equal(new Rect(-1, -6, 2, 1), r.AlignMinXMaxY(-1, -5));
        // The ref forms change the rect in place.
        RectHelper.AlignMaxXMaxY(ref r, 0, 0);
        Assert.Equal(new Rect(-2, -1, 2, 1), r);
        RectHelper.AlignMinXMinY(ref r, 5, 5);
        Assert.Equal(new Rect(5, 5, 2, 1), r);
    }

    [Fact]
    public void J22_ProportionalRandomizer_draws_types_in_proportion_and_the_default_for_the_rest() {
        var props = new ProportionalRandomizer<char>.IProportion[] { new P { t = 'a', p = 0.2f }, new P { t = 'b', p = 0.3f } };
        var rz = new ProportionalRandomizer<char>();
        // Weights 0.2 and 0.3 leave 0.5 for the default 'd'; each share must fall within 0.03 over
        // 4000 draws.
        var n = Enumerable.Range(0, 4000).Select(_ => rz.Gen('d', props)).GroupBy(c => c).ToDictionary(g => g.Key, g => g.Count() / 4000f);
        Assert.InRange(n['a'], 0.17f, 0.23f);
        Assert.InRange(n['b'], 0.27f, 0.33f);
        Assert.InRange(n['d'], 0.47f, 0.53f);

        // Double bounds yield Interval<double>, and the test expects the upper bound type to read
        // Closed.
        var i = Interval.Range(1, 2.5, IntervalType.Open);
        Assert.IsType<Interval<double>>(i);
        Assert.Equal(IntervalType.Closed, i.UpperboundIntervalType);
    }
}
