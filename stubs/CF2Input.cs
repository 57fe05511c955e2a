// Stand-in for the ControlFreak2 input asset: the pointer position, which the start sets.
namespace ControlFreak2
{
	public static class CF2Input
	{
		public static UnityEngine.Vector3 mousePosition;
	}
}
