// Stand-in for Teigha.Colors of the Teigha .NET SDK (ODA), which can't be had here.
using Teigha.Runtime;

namespace Teigha.Colors
{
    public class Color : DisposableWrapper
    {
    }
}
