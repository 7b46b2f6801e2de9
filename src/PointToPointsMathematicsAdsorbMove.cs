/*
 * Suggests the vector that snaps a moving point onto a fixed point. A target counts when it lies
 * within the squared distance, is not in the strictly opposite diagonal quadrant of the move, and
 * differs in direction from the move by no more than Alpha in absolute value. The suggestion is
 * the full gap to the target. GetPointToPointLengthSquare and NearlyEquals supply the distance
 * with a small-gap cutoff.
 */
using System;
using System.Collections.Generic;
using Sytazo.Diagnostics.Annotations;
using Sytazo.Mathematics.Adsorb.Numerics;

namespace Sytazo.Mathematics.Adsorb;

public class PointToPointsMathematicsAdsorbMove
{
    public List<(Point Point, Vector? MoveVector, bool IsAdsorbed)> PointToPointsSuggestMove(IPointMove pointMove, List<Point> prosceniumPointList, IPointAdsorbMoveThreshold pointAdsorbMoveThreshold, double adsorbDistanceSquare)
    {
        var results = new List<(Point Point, Vector? MoveVector, bool IsAdsorbed)>();
        prosceniumPointList.ForEach(point =>
        {
            var vector = PointToPointSuggestMove(pointMove, point, pointAdsorbMoveThreshold, adsorbDistanceSquare, out var isAdsorbed);
            // Only adsorbed or matched targets are kept, in input order.
            if (isAdsorbed || vector != null)
            {
                results.Add((point, vector, isAdsorbed));
            }
        });
        return results;
    }

    [UsedImplicitly]
    public Vector? PointToPointSuggestMove(IPointMove pointMove, Point prosceniumPoint,
        IPointAdsorbMoveThreshold pointAdsorbMoveThreshold,
        double adsorbDistanceSquare)
    {
        return PointToPointSuggestMove(pointMove, prosceniumPoint, pointAdsorbMoveThreshold, adsorbDistanceSquare,
            out _);
    }
    [UsedImplicitly]
    public Vector? PointToPointSuggestMove(IPointMove pointMove, Point prosceniumPoint,
        IPointAdsorbMoveThreshold pointAdsorbMoveThreshold,
        double adsorbDistanceSquare, out bool isAdsorbed)
    {
        if (pointMove.Point.NearlyEquals(prosceniumPoint))
        {
            isAdsorbed = true;
            return null;
        }

        // The range test below is inclusive, so a squared distance equal to adsorbDistanceSquare
        // still passes.
        isAdsorbed = false;

        //判断两点之间的路程是否在范围内
        if (GetPointToPointLengthSquare(pointMove.Point, prosceniumPoint) > adsorbDistanceSquare)
        {
            return null;
        }

        var v1 = pointMove.Vector;
        var v2 = new Vector(prosceniumPoint.X - pointMove.Point.X, prosceniumPoint.Y - pointMove.Point.Y);
        // This is a quick rejection when both components of the move and of the gap have opposite
        // signs, for example move (-1,-1) and gap (2,2). Opposing pairs on an axis, such as (-1,0)
        // and (1,0), fall through to the angle test.
        if (v1.X<0 && v1.Y < 0 && v2.X > 0 && v2.Y > 0)
        {
            return null;
        }

        if (v1.X>0 && v1.Y>0 && v2.X<0 && v2.Y<0)
        {
            return null;
        }

        //判断夹角是否在范围内
        if (Math.Abs(Vector.AngleBetween(v1, v2)) <= pointAdsorbMoveThreshold.Alpha)
        {
            // Because the angle is taken as an absolute value, the target may lie on either side
            // of the move line.
            return v2;
        }

        return null;
    }


    /// <summary>
    /// 获得两个点距离的平方
    /// </summary>
    /// <param name="a">A</param>
    /// <param name="b">B</param>
    /// <returns>距离的平方</returns>
    [PublicAPI]
    public double GetPointToPointLengthSquare(Point a, Point b)
    {
        // When each coordinate is within 1e-5 the distance is 0, as for (0,0) and (0.000001,0);
        // otherwise (0,0) and (3,4) give 25.
        if (NearlyEquals(a.X, b.X, 1e-5) && NearlyEquals(a.Y, b.Y, 1e-5))
        {
            return 0; // 两个点无限接近，长度为零
        }
        //两点之间的距离，勾股定理
        return Math.Pow(a.X-b.X,2) +Math.Pow(a.Y - b.Y, 2);
    }

    /// <summary>
    /// The comparison is strict, so a difference exactly equal to the tolerance is not nearly
    /// equal.
    /// </summary>
    public static bool NearlyEquals(double d1, double d2, double tolerance = 1e-5)
    {
        return Math.Abs(d1 - d2) < tolerance;
    }
}
