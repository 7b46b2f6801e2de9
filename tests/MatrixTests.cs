/*
 * Checks how Matrix composes and how it recognises pure translations and rotations, using a
 * quarter turn built from cosine 0 and sine 1.
 */
using System;
using Xunit;

namespace Sytazo.Mathematics.Adsorb.Tests;

public class MatrixTests
{
    private static readonly Matrix QuarterTurn = Matrix.GetRotateMatrix(0, 1);

    [Fact]
    public void CompositionAppliesTheLeftMatrixFirst()
    {
        AdsorptionProviderTests.AssertTranslate(Matrix.GetTranslateMatrix(1, 0) * Matrix.GetTranslateMatrix(0, 2), 1, 2);
        var translateThenTurn = Matrix.GetTranslateMatrix(1, 0) * QuarterTurn;
        var turnThenTranslate = QuarterTurn * Matrix.GetTranslateMatrix(1, 0);
        // Translating by (1,0) and then turning carries the offset to (0,-1), so this turn is
        // clockwise and the left operand applies first.
        Assert.Equal((0d, -1d), (translateThenTurn.OffsetX, translateThenTurn.OffsetY));
        Assert.Equal((1d, 0d), (turnThenTranslate.OffsetX, turnThenTranslate.OffsetY));
    }

    [Fact]
    public void RotateAndTranslateMatricesAreRecognised()
    {
        var scale = new Matrix(2, 0, 0, 2, 0, 0);
        Assert.True(Matrix.GetRotateMatrix(Math.Cos(0.3), Math.Sin(0.3)).IsNearlyRotateMatrix());
        Assert.False((QuarterTurn * Matrix.GetTranslateMatrix(1, 0)).IsNearlyRotateMatrix());
        Assert.False(scale.IsNearlyRotateMatrix());
        Assert.False(QuarterTurn.IsNearlyTranslateMatrix());

        // Failing Try methods set their outputs to NaN; the translation (3,4) has length 5.
        Assert.False(QuarterTurn.TryGetTranslateLength(out var length));
        Assert.True(double.IsNaN(length));
        Assert.True(Matrix.GetTranslateMatrix(3, 4).TryGetTranslateLength(out length));
        Assert.Equal(5, length);

        Assert.True((QuarterTurn * Matrix.GetTranslateMatrix(3, 4)).TryGetRotateTranslateMatrixCost(out var translateCost, out var rotateCost));
        // Translation cost is the length of (3,4) and rotate cost is the turn's sine; a scale of 2
        // is neither a turn nor a translation.
        Assert.Equal((5d, 1d), (translateCost, rotateCost));
        Assert.False((scale * Matrix.GetTranslateMatrix(3, 4)).TryGetRotateTranslateMatrixCost(out translateCost, out rotateCost));
        Assert.True(double.IsNaN(translateCost) && double.IsNaN(rotateCost));
    }
}
