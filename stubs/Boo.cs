// Stand-in for the UnityScript runtime helpers (Boo.Lang and UnityScript.Lang, which no registry here
// serves): only the members that the compiled scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool EqualityOperator(object lhs, object rhs) => Equals(lhs, rhs);
		public static object GetProperty(object target, string name) => target.GetType().GetProperty(name).GetValue(target);
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(string value) => int.Parse(value);
	}
}
