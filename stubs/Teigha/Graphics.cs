// Stand-in for Teigha.GraphicsInterface.Drawable and Teigha.GraphicsSystem.View of the Teigha .NET SDK (ODA).
namespace Teigha.GraphicsInterface
{
    public class Drawable : Teigha.Runtime.RXObject
    {
    }
}

namespace Teigha.GraphicsSystem
{
    public class View : Teigha.Runtime.RXObject
    {
    }
}
