/*
 * A moved point with its move vector and the line along that move.
 */
using Sytazo.Mathematics.Adsorb.Numerics;

namespace Sytazo.Mathematics.Adsorb;

public class PointMove : IPointMove
{
    public PointMove(Point newPoint, Point oldPoint)
    {
        // The vector runs from old to new; for example, old (1,1) and new (4,5) give (3,4).
        this.Vector = new Vector(newPoint.X-oldPoint.X, newPoint.Y-oldPoint.Y);
        this.Point = newPoint;
        this.LineEquation = new LineEquation(oldPoint, newPoint);
    }
    public PointMove(Point point, Vector vector)
    {
        this.Vector = vector;
        this.Point = point;
        this.LineEquation = new LineEquation(point, vector);
    }

    public Vector Vector { get; }
    public Point Point { get; }
    public LineEquation LineEquation { get; }
}
