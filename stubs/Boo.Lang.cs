// Stand-in for Boo.Lang, the UnityScript runtime: the scripts name its namespace and use none of its types.
namespace Boo.Lang
{
}
