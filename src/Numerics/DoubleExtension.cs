namespace Sytazo.Mathematics.Adsorb.Numerics;

/// <summary>
/// Tolerant comparisons of doubles, through PointToPointsMathematicsAdsorbMove.NearlyEquals.
/// </summary>
public static class DoubleExtension
{
    /// <summary>
    /// Whether the two values differ by less than 1e-5.
    /// </summary>
    public static bool NearlyEquals(this double value, double other)
    {
        return PointToPointsMathematicsAdsorbMove.NearlyEquals(value, other);
    }

    /// <summary>
    /// Whether the two values differ by less than the tolerance.
    /// </summary>
    public static bool IsClose(this double value, double other, double tolerance)
    {
        return PointToPointsMathematicsAdsorbMove.NearlyEquals(value, other, tolerance);
    }
}
