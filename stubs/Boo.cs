// Replacement for the Boo runtime's RuntimeServices (Boo.Lang.Runtime), which the scripts use
// to join text and a value.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }
	}
}
