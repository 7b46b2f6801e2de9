/*
 * Suggester for moving segments against points; its SuggestMove returns the default Vector.
 */
using Sytazo.Diagnostics.Annotations;
using Sytazo.Mathematics.Adsorb.Numerics;

namespace Sytazo.Mathematics.Adsorb;

[PublicAPI]
public class LineSegmentToPoints : LineSegmentAdsorbMove
{
    public override Vector SuggestMove()
    {
        return default;
    }
}
