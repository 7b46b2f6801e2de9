/*
 * Suggests the vector that carries a moving segment onto fixed segments. Only parallel pairs are
 * handled. Near-coincident lines count as already adsorbed, while lines within range ask the
 * move's cached parallelogram for a travel distance, and that distance scales the unit move
 * vector. The list method applies this to every target and keeps only those that adsorb or get a
 * vector.
 */
using System;
using System.Collections.Generic;
using Sytazo.Mathematics.Adsorb.Numerics;

namespace Sytazo.Mathematics.Adsorb;

public class LineSegmentToLineSegmentsMathematicsAdsorbMove
{
    public List<(LineSegment Line, Vector? MoveVector, bool IsAdsorbed)> LineSegmentToLineSegmentsSuggestMove(LineSegmentMove lineSegmentMove, List<LineSegment> prosceniumLineList, double adsorbDistanceSquare, double lineCoincideThreshold)
    {
        var results = new List<(LineSegment Line, Vector? MoveVector, bool IsAdsorbed)>();
        prosceniumLineList.ForEach(line =>
        {
            var vector = LineSegmentToLineSegmentSuggestMove(lineSegmentMove, line, adsorbDistanceSquare, lineCoincideThreshold, out var isAdsorbed);
            // Misses are dropped, so the result may be shorter than the input, and its order
            // follows the input.
            if (isAdsorbed || vector != null)
            {
                results.Add((line, vector, isAdsorbed));
            }
        });
        return results;
    }

    public Vector? LineSegmentToLineSegmentSuggestMove(LineSegmentMove lineSegmentMove, LineSegment prosceniumLine, double adsorbDistanceSquare, double lineCoincideThreshold)
    {
        return LineSegmentToLineSegmentSuggestMove(lineSegmentMove, prosceniumLine, adsorbDistanceSquare, lineCoincideThreshold, out _);
    }

    public Vector? LineSegmentToLineSegmentSuggestMove(LineSegmentMove lineSegmentMove, LineSegment prosceniumLine, double adsorbDistanceSquare, double lineCoincideThreshold, out bool isAdsorbed)
    {
        if (lineSegmentMove.Line.Line.AreParallel(prosceniumLine.Line))
        {
            var distance = lineSegmentMove.Line.Line.GetDistanceWithLineSquare(prosceniumLine.Line);
            // The same value is compared with adsorbDistanceSquare below, so both thresholds apply
            // to one squared scale.
            if (distance != null && distance.Value.IsClose(0, lineCoincideThreshold))
            {
                isAdsorbed = true;
                return null;
            }

            isAdsorbed = false;
            if (distance != null && distance <= adsorbDistanceSquare)
            {
                // A parallel line in range can still give null when the sweep between the side
                // edges never reaches it, for example when it lies past either end of the segment.
                var c = lineSegmentMove.GetParallelogram(adsorbDistanceSquare).IntersectionContain(prosceniumLine);
                if (c != null)
                {
                    var v = lineSegmentMove.Vector.Normalize();
                    // Example: move vector (0,5) and travel 1 give (0,1).
                    return v * c.Value;
                }
            }
        }

        // Non-parallel targets and misses are never counted as adsorbed.
        isAdsorbed = false;
        return null;
    }
}
