/*
 * Holds an immutable coordinate pair as a segment that can be dragged and snapped. When dragged,
 * it converts itself to the numeric point struct and reads the drag from the movement's offset. It
 * then collects point candidates and line candidates against the squared reach and passes both
 * lists to Line.GetMoveAdsorptionResult, which builds the result.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Sytazo.Mathematics.Adsorb.Numerics;

namespace Sytazo.Mathematics.Adsorb.Core
{
    /// <summary>
    /// 点类
    /// </summary>
    [DebuggerDisplay("Point:{X},{Y}")]
    public class Point : Segment
    {
        ///<inheritdoc/>
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// 横坐标
        /// </summary>
        public double X { get; }

        /// <summary>
        /// 纵坐标
        /// </summary>
        public double Y { get; }

        internal Numerics.Point GetStruct()
        {
            return new Numerics.Point(X, Y);
        }

        /// <summary>
        /// Snaps the dragged point onto target points and lines; the shortest move wins.
        /// </summary>
        protected override AdsorptionResult AdsorbToInner(MovementMatrix movement, double adsorbDistance)
        {
            // Only the matrix offset is read as the drag; the movement's Origin and any rotation
            // part play no role for a point.
            var pointMove = new PointMove(GetStruct(), new Vector(movement.Matrix.OffsetX, movement.Matrix.OffsetY));
            // Candidates are compared by squared distance, so a reach of 3 becomes 9 here.
            var adsorbDistanceSquare = adsorbDistance * adsorbDistance;
            // Target points include every line end, so the end of a target line can win as a
            // point.
            var points = new PointToPointsMathematicsAdsorbMove().PointToPointsSuggestMove(pointMove, AdsorbleSegments.Points, Settings.PointMoveThreshold, adsorbDistanceSquare);
            var lines = new PointToLineSegmentsMathematicsAdsorbMove().PointToLineSegmentsSuggestMove(pointMove, AdsorbleSegments.Lines, adsorbDistanceSquare);
            return Line.GetMoveAdsorptionResult(new List<InternalResult>
            {
                InternalResult.FromCandidates(points, point => point.ToCorePoint()),
                InternalResult.FromCandidates(lines, line => line.ToCoreLine())
            });
        }
    }
}
