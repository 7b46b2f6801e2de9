/*
 * Checks the numeric primitives directly: segment containment with its 1e-5 tolerance, segment and
 * line intersection, parallelism, signed angles and the region swept by a dragged line.
 */
using System;
using Sytazo.Mathematics.Adsorb.Numerics;
using Xunit;

namespace Sytazo.Mathematics.Adsorb.Tests;

public class NumericsTests
{
    private static readonly LineSegment Horizontal = new(new Point(0, 0), new Point(10, 0));

    private static LineSegment Segment(double x1, double y1, double x2, double y2) => new(new Point(x1, y1), new Point(x2, y2));

    [Fact]
    public void SegmentContainsItsEndsWithinTolerance()
    {
        Assert.True(Horizontal.Contains(new Point(10, 0)));
        // A point 1e-6 off the segment is inside the tolerance and one 1e-3 off is not; at x
        // 10.001 the projection clamps to the end and leaves a gap of 0.001.
        Assert.True(Horizontal.Contains(new Point(4, 1e-6)));
        Assert.False(Horizontal.Contains(new Point(4, 1e-3)));
        Assert.False(Horizontal.Contains(new Point(10.001, 0)));
    }

    [Fact]
    public void SegmentsIntersectOnlyWhereBothReach()
    {
        Assert.Equal(new Point(4, 0), LineSegment.Intersect(Horizontal, Segment(4, -1, 4, 1)));
        Assert.Equal(new Point(10, 0), LineSegment.Intersect(Horizontal, Segment(10, 0, 12, 5)));
        // The horizontal line meets x=12 at (12,0), which Intersect rejects because it is off the
        // first segment; reversed, the line x=12 misses the horizontal segment; collinear segments
        // give null as parallel.
        Assert.Null(LineSegment.Intersect(Horizontal, Segment(12, -1, 12, 1)));
        Assert.Null(LineSegment.Intersect(Segment(12, -1, 12, 1), Horizontal));
        Assert.Null(LineSegment.Intersect(Horizontal, Segment(0, 0, 5, 0)));
    }

    [Fact]
    public void UnboundedLineCrossesSegmentBeyondItsPoints()
    {
        // Slope -0.05 from (0,1) reaches y=0 at x 20, beyond both defining points but inside the
        // segment.
        Assert.Equal(new Point(20, 0), new LineEquation(new Point(0, 1), new Point(10, 0.5)).GetIntersectionWithLineSegment(Segment(15, 0, 25, 0)));
        Assert.Null(new LineEquation(new Point(0, 1), new Vector(0, 0)).GetIntersectionWithLineSegment(Segment(0, -1, 0, 5)));
        Assert.Null(new LineEquation(new Point(0, 1), new Vector(1, 0)).GetIntersectionWithLineSegment(Horizontal));
    }

    [Fact]
    public void ParallelismIsFarTighterThanTheRotateThreshold()
    {
        var line = Horizontal.Line;
        Assert.True(line.AreParallel(new LineEquation(new Point(5, 2), new Vector(-3, 0))));
        // 0.1 degrees is about 0.00175 radians, whose sine is far above 1e-5, so these lines are
        // not parallel; the opposite direction above still counts as parallel.
        Assert.False(line.AreParallel(new LineEquation(new Point(5, 2), new Vector(1, Math.Tan(0.1 / 180 * Math.PI)))));
        Assert.Equal(4, line.GetDistanceWithLineSquare(new LineEquation(new Point(5, -2), new Vector(-1, 0))).Value, 9);
        Assert.Null(line.GetDistanceWithLineSquare(new LineEquation(new Point(5, -2), new Vector(1, 1))));
    }

    [Fact]
    public void DirectionsCompareBySignedAngle()
    {
        Assert.Equal(Math.PI / 2, Vector.AngleBetween(new Vector(1, 0), new Vector(0, 3)), 9);
        Assert.Equal(-Math.PI / 2, Vector.AngleBetween(new Vector(0, 3), new Vector(1, 0)), 9);
        Assert.True(new Vector(1, 2).IsSameDirection(new Vector(2, 4)));
        Assert.False(new Vector(1, 2).IsSameDirection(new Vector(-1, -2)));
        // A zero vector normalises to NaN, and NaN never nearly equals 0.
        Assert.False(new Vector(0, 0).IsSameDirection(new Vector(1, 0)));
    }

    [Fact]
    public void ParallelogramFindsTargetsBetweenTheEndPaths()
    {
        var parallelogram = new LineMoveParallelogram(new LineSegmentMove(new Vector(0, 1), Horizontal), 9);
        // With the horizontal segment dragged by (0,1), a segment at height 2 spanning x 2 to 8 is
        // reported with 2, and one beside the swept region gives null.
        Assert.Equal(2, parallelogram.IntersectionContain(Segment(2, 2, 8, 2)).Value, 9);
        Assert.Null(parallelogram.IntersectionContain(Segment(20, 2, 30, 2)));
    }
}
