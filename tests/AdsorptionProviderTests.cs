/*
 * Exercises AdsorptionProvider.Adsorb end to end, mostly with the line from (0,0) to (10,0)
 * dragged by a pure translation and a reach of 3. Each test sets targets so that one candidate
 * should win and the others fail for a known reason. It then checks the translation, the
 * rotate-translate matrix, the winning segment and the segments already touching. Provider keeps
 * default settings, and tests that change thresholds make their own provider.
 */
using System;
using System.Collections.Generic;
using Sytazo.Mathematics.Adsorb.Core;
using Xunit;

namespace Sytazo.Mathematics.Adsorb.Tests;

public class AdsorptionProviderTests
{
    private static readonly AdsorptionProvider Provider = new();

    private static Line Dragged() => new(new Point(0, 0), new Point(10, 0));

    private static Line Tilted() => new(new Point(-5, 2), new Point(15, 2.5));

    private static MovementMatrix Drag(double x, double y) => new() { Matrix = Matrix.GetTranslateMatrix(x, y), Origin = new Point(0, 0) };

    /// <summary>
    /// Passes only for a pure translation whose offsets match to nine decimal places; MatrixTests
    /// reuses it.
    /// </summary>
    internal static void AssertTranslate(Matrix? matrix, double x, double y)
    {
        Assert.True(matrix.HasValue);
        Assert.True(matrix.Value.IsNearlyTranslateMatrix());
        Assert.Equal(x, matrix.Value.OffsetX, 9);
        Assert.Equal(y, matrix.Value.OffsetY, 9);
    }

    private static void AssertPoint(Segment segment, double x, double y)
    {
        var point = Assert.IsType<Point>(segment);
        Assert.Equal((x, y), (point.X, point.Y));
    }

    private static void AssertLine(Segment segment, double y)
    {
        var line = Assert.IsType<Line>(segment);
        Assert.Equal((y, y), (line.Point1.Y, line.Point2.Y));
    }

    [Fact]
    public void LineSnapsOntoTheNearestPointAheadAndListsPointsOnIt()
    {
        // Dragged up by 1, the line meets the end (8,1) of the vertical line after 1, before the
        // point (5,2) at 2, so that end wins as a point; (3,0) already lies on the line and is
        // listed as touching.
        var targets = new List<Segment> { new Point(5, 2), new Line(new Point(8, 1), new Point(8, 9)), new Point(3, 0) };
        var result = Provider.Adsorb(Dragged(), targets, Drag(0, 1), 3);
        AssertTranslate(result.TranslateMatrix, 0, 1);
        AssertPoint(result.AdsorbingSegment, 8, 1);
        AssertPoint(Assert.Single(result.AdsorbedSegments), 3, 0);
    }

    [Fact]
    public void LineIgnoresPointsBehindTheDragOrOutOfReach()
    {
        // (5,-1) is behind the drag, (5,4) is 4 away against a reach of 3, and (12,1) is past the
        // line's end at x 10.
        var targets = new List<Segment> { new Point(5, -1), new Point(5, 4), new Point(12, 1) };
        var result = Provider.Adsorb(Dragged(), targets, Drag(0, 1), 3);
        Assert.False(result.IsAdsorbed);
        Assert.Null(result.TranslateMatrix);
    }

    [Fact]
    public void LineSnapsOntoParallelLineAlongTheDrag()
    {
        var targets = new List<Segment> { new Line(new Point(-5, 2), new Point(15, 2)) };
        // Moving along (1,1) until y reaches 2 scales the drag by 2, giving (2,2); the target is
        // parallel, so no turn is offered.
        var result = Provider.Adsorb(Dragged(), targets, Drag(1, 1), 3);
        AssertTranslate(result.TranslateMatrix, 2, 2);
        AssertLine(result.AdsorbingSegment, 2);
        Assert.Null(result.RotateTranslateMatrix);
    }

    [Fact]
    public void LineWithinCoincideThresholdIsAdsorbedWithoutMove()
    {
        // Under the default threshold the line at 0.05 counts as already coincident; with 0.001 it
        // is not adsorbed, yet a move of 0.05 is still suggested.
        var targets = new List<Segment> { new Line(new Point(-5, 0.05), new Point(15, 0.05)) };
        var result = Provider.Adsorb(Dragged(), targets, Drag(0, 1), 3);
        AssertLine(Assert.Single(result.AdsorbedSegments), 0.05);
        Assert.Null(result.TranslateMatrix);

        var strict = new AdsorptionProvider { LineCoincideThreshold = 0.001 };
        result = strict.Adsorb(Dragged(), targets, Drag(0, 1), 3);
        Assert.False(result.IsAdsorbed);
        AssertTranslate(result.TranslateMatrix, 0, 0.05);
    }

    [Theory]
    [InlineData(-5, 2, 15, 2.5)]
    [InlineData(15, 2.5, -5, 2)]
    [InlineData(-5, 2.5, 15, 2)]
    public void NearlyParallelLineTurnsTheDraggedLineOntoIt(double x1, double y1, double x2, double y2)
    {
        // The three cases swap the target's ends and mirror its tilt; the rotation origin (3,-7)
        // lies off the line, so only a turn about that origin lands both ends on the target.
        var target = new Line(new Point(x1, y1), new Point(x2, y2));
        var movement = new MovementMatrix { Matrix = Matrix.GetTranslateMatrix(0, 1), Origin = new Point(3, -7) };
        // A farther nearly parallel line listed after the target must not take the turn from it.
        var farther = new Line(new Point(-5, 2.8), new Point(15, 3.3));
        var result = Provider.Adsorb(Dragged(), new List<Segment> { target, farther }, movement, 3);
        Assert.Null(result.TranslateMatrix);
        var matrix = result.RotateTranslateMatrix.Value;
        foreach (var (x, y) in new[] { (0d, 0d), (10d, 0d) })
        {
            var (dx, dy) = (x - movement.Origin.X, y - movement.Origin.Y);
            // Applies the matrix as a row vector about Origin, x' = dx·M11 + dy·M21 + OffsetX; a
            // zero cross product then puts each moved end on the target's line.
            var moved = (X: dx * matrix.M11 + dy * matrix.M21 + matrix.OffsetX + movement.Origin.X, Y: dx * matrix.M12 + dy * matrix.M22 + matrix.OffsetY + movement.Origin.Y);
            var onTarget = (target.Point2.X - target.Point1.X) * (moved.Y - target.Point1.Y) - (target.Point2.Y - target.Point1.Y) * (moved.X - target.Point1.X);
            Assert.Equal(0, onTarget, 9);
        }
    }

    [Fact]
    public void RotateThresholdLimitsTheTurn()
    {
        // The target tilts by atan(0.5/20), about 1.43 degrees; a RotateThreshold of 1 is expected
        // to refuse that turn.
        var provider = new AdsorptionProvider { RotateThreshold = 1 };
        var result = provider.Adsorb(Dragged(), new List<Segment> { Tilted() }, Drag(0, 1), 3);
        Assert.Null(result.RotateTranslateMatrix);
    }

    [Fact]
    public void PointSnapsOntoPointWithinToleranceOfTheDrag()
    {
        // (2,0.2) lies about 0.0997 radians off the drag, within the default tolerance of 0.2;
        // (0,2) is a right angle off and (-1,-1) is behind.
        var targets = new List<Segment> { new Point(2, 0.2), new Point(0, 2), new Point(-1, -1) };
        var result = Provider.Adsorb(new Point(0, 0), targets, Drag(1, 0), 3);
        AssertTranslate(result.TranslateMatrix, 2, 0.2);
        AssertPoint(result.AdsorbingSegment, 2, 0.2);
    }

    [Fact]
    public void PointSnapsOntoLineItsPathCrossesAndListsLinesUnderIt()
    {
        // The path along +x crosses x=2 after 2; the diagonal passes through the start and is
        // listed as touching; x=-2 is behind.
        var targets = new List<Segment> { new Line(new Point(2, -5), new Point(2, 5)), new Line(new Point(-1, -1), new Point(1, 1)), new Line(new Point(-2, -5), new Point(-2, 5)) };
        var result = Provider.Adsorb(new Point(0, 0), targets, Drag(1, 0), 3);
        AssertTranslate(result.TranslateMatrix, 2, 0);
        Assert.Equal(2, Assert.IsType<Line>(result.AdsorbingSegment).Point1.X);
        Assert.Equal(1, Assert.IsType<Line>(Assert.Single(result.AdsorbedSegments)).Point2.X);
    }

    [Fact]
    public void PointToleranceBelongsToItsProvider()
    {
        // 0.05 is below the 0.0997-radian angle to (2,0.2), so only the strict provider refuses
        // it, and its setting does not reach the other provider.
        var strict = new AdsorptionProvider { PointMoveTolerance = 0.05 };
        var other = new AdsorptionProvider();
        var targets = new List<Segment> { new Point(2, 0.2) };
        Assert.Null(strict.Adsorb(new Point(0, 0), targets, Drag(1, 0), 3).TranslateMatrix);
        Assert.NotNull(other.Adsorb(new Point(0, 0), targets, Drag(1, 0), 3).TranslateMatrix);
        Assert.Equal(0.2, other.PointMoveTolerance);
    }

    [Fact]
    public void NullMovementReportsOnlyWhatAlreadyTouches()
    {
        // With no movement no move is suggested; only targets that already touch are reported: two
        // for the line, and for (5,1) just the point itself.
        var targets = new List<Segment> { new Point(3, 0), new Point(5, 1), new Line(new Point(-5, 0.05), new Point(15, 0.05)), new Line(new Point(-5, -0.1), new Point(15, 0.1)) };
        var result = Provider.Adsorb(Dragged(), targets, null, 3);
        Assert.Null(result.TranslateMatrix);
        Assert.Equal(2, result.AdsorbedSegments.Count);

        result = Provider.Adsorb(new Point(5, 1), targets, null, 3);
        Assert.Null(result.TranslateMatrix);
        AssertPoint(Assert.Single(result.AdsorbedSegments), 5, 1);
    }

    [Fact]
    public void ResultMatricesReadAsTranslationAndTurn()
    {
        var moved = Provider.Adsorb(Dragged(), new List<Segment> { new Point(5, 2) }, Drag(0, 1), 3);
        Assert.True(moved.TranslateMatrix.Value.TryGetTranslateLength(out var length));
        Assert.Equal(2, length, 9);

        // The turn keeps the origin (0,0) fixed, so the translation is the target's height there,
        // 2 + 0.5·5/20 = 2.125; the sine is negative because, as MatrixTests shows, a positive
        // sine turns clockwise.
        var turned = Provider.Adsorb(Dragged(), new List<Segment> { Tilted() }, Drag(0, 1), 3);
        Assert.True(turned.RotateTranslateMatrix.Value.TryGetRotateTranslateMatrixCost(out var translateCost, out var rotateCost));
        Assert.Equal(2.125, translateCost, 9);
        Assert.Equal(-Math.Sin(Math.Atan2(0.5, 20)), rotateCost, 9);
    }
}
