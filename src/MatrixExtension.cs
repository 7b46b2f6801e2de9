/*
 * Classifies a 2D affine Matrix, read as M11, M12, M21, M22 with OffsetX and OffsetY, with every
 * comparison going through NearlyEquals. TryGetRotateTranslateMatrixCost splits a matrix into its
 * linear part and its offset, requires the linear part to pass IsNearlyRotateMatrix and the offset
 * to pass TryGetTranslateLength, and returns false with NaN costs otherwise.
 */
using System;
using Sytazo.Mathematics.Adsorb.Numerics;

namespace Sytazo.Mathematics.Adsorb
{
    /// <summary>
    /// 矩阵辅助静态扩展类
    /// </summary>
    public static class MatrixExtension
    {
        /// <summary>
        /// 近似旋转矩阵
        /// </summary>
        /// <param name="matrix"></param>
        /// <returns></returns>
        public static bool IsNearlyRotateMatrix(this Matrix matrix)
        {
            // Requires zero offsets, M11 = M22, M12 = −M21 and M11² + M12² = 1; for example (0.6,
            // 0.8, −0.8, 0.6, 0, 0) passes since 0.36 + 0.64 = 1, while any scaling fails the last
            // test.
            if (matrix.OffsetX.NearlyEquals(0) &&
                matrix.OffsetY.NearlyEquals(0) &&
                matrix.M11.NearlyEquals(matrix.M22) &&
                matrix.M12.NearlyEquals(-matrix.M21) &&
                (matrix.M11 * matrix.M11 + matrix.M12 * matrix.M12).NearlyEquals(1))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否平移矩阵
        /// </summary>
        /// <param name="matrix"></param>
        /// <returns></returns>
        public static bool IsNearlyTranslateMatrix(this Matrix matrix)
        {
            // Offsets are not checked, so any identity linear part passes whatever the
            // translation.
            if (matrix.M11.NearlyEquals(1) &&
                matrix.M22.NearlyEquals(1) &&
                matrix.M12.NearlyEquals(0) &&
                matrix.M21.NearlyEquals(0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 如果是平移矩阵获取平移距离
        /// </summary>
        /// <param name="matrix"></param>
        public static bool TryGetTranslateLength(this Matrix matrix, out double length)
        {
            if (!IsNearlyTranslateMatrix(matrix))
            {
                length = double.NaN;
                return false;
            }
            // Offsets (3, 4) give √25 = 5.
            var lengthSquare = matrix.OffsetX * matrix.OffsetX + matrix.OffsetY * matrix.OffsetY;
            length = Math.Sqrt(lengthSquare);
            return true;
        }

        /// <summary>
        /// 是否为旋转平移矩阵
        /// </summary>
        /// <param name="matrix"></param>
        /// <param name="translateCost"></param>
        /// <param name="rotateCost"></param>
        /// <returns></returns>
        public static bool TryGetRotateTranslateMatrixCost(this Matrix matrix, out double translateCost, out double rotateCost)
        {
            // The linear part is copied with zero offsets, so it can pass the rotation test, which
            // requires zero offsets.
            var rotateMatrix = new Matrix(matrix.M11, matrix.M12, matrix.M21, matrix.M22, 0, 0);
            var translateMatrix = Matrix.GetTranslateMatrix(matrix.OffsetX, matrix.OffsetY);
            if (!IsNearlyRotateMatrix(rotateMatrix) || !TryGetTranslateLength(translateMatrix, out translateCost))
            {
                translateCost = double.NaN;
                rotateCost = double.NaN;
                return false;
            }
            // rotateCost is just the M21 entry, e.g. −0.8 for the linear part (0.6, 0.8, −0.8,
            // 0.6).
            rotateCost = rotateMatrix.M21;
            return true;
        }


    }
}
