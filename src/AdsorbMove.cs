/*
 * Abstract base pairing a Proscenium with a SuggestMove that returns a vector.
 */
using Sytazo.Mathematics.Adsorb.Numerics;

namespace Sytazo.Mathematics.Adsorb;

public abstract class AdsorbMove
{
    public Proscenium Proscenium { get; set; }

    public abstract Vector SuggestMove();
}
