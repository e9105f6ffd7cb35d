// Stand-in for Boo.Lang.List<T> (Unity's bundled Boo runtime, used by PreMissile): here simply a generic List<T>.
namespace Boo.Lang
{
	public class List<T> : System.Collections.Generic.List<T>
	{
	}
}
