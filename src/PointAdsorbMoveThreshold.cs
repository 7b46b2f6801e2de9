/*
 * Angle limit Alpha, default 0.2, plus one shared mutable static default instance.
 */
namespace Sytazo.Mathematics.Adsorb;

public class PointAdsorbMoveThreshold : IPointAdsorbMoveThreshold
{
    public double Alpha { get; set; } = 0.2;

    public static PointAdsorbMoveThreshold DefaultAdsorbMoveThreshold { get; } = new();
}
