// Stand-in for Boo.Lang.Runtime (the Boo runtime that UnityScript compiles against): no package serves it.
// Only the member levelSelect.cs calls: string concatenation.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}
	}
}
