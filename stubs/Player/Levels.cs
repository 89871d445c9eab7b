// Stands in for the Unity editor's scene and prefab files.
using UnityEngine;

namespace Player
{
	public static class Levels
	{
		public static void Register()
		{
		}
	}
}
