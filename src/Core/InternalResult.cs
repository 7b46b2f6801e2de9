using System.Collections.Generic;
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
    }
}
