using Sytazo.Mathematics.Adsorb.Numerics;

namespace Sytazo.Mathematics.Adsorb;

/// <summary>
/// A line segment being dragged: the segment and the drag it follows.
/// </summary>
public interface ILineSegmentMove
{
    Vector Vector { get; }

    LineSegment Line { get; }
}
