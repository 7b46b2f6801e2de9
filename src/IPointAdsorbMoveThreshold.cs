namespace Sytazo.Mathematics.Adsorb;

/// <summary>
/// How far the direction to a target point may turn from the drag for the point to snap onto it.
/// </summary>
public interface IPointAdsorbMoveThreshold
{
    /// <summary>
    /// The largest absolute angle, in radians, between the drag and the direction to the target.
    /// </summary>
    double Alpha { get; set; }
}
