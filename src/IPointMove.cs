using Sytazo.Mathematics.Adsorb.Numerics;

namespace Sytazo.Mathematics.Adsorb;

/// <summary>
/// A point being dragged: where it stands and the drag it follows.
/// </summary>
public interface IPointMove
{
    Vector Vector { get; }

    Point Point { get; }
}
