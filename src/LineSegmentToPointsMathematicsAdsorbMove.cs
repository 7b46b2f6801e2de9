/*
 * Suggests the vector that moves a segment onto fixed points. Each point is traced back against
 * the move direction to the segment. If the trace meets the segment within range and the point
 * lies ahead of the move, the gap becomes the suggestion.
 */
using System;
using System.Collections.Generic;
using Sytazo.Mathematics.Adsorb.Numerics;

namespace Sytazo.Mathematics.Adsorb;

public class LineSegmentToPointsMathematicsAdsorbMove
{
    public List<(Point Point, Vector? MoveVector, bool IsAdsorbed)> LineSegmentToPointsSuggestMove(LineSegmentMove lineSegmentMove, List<Point> prosceniumPointList, double adsorbDistanceSquare)
    {
        var results = new List<(Point Point, Vector? MoveVector, bool IsAdsorbed)>();
        prosceniumPointList.ForEach(point =>
        {
            var vector = LineSegmentToPointSuggestMove(lineSegmentMove, point, adsorbDistanceSquare, out var isAdsorbed);
            if (isAdsorbed || vector != null)
            {
                results.Add((point, vector, isAdsorbed));
            }
        });
        return results;
    }

    public Vector? LineSegmentToPointSuggestMove(LineSegmentMove lineSegmentMove, Point prosceniumPoint, double adsorbDistanceSquare)
    {
        return LineSegmentToPointSuggestMove(lineSegmentMove, prosceniumPoint, adsorbDistanceSquare, out _);
    }

    public Vector? LineSegmentToPointSuggestMove(LineSegmentMove lineSegmentMove, Point prosceniumPoint, double adsorbDistanceSquare, out bool isAdsorbed)
    {
        // A point already on the segment counts as adsorbed and gets no vector.
        if (lineSegmentMove.Line.Contains(prosceniumPoint))
        {
            isAdsorbed = true;
            return null;
        }

        isAdsorbed = false;
        var l = new LineEquation(prosceniumPoint, lineSegmentMove.NegateVector);
        var p = l.GetIntersectionWithLineSegment(lineSegmentMove.Line);
        // The test is strict, so a point exactly at the adsorb distance is skipped. Example:
        // segment (0,0)-(10,0), vector (0,5), point (4,1) and adsorbDistanceSquare 4 give the hit
        // (4,0) at squared distance 1, and the result is (0,1).
        if (p != null && p.Value.SquaredDistanceToPoint(prosceniumPoint) < adsorbDistanceSquare)
        {
            var v = new Vector(p.Value, prosceniumPoint);
            // This rejects points that lie behind the move.
            if (v.IsSameDirection(lineSegmentMove.Vector))
            {
                return v;
            }
        }

        return null;
    }
}
