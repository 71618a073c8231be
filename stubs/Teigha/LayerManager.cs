// Stand-in for the namespace Teigha.LayerManager of the Teigha .NET SDK (ODA): rensato.rxw imports it, uses nothing of it.
namespace Teigha.LayerManager
{
    public class LayerFilter
    {
    }
}
