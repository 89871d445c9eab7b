// Stands in for the Unity editor's scene and prefab files.
using UnityEngine;

namespace Player
{
	public static class BallScene
	{
		public static void Register()
		{
		}
	}
}
