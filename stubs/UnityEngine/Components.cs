// Stand-in for the Unity engine (UnityEngine): assets, sound, animation, camera and physics parts.
// Plain: no sound is played (Host.Sounds records the one-shots), nothing is drawn and no physics
// runs (the host sends the messages).
namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
		public bool mute;
		public void Play() { }
		public void Stop() { }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1); }
		/// <summary>Plays nothing; the clip's name is added to Host.Sounds.</summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { Host.Sounds.Add(clip == null ? null : clip.name); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Animation : Behaviour
	{
		public bool Play(string animation) { return true; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		/// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Scene.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy)
						foreach (Component c in go.components)
							if (c is Camera && ((Camera)c).enabled && !c.destroyed) return (Camera)c;
				return null;
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
		public bool useGravity = true;
	}

	public class Collider : Component { }

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle;
		public float radius = 0.5f;
		/// <summary>Set by the host, which does the physics' part.</summary>
		public float rpm;
	}

	public class Collision
	{
		public GameObject gameObject { get; private set; }
		public Vector3 relativeVelocity { get; private set; }
		/// <summary>The host's part: a hit with another object at a relative velocity.</summary>
		public Collision(GameObject other, Vector3 relativeVelocity) { gameObject = other; this.relativeVelocity = relativeVelocity; }
	}

	public static class Handheld
	{
		public static void Vibrate() { }
	}
}
