/*
 * Base for point suggesters: the moving point, a squared snap distance and an angle threshold that
 * starts as the shared default.
 */
namespace Sytazo.Mathematics.Adsorb;

public abstract class PointAdsorbMove : AdsorbMove
{
    public IPointMove PointMove { get; set; }

    public double AdsorbDistanceSquare { get; set; }

    public PointAdsorbMoveThreshold PointAdsorbMoveThreshold { get; set; } = PointAdsorbMoveThreshold.DefaultAdsorbMoveThreshold;
}
