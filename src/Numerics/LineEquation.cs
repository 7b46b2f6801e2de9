using System;

namespace Sytazo.Mathematics.Adsorb.Numerics;

/// <summary>
/// An unbounded line, held as a point on it and a direction along it.
/// </summary>
public struct LineEquation
{
    private readonly Point point;

    private readonly Vector direction;

    /// <summary>
    /// The line through both points.
    /// </summary>
    public LineEquation(Point point1, Point point2) : this(point1, new Vector(point1, point2))
    {
    }

    /// <summary>
    /// The line through the point along the direction.
    /// </summary>
    public LineEquation(Point point, Vector direction)
    {
        this.point = point;
        this.direction = direction;
    }

    /// <summary>
    /// Where this line crosses the segment, ends included within 1e-5; null when they are parallel,
    /// when it misses, or when this line has no direction.
    /// </summary>
    public Point? GetIntersectionWithLineSegment(LineSegment lineSegment)
    {
        var other = lineSegment.Line;
        var denominator = Cross(direction, other.direction);
        if (denominator == 0 || AreParallel(other))
        {
            return null;
        }

        var t = Cross(new Vector(point, other.point), other.direction) / denominator;
        var intersection = new Point(point.X + t * direction.X, point.Y + t * direction.Y);
        return lineSegment.Contains(intersection) ? intersection : null;
    }

    /// <summary>
    /// Whether the two lines are parallel, to within 1e-5 radians.
    /// </summary>
    public bool AreParallel(LineEquation other)
    {
        return Math.Sin(Vector.AngleBetween(direction, other.direction)).NearlyEquals(0);
    }

    /// <summary>
    /// The squared distance between two parallel lines; null when they are not parallel.
    /// </summary>
    public double? GetDistanceWithLineSquare(LineEquation other)
    {
        if (!AreParallel(other))
        {
            return null;
        }

        var distance = Cross(direction.Normalize(), new Vector(point, other.point));
        return distance * distance;
    }

    /// <summary>
    /// The cosine and sine of the signed angle that turns this line onto the other, the other's
    /// direction taken so that the cosine is not negative.
    /// </summary>
    public (double Cos, double Sin) GetAngleTrigonometricValue(LineEquation other)
    {
        var angle = Vector.AngleBetween(direction, other.direction);
        var (cos, sin) = (Math.Cos(angle), Math.Sin(angle));
        return cos < 0 ? (-cos, -sin) : (cos, sin);
    }

    private static double Cross(Vector vector1, Vector vector2)
    {
        return vector1.X * vector2.Y - vector1.Y * vector2.X;
    }
}
