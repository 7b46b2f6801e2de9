using System.Collections.Generic;
using System.Linq;
using Sytazo.Mathematics.Adsorb.Numerics;

namespace Sytazo.Mathematics.Adsorb.Core
{
    /// <summary>
    /// 图元吸附返回结果的封装
    /// </summary>
    public class AdsorptionResult
    {
        /// <summary>
        /// 是否有图元被吸附
        /// </summary>
        public bool IsAdsorbed => AdsorbedSegments.Any();

        /// <summary>
        /// 吸附到的图元
        /// </summary>
        public Segment AdsorbingSegment { get; internal set; }

        /// <summary>
        /// 吸附到图元时需要额外移动的位置
        /// </summary>
        public Matrix? TranslateMatrix { get; internal set; }

        /// <summary>
        /// 吸附到图元时需要额外旋转的角度
        /// </summary>
        public Matrix? RotateMatrix { get; internal set; }

        /// <summary>
        /// 吸附到图元时需要额外旋转平移的距离
        /// </summary>
        public Matrix? RotateTranslateMatrix { get; internal set; }

        /// <summary>
        /// 被吸附到的目标图元列表
        /// </summary>
        public List<Segment> AdsorbedSegments { get; internal set; } = new List<Segment>();
    }
}
