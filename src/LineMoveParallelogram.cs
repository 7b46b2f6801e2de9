/*
 * Builds the region a segment sweeps when it travels the adsorb distance along its move direction,
 * and tests fixed geometry against it. The constructor offsets both endpoints by that distance
 * along the unit move vector and names the corners A, B, C, D in order around the shape. It keeps
 * four edges: the two side edges traced by the endpoints, the far edge and the original segment.
 * IntersectionContain turns a hit into a travel distance, while the two GetIntersections overloads
 * collect edge hits for a segment or for an infinite line.
 */
using System;
using System.Collections.Generic;
using Sytazo.Mathematics.Adsorb.Numerics;

namespace Sytazo.Mathematics.Adsorb;

public class LineMoveParallelogram
{
    /// <summary>
    /// adsorbDistanceSquare must not be negative, or Math.Sqrt yields NaN and every offset point
    /// becomes NaN. Example: segment (0,0)-(10,0), vector (0,5) and adsorbDistanceSquare 4 give
    /// distance 2 and far corners (0,2) and (10,2).
    /// </summary>
    public LineMoveParallelogram(LineSegmentMove lineSegmentMove, double adsorbDistanceSquare)
    {
        this.LineSegmentMove = lineSegmentMove;
        this.AdsorbDistance = Math.Sqrt(adsorbDistanceSquare);
        var vector = lineSegmentMove.Vector.Normalize();
        var x = this.AdsorbDistance * vector.X;
        var y = this.AdsorbDistance * vector.Y;
        this.Point1 = new Point(lineSegmentMove.Line.Point1.X + x, lineSegmentMove.Line.Point1.Y + y);
        this.Point2 = new Point(lineSegmentMove.Line.Point2.X + x, lineSegmentMove.Line.Point2.Y + y);

        this.A = lineSegmentMove.Line.Point1;
        this.B = lineSegmentMove.Line.Point2;
        this.C = this.Point2;
        this.D = this.Point1;
        //得到向量ABCD
        this.AB = new Vector(this.A, this.B);
        this.AD = new Vector(this.A, this.D);
        this.BC = new Vector(this.B, this.C);
        this.BA = new Vector(this.B, this.A);
        this.CD = new Vector(this.C, this.D);
        this.CB = new Vector(this.C, this.B);
        this.DA = new Vector(this.D, this.A);
        this.DC = new Vector(this.D, this.C);

        // Line1 and Line2 are the paths of Point1 and Point2, Line3 is the far edge and Line4 is
        // the segment itself; the methods below rely on this numbering.
        this.Line1 = new LineSegment(lineSegmentMove.Line.Point1, this.Point1);
        this.Line2 = new LineSegment(lineSegmentMove.Line.Point2, this.Point2);
        this.Line3 = new LineSegment(this.Point1, this.Point2);
        this.Line4 = new LineSegment(lineSegmentMove.Line.Point1, lineSegmentMove.Line.Point2);
    }

    public Point D { get; set; }

    public Point C { get; set; }
    public Point B { get; set; }
    public Point A { get; set; }
    private Point Point2 { get; set; }
    private Point Point1 { get; set; }
    private LineSegment Line1 { get; }
    private LineSegment Line2 { get; }
    private LineSegment Line3 { get; }
    private LineSegment Line4 { get; }

    /// <summary>
    /// Returns how far the moving segment travels before touching the given segment, or null. It
    /// intersects the target's infinite line with the side edges, and a hit inside the target gives
    /// the distance from that side's endpoint. If neither hit is inside, the target may sit between
    /// the sides, which is checked by whether the span between the two hits holds a target
    /// endpoint. With the constructor example and target (3,1)-(6,1), the hits (0,1) and (10,1)
    /// fall outside the target, the span holds (3,1), and the result is 1.
    /// </summary>
    public double? IntersectionContain(LineSegment line)
    {
        var p1 = line.Line.GetIntersectionWithLineSegment(this.Line1);
        // When the first side edge reports no hit, the search ends here and the second edge is
        // never tried.
        if (p1 == null)
        {
            return null;
        }

        if (line.Contains(p1.Value))
        {
            return p1.Value.DistanceToPoint(this.LineSegmentMove.Line.Point1);
        }

        var p2 = line.Line.GetIntersectionWithLineSegment(this.Line2);
        if (p2 == null)
        {
            return null;
        }

        if (line.Contains(p2.Value))
        {
            return p2.Value.DistanceToPoint(this.LineSegmentMove.Line.Point2);
        }

        var l = new LineSegment(p1.Value, p2.Value);
        if (l.Contains(line.Point1) || l.Contains(line.Point2))
        {
            return p1.Value.DistanceToPoint(this.LineSegmentMove.Line.Point1);
        }

        return null;
    }

    /// <summary>
    /// Hits are appended in edge order Line1, Line2, Line3, Line4, and the list is empty when
    /// nothing meets.
    /// </summary>
    public List<Point> GetIntersections(LineSegment lineSegment)
    {
        var points = new List<Point>();
        void GetIntersection(LineSegment line)
        {
            var p = LineSegment.Intersect(lineSegment, line);
            if (p.HasValue)
            {
                points.Add(p.Value);
            }
        }

        GetIntersection(this.Line1);
        GetIntersection(this.Line2);
        GetIntersection(this.Line3);
        GetIntersection(this.Line4);

        return points;
    }

    /// <summary>
    /// Uses the same collection order as above, but tests an infinite line instead of a segment.
    /// </summary>
    public List<Point> GetIntersections(LineEquation lineEquation)
    {
        var points = new List<Point>();
        void GetIntersection(LineSegment line)
        {
            var p = lineEquation.GetIntersectionWithLineSegment(line);
            if (p.HasValue)
            {
                points.Add(p.Value);
            }
        }

        GetIntersection(this.Line1);
        GetIntersection(this.Line2);
        GetIntersection(this.Line3);
        GetIntersection(this.Line4);

        return points;
    }

    private Vector AB { get; }
    private Vector AD { get; }
    private Vector BC { get; }
    private Vector BA { get; }
    private Vector CD { get; }
    private Vector CB { get; }
    private Vector DA { get; }
    private Vector DC { get; }

    private LineSegmentMove LineSegmentMove { get; set; }

    /// <summary>
    /// LineSegmentMove reads this to tell whether a cached instance matches a newly requested
    /// distance.
    /// </summary>
    public double AdsorbDistance { get; private set; }
}
