// Stand-in for the Facebook SDK (not its code): the game's scripts only write `using Facebook.Unity;`
// and call nothing of it, so this namespace holds nothing that they need.
namespace Facebook.Unity
{
    internal static class EspacioDeNombres { }
}
