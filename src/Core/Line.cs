/*
 * A two-point segment that adsorbs by translation and, for nearly parallel targets, by rotation.
 * AdsorbByMove runs a point pass and a line pass over AdsorbleSegments, each reduced to an
 * InternalResult, then GetMoveAdsorptionResult merges them: every touching target is listed and
 * the shortest suggested move becomes TranslateMatrix. The line pass also builds
 * RotateTranslateMatrix from non-parallel lines whose angle is within Settings.RotateThreshold,
 * pivoting on a point chosen by GetOriginPoint. Distances reach the calculators squared.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using Sytazo.Mathematics.Adsorb.Numerics;
using Point = Sytazo.Mathematics.Adsorb.Core.Point;

namespace Sytazo.Mathematics.Adsorb.Core;

/// <summary>
/// 直线类
/// </summary>
[DebuggerDisplay("Point1:{Point1.X},{Point1.Y};Point2:{Point2.X},{Point2.Y}")]
public class Line : Segment
{
    /// <summary>
    /// 直线的构成点1
    /// </summary>
    public Point Point1 { get; }

    /// <summary>
    /// 直线的构成点2
    /// </summary>
    public Point Point2 { get; }

    ///<inheritdoc/>
    public Line(Point point1, Point point2)
    {
        Point1 = point1;
        Point2 = point2;
    }

    internal LineSegment GetStruct()
    {
        // Converts to the Numerics struct form the calculators work on.
        return new LineSegment(Point1.GetStruct(), Point2.GetStruct());
    }

    internal LineSegmentMove GetLineSegmentMove(MovementMatrix movement)
    {
        // Only OffsetX and OffsetY of the matrix become the drag vector; any rotation or scale in
        // movement.Matrix is not part of the move handed to the calculators.
        return new LineSegmentMove(new Vector(movement.Matrix.OffsetX, movement.Matrix.OffsetY), GetStruct());
    }

    ///<inheritdoc/>
    protected override AdsorptionResult AdsorbToInner(MovementMatrix movement, double adsorbDistance)
    {
        return AdsorbByMove(movement, adsorbDistance);
    }

    /// <summary>
    /// 通过移动进行吸附,直线端点可被吸附到，直线可被吸附到，直线吸附处理
    /// </summary>
    /// <param name="movement"></param>
    /// <param name="adsorbDistance"></param>
    /// <returns></returns>
    protected virtual AdsorptionResult AdsorbByMove(MovementMatrix movement, double adsorbDistance)
    {
        var lineSegementToPointVector = GetLineSegementToPointVector(movement, adsorbDistance);
        // The rotation threshold is converted from degrees to radians, so the default 3 becomes
        // about 0.0524.
        var lineSegementToLineSegementVector = GetLineSegementToLineSegementVector(movement, adsorbDistance, Settings.RotateThreshold / 180 * Math.PI, out var matrix);
        // Order matters on ties: the merge keeps the earlier result when moves are equal, so the
        // point pass wins over the line pass.
        var result = GetMoveAdsorptionResult(new List<InternalResult>
        {
            lineSegementToPointVector, 
            lineSegementToLineSegementVector
        });
        // The rotate-translate matrix comes from the line pass alone and is null when no line
        // qualified for rotation.
        result.RotateTranslateMatrix = matrix;
        return result;
    }

    /// <summary>
    /// All adsorbed targets are concatenated, and the shortest non-null suggested vector picks
    /// AdsorbingSegment and TranslateMatrix. Example: vectors (3,4) of length 5 and (0,2) of length
    /// 2 give a translation of (0,2) with the second result's segment. With no vector at all, both
    /// stay null.
    /// </summary>
    internal static AdsorptionResult GetMoveAdsorptionResult(List<InternalResult> results)
    {
        var result = new AdsorptionResult();
        Vector? moveVector = null;
        results.ForEach(internalResult =>
        {
            result.AdsorbedSegments.AddRange(internalResult.AdsorbedSegments);
            if (internalResult.SuggestVector == null)
            {
                return;
            }
            // The strict comparison keeps the first of equal-length suggestions.
            if (moveVector == null || moveVector.Value.Length > internalResult.SuggestVector.Value.Length)
            {
                result.AdsorbingSegment = internalResult.AdsorbingSegment;
                moveVector = internalResult.SuggestVector;
            }
        });
        if (moveVector != null)
        {
            result.TranslateMatrix = Matrix.GetTranslateMatrix(moveVector.Value.X, moveVector.Value.Y);
        }
        return result;
    }

    private InternalResult GetLineSegementToPointVector(MovementMatrix movement, double adsorbDistance)
    {
        var caculater = new LineSegmentToPointsMathematicsAdsorbMove();
        var lineMove = GetLineSegmentMove(movement);
        var points = AdsorbleSegments.Points;
        // The calculator receives the distance squared; a distance of 5 becomes 25.
        var adsorbDistanceSquare = adsorbDistance * adsorbDistance;
        var suggestMoveTuple = caculater.LineSegmentToPointsSuggestMove(lineMove, points, adsorbDistanceSquare);
        // Touching points are listed, and the nearest point reachable by a move becomes the
        // suggestion.
        return InternalResult.FromCandidates(suggestMoveTuple, point => point.ToCorePoint());
    }

    private InternalResult GetLineSegementToLineSegementVector(MovementMatrix movement, double adsorbDistance)
    {
        var caculater = new LineSegmentToLineSegmentsMathematicsAdsorbMove();
        var lineMove = GetLineSegmentMove(movement);
        var lines = AdsorbleSegments.Lines;
        var adsorbDistanceSquare = adsorbDistance * adsorbDistance;
        var suggestMoveTuple = caculater.LineSegmentToLineSegmentsSuggestMove(lineMove, lines, adsorbDistanceSquare, Settings.LineCoincideThreshold);
        return InternalResult.FromCandidates(suggestMoveTuple, line => line.ToCoreLine());
    }


    /// <summary>
    /// Parallel target lines yield translation suggestions, while non-parallel ones within the
    /// angle threshold may yield a rotation plus a translation, reported through
    /// rotateTranslateMatrix. Only parallel lines feed the returned InternalResult.
    /// </summary>
    private InternalResult GetLineSegementToLineSegementVector(MovementMatrix movement, double adsorbDistance, double radianThreshold, out Matrix? rotateTranslateMatrix)
    {
        // Angles are compared through cosines: for 3°, a line is kept while its cos is at least
        // about 0.99863.
        var cosThreshold = Math.Cos(radianThreshold);
        var caculater = new LineSegmentToLineSegmentsMathematicsAdsorbMove();
        var lineMove = GetLineSegmentMove(movement);
        var lines = AdsorbleSegments.Lines;
        var adsorbDistanceSquare = adsorbDistance * adsorbDistance;
        // Its intersections with target segments or their lines supply the candidate pivot points.
        var parallelogram = new LineMoveParallelogram(lineMove, adsorbDistanceSquare);
        var segments = new List<Segment>();
        Vector? moveVector = null;
        Segment suggestSegment = null;
        Matrix? resultMatrix = null;
        double? resultMoveLength = null;
        lines.ForEach(segment =>
        {
            if (lineMove.Line.Line.AreParallel(segment.Line))
            {
                var suggestMove = caculater.LineSegmentToLineSegmentSuggestMove(lineMove, segment, adsorbDistanceSquare, Settings.LineCoincideThreshold, out bool isAdsorbed);
                if (isAdsorbed)
                {
                    segments.Add(segment.ToCoreLine());
                }
                // The first parallel line is taken even if its suggestion is null; later lines
                // replace it only with a strictly shorter non-null move.
                if (moveVector == null)
                {
                    moveVector = suggestMove;
                    suggestSegment = segment.ToCoreLine();
                }
                else if (suggestMove != null && suggestMove.Value.Length < moveVector.Value.Length)
                {
                    moveVector = suggestMove;
                    suggestSegment = segment.ToCoreLine();
                }
            }
            else
            {
                // A cos below the threshold means the angle between the lines exceeds
                // RotateThreshold, so the line is skipped.
                var (cos, sin) = lineMove.Line.Line.GetAngleTrigonometricValue(segment.Line);
                if (cos < cosThreshold)
                {
                    return;
                }
                var intersections = parallelogram.GetIntersections(segment);
                (Numerics.Point Point, Vector? MoveVector, bool IsAdsorbed)? onePointResult = null;
                // When the segment gives no intersections, the target's full line is cut instead;
                // if that chord holds both endpoints, those endpoints become the pivot candidates.
                if (!intersections.Any())
                {
                    var intersectionsWithLine = parallelogram.GetIntersections(segment.Line);
                    if (intersectionsWithLine.Count == 2)
                    {
                        var ls = new LineSegment(intersectionsWithLine[0], intersectionsWithLine[1]);
                        if (ls.Contains(segment.Point1) && ls.Contains(segment.Point2))
                        {
                            intersections = new List<Numerics.Point> { segment.Point1, segment.Point2 };
                            onePointResult = GetOriginPoint(intersections, lineMove, adsorbDistanceSquare);
                        }
                    }
                }
                else
                {
                    // The squared distance handed to GetOriginPoint here is enlarged by 5 compared
                    // with the contained-endpoints branch.
                    onePointResult = GetOriginPoint(intersections, lineMove, adsorbDistanceSquare + 5);
                }

                if (onePointResult != null)
                {
                    var translateMatrix = Matrix.GetUnitMatrix();
                    var point = onePointResult.Value.Point;
                    var moveLength = 0d;

                    // A pivot already touching needs no translation and counts as length 0, so it
                    // beats any pivot that needs a move.
                    if (!onePointResult.Value.IsAdsorbed)
                    {
                        // GetOriginPoint returns a non-touching candidate only from those that
                        // have a move vector.
                        var vector = onePointResult.Value.MoveVector ?? throw new ArgumentException($"此处的{onePointResult}不可被吸附，旋转中心计算出现错误");
                        translateMatrix = Matrix.GetTranslateMatrix(vector.X, vector.Y);
                        moveLength = vector.Length;
                    }
                    // These opposite translations between movement.Origin and the pivot wrap the
                    // rotation, which GetRotateMatrix builds from cos and the negated sin of the
                    // angle between the lines.
                    var transformMatrix = Matrix.GetTranslateMatrix(movement.Origin.X - point.X, movement.Origin.Y - point.Y);
                    var transformInverseMatrix = Matrix.GetTranslateMatrix(point.X - movement.Origin.X, point.Y - movement.Origin.Y);
                    //平移（-M1.x,-M1.y)=> 旋转 ((cos,sin)) => 平移 (M1.x,M1.y)
                    var matrix = Matrix.GetRotateMatrix(cos, -sin);
                    // The line needing the shortest move decides the matrix; on equal moves the
                    // earlier line in list order wins.
                    if (resultMoveLength == null || moveLength < resultMoveLength)
                    {
                        resultMoveLength = moveLength;
                        // The snapping translation comes first in the product, followed by the
                        // wrapped rotation.
                        resultMatrix = translateMatrix * transformMatrix * matrix * transformInverseMatrix;
                    }
                }
            }
        });
        // Stays null unless some non-parallel line within the threshold produced a pivot.
        rotateTranslateMatrix = resultMatrix;
        return new InternalResult
        {
            AdsorbedSegments = segments,
            AdsorbingSegment = suggestSegment,
            SuggestVector = moveVector
        };
    }

    /// <summary>
    /// 使用多点共点模式找出最合适的点,第三个返回值表示是否共点
    /// </summary>
    /// <param name="intersections"></param>
    /// <param name="lineSegmentMove"></param>
    /// <param name="adsorbDistanceSquare"></param>
    /// <exception cref="ArgumentException"></exception>
    private (Numerics.Point Point, Vector? MoveVector, bool IsAdsorbed) GetOriginPoint(List<Numerics.Point> intersections, LineSegmentMove lineSegmentMove, double adsorbDistanceSquare)
    {
        var points = new LineSegmentToPointsMathematicsAdsorbMove();
        // Each intersection is treated as a point target for the moving line.
        var canPointMoveTuple = points.LineSegmentToPointsSuggestMove(lineSegmentMove, intersections, adsorbDistanceSquare);

        // A touching point is preferred over any movable one, the first in list order winning.
        var mayEqual = canPointMoveTuple.Where(candidate => candidate.IsAdsorbed).ToList();

        if (mayEqual.Any())
        {
            return mayEqual.First();
        }

        // Otherwise the shortest move wins; with none available, an ArgumentException listing the
        // intersections, move vector, both endpoints and squared distance is thrown and is not
        // caught anywhere in this class.
        var availiableTuple = canPointMoveTuple.Where(candidate => candidate.MoveVector != null).OrderBy(candidate => candidate.MoveVector!.Value.Length).ToList();
        if (!availiableTuple.Any())
        {
            //投影点无法吸附
            var intersectionPoints = new StringBuilder();
            intersections.ForEach(point => intersectionPoints.AppendLine($"intersections:point:({point.X},{point.Y})"));
            intersectionPoints.AppendLine($"lineSegmentMove:vector:({lineSegmentMove.Vector.X},{lineSegmentMove.Vector.Y})");
            intersectionPoints.AppendLine($"lineSegmentMove:Line:Point1:({lineSegmentMove.Line.Point1.X},{lineSegmentMove.Line.Point1.Y})");
            intersectionPoints.AppendLine($"lineSegmentMove:Line:Point2:({lineSegmentMove.Line.Point2.X},{lineSegmentMove.Line.Point2.Y})");
            intersectionPoints.AppendLine($"adsorbDistanceSquare:({adsorbDistanceSquare})");
            throw new ArgumentException($"没有找到符合的旋转中心,{intersectionPoints}");
        }
        else
        {
            return availiableTuple.First();
        }
    }
}
