// Stands in for the Unity player's build settings: every scene and prefab the game loads, registered by name.
using UnityEngine;

namespace Player
{
	public static class Scenes
	{
		/// <summary>Clears the engine and registers every scene and prefab, as a fresh start of the player.</summary>
		public static void RegisterAll()
		{
			Engine.Reset();
			Prefabs.Register();
			Menus.Register();
			Levels.Register();
			BallScene.Register();
		}
	}
}
