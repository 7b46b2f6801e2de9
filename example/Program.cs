using System;
using System.Collections.Generic;
using System.Linq;
using Sytazo.Mathematics.Adsorb;
using Sytazo.Mathematics.Adsorb.Core;

// Targets: a point, a horizontal line and a line tilted by about 1.4 degrees.
var targets = new List<Segment>
{
    new Point(5, 2),
    new Line(new Point(-5, 4), new Point(15, 4)),
    new Line(new Point(-5, -2), new Point(15, -2.5)),
};
var provider = new AdsorptionProvider();

// A line dragged upwards by (0, 1) snaps onto the point 2 ahead of it.
Print("Line (0,0)-(10,0) dragged by (0,1)", provider.Adsorb(new Line(new Point(0, 0), new Point(10, 0)), targets, Drag(0, 1), 3));

// The same line dragged downwards meets the tilted line and is turned onto it.
Print("Line (0,0)-(10,0) dragged by (0,-1)", provider.Adsorb(new Line(new Point(0, 0), new Point(10, 0)), targets, Drag(0, -1), 3));

// A point dragged towards the target point snaps onto it.
Print("Point (3,1.9) dragged by (1,0)", provider.Adsorb(new Point(3, 1.9), targets, Drag(1, 0), 3));

static MovementMatrix Drag(double x, double y) => new() { Matrix = Matrix.GetTranslateMatrix(x, y), Origin = new Point(0, 0) };

static void Print(string title, AdsorptionResult result)
{
    Console.WriteLine(title);
    Console.WriteLine($"  IsAdsorbed: {result.IsAdsorbed}");
    Console.WriteLine($"  TranslateMatrix: {Show(result.TranslateMatrix)}");
    Console.WriteLine($"  RotateTranslateMatrix: {Show(result.RotateTranslateMatrix)}");
    Console.WriteLine($"  AdsorbingSegment: {Show(result.AdsorbingSegment)}");
    Console.WriteLine($"  AdsorbedSegments: [{string.Join(", ", result.AdsorbedSegments.Select(Show))}]");
}

static string Show(object value) => value switch
{
    Matrix m => $"[{m.M11:0.####} {m.M12:0.####}; {m.M21:0.####} {m.M22:0.####}; {m.OffsetX:0.####} {m.OffsetY:0.####}]",
    Point p => $"Point({p.X:0.####},{p.Y:0.####})",
    Line l => $"Line({l.Point1.X:0.####},{l.Point1.Y:0.####})-({l.Point2.X:0.####},{l.Point2.Y:0.####})",
    _ => "none",
};
