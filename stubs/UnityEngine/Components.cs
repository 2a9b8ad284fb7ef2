// Stands in for the Unity engine: physics, media and UI components as plain data. No physics
// simulation, rendering or sound device: a sound played is a line on standard output.
using System;

namespace UnityEngine {

	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	public class Collision2D {
		public GameObject gameObject;
		public Collider2D collider;
	}

	public class Rigidbody2D : Component {
		public float gravityScale = 1;
		public Vector2 velocity;

		public void AddForce(Vector2 force) {
			velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
		}
	}

	public class FixedJoint2D : Behaviour {
		public Rigidbody2D connectedBody;
	}

	public struct JointMotor2D {
		public float motorSpeed;

		public override string ToString() {
			return "motorSpeed " + motorSpeed;
		}
	}

	public class HingeJoint2D : Behaviour {
		public bool useMotor;
		JointMotor2D jointMotor;

		/// <summary>
		/// Assigning the motor switches it on.
		/// </summary>
		public JointMotor2D motor {
			get { return jointMotor; }
			set {
				jointMotor = value;
				useMotor = true;
			}
		}
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class AudioSource : Behaviour {
		public void Play() {
			Console.WriteLine("Sound: " + name);
		}
	}

	public class Camera : Behaviour {
		public Rect rect = new Rect(0, 0, 1, 1);
	}
}

namespace UnityEngine.UI {

	public class MaskableGraphic : Behaviour {
		public Color color = new Color(1, 1, 1, 1);
	}
}
