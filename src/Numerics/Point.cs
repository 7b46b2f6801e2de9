using System;

namespace Sytazo.Mathematics.Adsorb.Numerics;

/// <summary>
/// A point of the plane.
/// </summary>
public struct Point
{
    public Point(double x, double y)
    {
        X = x;
        Y = y;
    }

    public double X { get; }

    public double Y { get; }

    /// <summary>
    /// Whether both coordinates are within 1e-5 of the other point's.
    /// </summary>
    public bool NearlyEquals(Point other)
    {
        return X.NearlyEquals(other.X) && Y.NearlyEquals(other.Y);
    }

    public double SquaredDistanceToPoint(Point other)
    {
        return (X - other.X) * (X - other.X) + (Y - other.Y) * (Y - other.Y);
    }

    public double DistanceToPoint(Point other)
    {
        return Math.Sqrt(SquaredDistanceToPoint(other));
    }

    internal Core.Point ToCorePoint()
    {
        return new Core.Point(X, Y);
    }
}
