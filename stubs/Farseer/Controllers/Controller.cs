// Part of a small working replacement for Farseer Physics 3.x, written for Ricochet. The game
// names FarseerPhysics.Controllers only in `using` lines and uses no controller.
namespace FarseerPhysics.Controllers
{
    /// <summary>
    /// Empty: it only makes the namespace FarseerPhysics.Controllers exist.
    /// </summary>
    public abstract class Controller
    {
    }
}
