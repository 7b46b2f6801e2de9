/*
 * Holds a segment and its move vector, with the negated vector precomputed and one parallelogram
 * cached for the last adsorb distance.
 */
using System;
using Sytazo.Mathematics.Adsorb.Numerics;

namespace Sytazo.Mathematics.Adsorb;

public class LineSegmentMove : ILineSegmentMove
{
    public LineSegmentMove(Vector vector, LineSegment line)
    {
        Vector = vector;
        Line = line;
        NegateVector = Vector.GetNegate();
    }

    internal Vector NegateVector { get; }

    private LineMoveParallelogram Parallelogram { get; set; }
    public Vector Vector { get; }
    public LineSegment Line { get; }

    public LineMoveParallelogram GetParallelogram(double adsorbDistanceSquare)
    {
        // Rebuilds when no cache exists or when its distance differs from
        // sqrt(adsorbDistanceSquare) beyond IsClose's 0.0001 tolerance; for example, a cache built
        // at 4 (distance 2) is rebuilt when 9 (distance 3) is asked.
        if (this.Parallelogram == null || !this.Parallelogram.AdsorbDistance.IsClose(Math.Sqrt(adsorbDistanceSquare), 0.0001))
        {
            this.Parallelogram = new LineMoveParallelogram(this, adsorbDistanceSquare);
        }

        return this.Parallelogram;
    }
}
