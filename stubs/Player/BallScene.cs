// Stands in for the Unity editor's scene file "Ball": the ball's family, which no scene that the code loads holds.
using UnityEngine;

namespace Player
{
	public static class BallScene
	{
		public static void Register()
		{
			Engine.RegisterScene("Ball", Ball);
		}

		/// <summary>
		/// A box of bounds (-8..8, -4..4) in the z=0 plane. The ball starts top left, falls and moves right, bouncing off the
		/// bounds (ballPhysics.cs:169-215), and passes in turn through full-height columns: a DamagePlayer hazard, a
		/// colliderExplosion bumper (which throws it back left once) and, last, the killPlayer zone.
		/// </summary>
		static void Ball()
		{
			GameObject cam = Build.Obj("Main Camera", null, 0f, 0f, -12f, "MainCamera");
			cam.AddComponent<Camera>();
			Build.Obj("cameraBoundsTopLeft", null, -8f, 4f);
			Build.Obj("cameraBoundsBottomRight", null, 8f, -4f);

			// The ball: solid collider and a moving Rigidbody, so DamagePlayer and colliderExplosion get OnCollisionEnter; its
			// bouncyModel stretches the model object it sits under, at the centre, from the ball's own velocity (bouncyModel.cs:34-52).
			GameObject model = Build.Obj("ballModel");
			GameObject ball = Build.Quad("Player", model, -7f, 3f, 0f, "Player");
			ball.AddComponent<SphereCollider>().radius = 0.5f;
			Build.Body(ball, false).velocity = new Vector3(2.5f, 0f, 0f);
			ball.AddComponent<ballPhysics>();
			ball.AddComponent<bouncyModel>();
			// Something stuck on top of the ball, as wide as it, so it meets a column with the ball; killPlayer hides and
			// deactivates its parent, the ball (killPlayer.cs:14-17).
			GameObject clinger = Build.Quad("Clingers", ball, 0f, 0.55f, 0f, "Clingers");
			Build.Box(clinger, 1f, 0.2f, 0.2f, true);

			Column(Build.Quad("hazard", null, -4f), false).AddComponent<DamagePlayer>();
			Column(Build.Quad("bumper", null, 2f), false).AddComponent<colliderExplosion>();
			Column(Build.Obj("killZone", null, 6f), true).AddComponent<killPlayer>();
		}

		/// <summary>A column one unit wide over the whole height of the bounds, so the ball passes through it whatever its height.</summary>
		static GameObject Column(GameObject go, bool trigger)
		{
			Build.Box(go, 1f, 8f, 1f, trigger);
			return go;
		}
	}
}
