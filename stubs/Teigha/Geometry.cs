// Stand-in for Teigha.Geometry of the Teigha .NET SDK (ODA), which can't be had here.
using System;
using System.Globalization;

namespace Teigha.Geometry
{
    public struct Point3d
    {
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public static Point3d Origin { get { return new Point3d(0, 0, 0); } }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0},{1},{2})", X, Y, Z);
        }
    }
}
