/*
 * A 2D affine transform stored as a 2x2 linear part plus an X/Y offset, with helpers for
 * translation, for rotation from a given cosine and sine, and for identity.
 */
namespace Sytazo.Mathematics.Adsorb;

public struct Matrix
{
    public Matrix(double m11, double m12, double m21, double m22, double offsetX, double offsetY)
    {
        this.M11 = m11;
        this.M12 = m12;
        this.M21 = m21;
        this.M22 = m22;
        this.OffsetX = offsetX;
        this.OffsetY = offsetY;
    }

    public static Matrix GetTranslateMatrix(double offsetX, double offsetY)
    {
        return new Matrix(1, 0, 0, 1, offsetX, offsetY);
    }
    public static Matrix GetRotateMatrix(double cosValue, double sinValue)
    {
        return new Matrix(cosValue, -sinValue, sinValue, cosValue, 0, 0);
    }
    public static Matrix GetUnitMatrix()
    {
        return new Matrix(1, 0, 0, 1, 0, 0);
    }

    /// <summary>
    /// Same as Multiply, so a * b means a then b when applied to row vectors.
    /// </summary>
    public static Matrix operator *(Matrix matrix1, Matrix matrix2)
    {
        return Matrix.Multiply(matrix1, matrix2);
    }

    /// <summary>
    /// Computes the product of the 3x3 matrices whose last row holds the offsets, so for row
    /// vectors matrix1 applies first. Example: translate (1,2) followed by rotate with cos 0 and
    /// sin 1 gives offsets (2,-1).
    /// </summary>
    static public Matrix Multiply(Matrix matrix1, Matrix matrix2)  //矩阵相乘
    {
        return new Matrix(
            matrix1.M11 * matrix2.M11 + matrix1.M12 * matrix2.M21,
            matrix1.M11 * matrix2.M12 + matrix1.M12 * matrix2.M22,
            matrix1.M21 * matrix2.M11 + matrix1.M22 * matrix2.M21,
            matrix1.M21 * matrix2.M12 + matrix1.M22 * matrix2.M22,
            matrix1.OffsetX * matrix2.M11 + matrix1.OffsetY * matrix2.M21 + matrix2.OffsetX,
            matrix1.OffsetX * matrix2.M12 + matrix1.OffsetY * matrix2.M22 + matrix2.OffsetY);
    }

    public double M11 { get; }

    public double M12 { get; }

    public double M21 { get; }

    public double M22 { get; }

    public double OffsetX { get; }

    public double OffsetY { get; }
}
