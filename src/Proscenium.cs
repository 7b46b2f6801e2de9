/*
 * Mutable container of target points and segments; both lists are null until assigned.
 */
using System.Collections.Generic;
using Sytazo.Mathematics.Adsorb.Numerics;

namespace Sytazo.Mathematics.Adsorb;

/// <summary>
/// 环境区，包含相交线与相交点的一个实体类。
/// </summary>
public class Proscenium
{
    public List<Point> Points { get; set; }

    public List<LineSegment> Lines { get; set; }
}
