using Sytazo.Diagnostics.Annotations;

namespace Sytazo.Mathematics.Adsorb.Core
{
    /// <summary>
    /// 图元移动时的矩阵
    /// </summary>
    public class MovementMatrix
    {
        /// <summary>
        /// 变换矩阵
        /// </summary>
        [NotNull]
        public Matrix Matrix { get; set; }

        /// <summary>
        /// 作用中心位置
        /// 资料参考https://www.w3school.com.cn/svg/svg_transform_matrix_rotate.asp
        /// </summary>
        [NotNull]
        public Point Origin { get; set; }
    }
}
