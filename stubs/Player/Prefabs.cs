// Stands in for the Unity editor's scene and prefab files.
using UnityEngine;

namespace Player
{
	public static class Prefabs
	{
		public static void Register()
		{
		}
	}
}
