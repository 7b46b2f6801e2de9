using System.Collections.Generic;
using System.Linq;

namespace Sytazo.Mathematics.Adsorb.Core
{
    /// <summary>
    /// 可吸附与被吸附的图元
    /// </summary>
    public abstract class Segment
    {
        /// <summary>
        /// The thresholds of the current adsorption; AdsorptionProvider.Adsorb sets them.
        /// </summary>
        internal AdsorptionSettings Settings { get; set; } = new AdsorptionSettings();

        /// <summary>
        /// The targets of the current adsorption: every target line, and every target point and line end.
        /// </summary>
        protected Proscenium AdsorbleSegments { get; private set; }

        /// <summary>
        /// Snaps this segment onto the targets; a null movement means it did not move.
        /// </summary>
        public AdsorptionResult AdsorbTo(List<Segment> adsorbleSegments, MovementMatrix movement, double adsorbDistance)
        {
            var lines = adsorbleSegments.OfType<Line>().ToList();
            AdsorbleSegments = new Proscenium
            {
                Lines = lines.Select(line => line.GetStruct()).ToList(),
                Points = adsorbleSegments.OfType<Point>().Select(point => point.GetStruct())
                    .Concat(lines.SelectMany(line => new[] { line.Point1.GetStruct(), line.Point2.GetStruct() })).ToList()
            };
            movement ??= new MovementMatrix { Matrix = Matrix.GetUnitMatrix(), Origin = new Point(0, 0) };
            return AdsorbToInner(movement, adsorbDistance);
        }

        /// <summary>
        /// Snaps this segment, dragged by the movement, onto AdsorbleSegments.
        /// </summary>
        protected abstract AdsorptionResult AdsorbToInner(MovementMatrix movement, double adsorbDistance);
    }
}
