// Stand-in for the CAD's native entry points that LanlaZa.EditorInput calls (the CAD system can't be had here).
namespace LanlaZa
{
    public static class NativeMethods
    {
        public static int IsDragging()
        {
            return CadHost.Host.IsDragging ? 1 : 0;
        }
    }
}
