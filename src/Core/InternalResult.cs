/*
 * Reduces a list of per-target candidates from an adsorption calculation to one result. Every
 * candidate flagged as already touching is listed, and the candidate with the shortest non-null
 * move vector supplies the suggestion and its target, each converted through toSegment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytazo.Mathematics.Adsorb.Numerics;

namespace Sytazo.Mathematics.Adsorb.Core
{
    /// <summary>
    /// 内部使用返回结果的封装
    /// </summary>
    internal class InternalResult
    {
        /// <summary>
        /// 建议的移动位置
        /// </summary>
        public Vector? SuggestVector { get; set; }

        /// <summary>
        /// 吸附到的图元
        /// </summary>
        public Segment AdsorbingSegment { get; set; }

        /// <summary>
        /// 被吸附到的目标图元列表
        /// </summary>
        public List<Segment> AdsorbedSegments { get; set; }

        /// <summary>
        /// Lists the candidates already touching, and suggests the shortest move with its target.
        /// </summary>
        public static InternalResult FromCandidates<T>(List<(T Target, Vector? MoveVector, bool IsAdsorbed)> suggestMoveTuple, Func<T, Segment> toSegment)
        {
            var segments = new List<Segment>();
            // A touching candidate is listed whether or not it also carries a move vector.
            suggestMoveTuple.ForEach(candidate =>
            {
                if (candidate.IsAdsorbed)
                {
                    segments.Add(toSegment(candidate.Target));
                }
            });
            // Candidates without a vector are dropped first; if none remain, the default tuple is
            // used, so SuggestVector comes out null.
            var effectiveTuple = suggestMoveTuple.Where(tuple => tuple.MoveVector != null).OrderBy(tuple => tuple.MoveVector!.Value.Length).FirstOrDefault();
            return new InternalResult
            {
                AdsorbedSegments = segments,
                AdsorbingSegment = toSegment(effectiveTuple.Target),
                SuggestVector = effectiveTuple.MoveVector
            };
        }
    }
}
