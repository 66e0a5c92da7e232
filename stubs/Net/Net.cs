// A plain stand-in for XNA's Microsoft.Xna.Framework.Net: Rebound only names the namespace in
// a using, so it holds nothing but this marker, which lets the namespace resolve.
namespace Microsoft.Xna.Framework.Net
{
    internal static class NamespaceMarker
    {
    }
}
