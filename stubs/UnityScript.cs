// Stand-in for the UnityScript runtime helper (UnityScript.Lang, which no registry here serves):
// only the member that the compiled scripts call.
namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(string value) => int.Parse(value);
	}
}
