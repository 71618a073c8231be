// Stand-in for the value types of Teigha.Geometry (Teigha .NET SDK, ODA) that rensato.rxw passes on.
namespace Teigha.Geometry
{
    public struct Point2d
    {
        public Point2d(double x, double y) { X = x; Y = y; }

        public double X { get; }
        public double Y { get; }
    }

    public struct Vector2d
    {
        public Vector2d(double x, double y) { X = x; Y = y; }

        public double X { get; }
        public double Y { get; }
    }

    public struct Vector3d
    {
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }

    /// <summary>
    /// Empty here, unlike Teigha's Matrix3d, which holds a 4x4 transform.
    /// </summary>
    public struct Matrix3d
    {
    }
}
