// Stand-in for the CAD's native side (the CAD system itself can't be had here and is not rebuilt):
// the state of the one running host that both LanlaZa.EditorInput (002) and rensato.rxw (003) call.
namespace CadHost
{
    public static partial class Host
    {
        /// <summary>Whether a drag (a jig) is running.</summary>
        public static bool IsDragging { get; set; }
    }
}
