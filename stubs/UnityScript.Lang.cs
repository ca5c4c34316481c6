// Stand-in for the UnityScript.Lang namespace (UnityScript's runtime library): no package serves it.
// Assembly-UnityScript.cs only names it in a using, so it stays empty.
namespace UnityScript.Lang
{
}
