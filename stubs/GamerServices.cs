// Stand-in for XNA 4.0's Microsoft.Xna.Framework.GamerServices, which MonoGame does not ship.
// The extractor imports this namespace and uses nothing in it, so it is left empty.
namespace Microsoft.Xna.Framework.GamerServices
{
}
