#pragma warning disable 1591
using System.Collections.Generic;
using Sytazo.Mathematics.Adsorb;
using Sytazo.Diagnostics.Annotations;

namespace Sytazo.Mathematics.Adsorb.Core
{
    /// <summary>
    /// 提供吸附操作相关功能的类
    /// </summary>
    public class AdsorptionProvider
    {
        /// <summary>
        /// 点吸附的移动容差值
        /// </summary>
        public double PointMoveTolerance 
        { 
            // The public tolerance reads and writes Alpha on this provider's own threshold object,
            // so setting it leaves other providers as they were.
            get => PointMoveThreshold.Alpha;
            set => PointMoveThreshold.Alpha = value;
        }

        internal IPointAdsorbMoveThreshold PointMoveThreshold { get; private set; } = new PointAdsorbMoveThreshold();

        /// <summary>
        /// 直线吸附的旋转阈值
        /// </summary>
        public double RotateThreshold { get; set; } = 3;

        /// <summary>
        /// 共线的阈值
        /// </summary>
        public double LineCoincideThreshold { get; set; } = 0.01;

        /// <summary>
        /// 提供一个可调节的吸附方法
        /// </summary>
        /// <param name="adsorbSegment">吸附图元</param>
        /// <param name="adsorbleSegments">可被吸附的图元源</param>
        /// <param name="movement">图元吸附时有进行移动，这个参数用来提供移动的信息,传null表示图元吸附没有移动</param>
        /// <param name="adsorbDistance">图元吸附的距离</param>
        /// <returns></returns>
        public virtual AdsorptionResult Adsorb(Segment adsorbSegment, List<Segment> adsorbleSegments, MovementMatrix movement, double adsorbDistance)
        {
            // Settings are written onto the segment before AdsorbTo runs, so the current
            // thresholds are in place for this call.
            adsorbSegment.Settings = GetSettings();
            return adsorbSegment.AdsorbTo(adsorbleSegments, movement, adsorbDistance);
        }

        internal AdsorptionSettings GetSettings()
        {
            // A new settings object is built on every call, so changes to the thresholds made
            // between calls apply to the next Adsorb.
            return new AdsorptionSettings()
            {
                PointMoveThreshold = PointMoveThreshold,
                RotateThreshold = RotateThreshold,
                LineCoincideThreshold = LineCoincideThreshold
            };
        }
    }
}
#pragma warning restore 1591
