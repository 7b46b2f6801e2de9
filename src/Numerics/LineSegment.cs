using System;

namespace Sytazo.Mathematics.Adsorb.Numerics;

/// <summary>
/// The segment between two points.
/// </summary>
public struct LineSegment
{
    public LineSegment(Point point1, Point point2)
    {
        Point1 = point1;
        Point2 = point2;
    }

    public Point Point1 { get; }

    public Point Point2 { get; }

    /// <summary>
    /// The unbounded line through both ends.
    /// </summary>
    public LineEquation Line => new LineEquation(Point1, Point2);

    /// <summary>
    /// Whether the point lies on the segment, ends included, within 1e-5.
    /// </summary>
    public bool Contains(Point point)
    {
        var direction = new Vector(Point1, Point2);
        var toPoint = new Vector(Point1, point);
        var t = Math.Clamp((toPoint.X * direction.X + toPoint.Y * direction.Y) / (direction.X * direction.X + direction.Y * direction.Y), 0, 1);
        var closest = new Point(Point1.X + t * direction.X, Point1.Y + t * direction.Y);
        return point.DistanceToPoint(closest).NearlyEquals(0);
    }

    /// <summary>
    /// Where the two segments cross, ends included; null when they miss or are parallel.
    /// </summary>
    public static Point? Intersect(LineSegment lineSegment1, LineSegment lineSegment2)
    {
        var point = lineSegment1.Line.GetIntersectionWithLineSegment(lineSegment2);
        return point.HasValue && lineSegment1.Contains(point.Value) ? point : null;
    }

    internal Core.Line ToCoreLine()
    {
        return new Core.Line(Point1.ToCorePoint(), Point2.ToCorePoint());
    }
}
