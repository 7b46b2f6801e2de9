/*
 * Base for segment suggesters, adding the moving segment to AdsorbMove's Proscenium.
 */
using Sytazo.Mathematics.Adsorb.Numerics;

namespace Sytazo.Mathematics.Adsorb;

public abstract class LineSegmentAdsorbMove : AdsorbMove
{
    public ILineSegmentMove LineSegmentMove { get; set; }
}
