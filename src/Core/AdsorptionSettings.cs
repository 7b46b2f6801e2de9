/*
 * Holds the thresholds a segment reads while adsorbing; Line treats RotateThreshold as degrees, so
 * the default 3 means 3°.
 */
namespace Sytazo.Mathematics.Adsorb.Core
{
    internal class AdsorptionSettings
    {
        public IPointAdsorbMoveThreshold PointMoveThreshold { get; set; } = PointAdsorbMoveThreshold.DefaultAdsorbMoveThreshold;

        public double RotateThreshold { get; set; } = 3;

        public double LineCoincideThreshold { get; set; } = 0.01;
    }
}
