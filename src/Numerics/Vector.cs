using System;

namespace Sytazo.Mathematics.Adsorb.Numerics;

/// <summary>
/// A displacement of the plane.
/// </summary>
public struct Vector
{
    public Vector(double x, double y)
    {
        X = x;
        Y = y;
    }

    /// <summary>
    /// The displacement that takes <paramref name="from"/> to <paramref name="to"/>.
    /// </summary>
    public Vector(Point from, Point to) : this(to.X - from.X, to.Y - from.Y)
    {
    }

    public double X { get; }

    public double Y { get; }

    public double Length => Math.Sqrt(X * X + Y * Y);

    /// <summary>
    /// The unit vector of the same direction; NaN for the zero vector, which has none.
    /// </summary>
    public Vector Normalize()
    {
        return new Vector(X / Length, Y / Length);
    }

    public Vector GetNegate()
    {
        return new Vector(-X, -Y);
    }

    /// <summary>
    /// Whether the other vector is parallel to this one and points the same way.
    /// </summary>
    public bool IsSameDirection(Vector other)
    {
        return AngleBetween(this, other).NearlyEquals(0);
    }

    /// <summary>
    /// The signed angle, in radians from -π to π, that turns <paramref name="vector1"/> onto
    /// <paramref name="vector2"/>, counter-clockwise positive; NaN when either is the zero vector.
    /// </summary>
    public static double AngleBetween(Vector vector1, Vector vector2)
    {
        var a = vector1.Normalize();
        var b = vector2.Normalize();
        return Math.Atan2(a.X * b.Y - a.Y * b.X, a.X * b.X + a.Y * b.Y);
    }

    public static Vector operator *(Vector vector, double scalar)
    {
        return new Vector(vector.X * scalar, vector.Y * scalar);
    }
}
