/*
 * Suggests the vector that carries a moving point onto fixed segments. It follows the point's own
 * move line to where it crosses each segment, and accepts the crossing when it is in range and
 * ahead of the point. The list method keeps only the targets that adsorb or get a vector.
 */
using System;
using System.Collections.Generic;
using Sytazo.Mathematics.Adsorb.Numerics;

namespace Sytazo.Mathematics.Adsorb;

public class PointToLineSegmentsMathematicsAdsorbMove
{
    public List<(LineSegment Line, Vector? MoveVector, bool IsAdsorbed)> PointToLineSegmentsSuggestMove(PointMove point, List<LineSegment> lineList, double adsorbDistanceSquare)
    {
        var results = new List<(LineSegment Line, Vector? MoveVector, bool IsAdsorbed)>();
        lineList.ForEach(line =>
        {
            var vector = PointToLineSegmentSuggestMove(point, line, adsorbDistanceSquare, out var isAdsorbed);
            if (isAdsorbed || vector != null)
            {
                results.Add((line, vector, isAdsorbed));
            }
        });
        return results;
    }

    public Vector? PointToLineSegmentSuggestMove(PointMove point, LineSegment line, double adsorbDistanceSquare)
    {
        return PointToLineSegmentSuggestMove(point, line, adsorbDistanceSquare, out _);
    }

    public Vector? PointToLineSegmentSuggestMove(PointMove point, LineSegment line, double adsorbDistanceSquare, out bool isAdsorbed)
    {
        // A point already on the segment is adsorbed and gets no vector.
        if (line.Contains(point.Point))
        {
            isAdsorbed = true;
            return null;
        }

        isAdsorbed = false;
        //获得垂线与目标线段的交点
        var p = point.LineEquation.GetIntersectionWithLineSegment(line);
        //距离小于最大距离
        if (p.HasValue && point.Point.SquaredDistanceToPoint(p.Value) <= adsorbDistanceSquare)
        {
            // The range check above is inclusive. Example: point (2,0) moved by (2,0), target
            // (5,-1)-(5,1) and adsorbDistanceSquare 16 give the crossing (5,0) at squared distance
            // 9, so the result is (3,0); a target at x = -1 gives (-3,0), which fails the
            // direction test.
            var v = new Vector(point.Point, p.Value);
            //方向一致
            if (point.Vector.IsSameDirection(v))
            {
                return v;
            }
        }

        return null;
    }
}
