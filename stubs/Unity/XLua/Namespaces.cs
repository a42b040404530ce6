// Stand-in for the tolua namespaces LuaInterface and LuaFramework, which the game's files import but use nothing from.
namespace LuaInterface
{
	// A namespace with no type in a referenced assembly is not seen by the compiler, so each gets one placeholder.
	internal static class NamespacePlaceholder
	{
	}
}

namespace LuaFramework
{
	internal static class NamespacePlaceholder
	{
	}
}
