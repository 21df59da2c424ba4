// Stand-in for Unity 4's 2D physics parts. Nothing is simulated: bodies keep their velocities,
// forces change them, and joints, colliders and materials keep the values set on them.
namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public float mass = 1;
		public Vector2 velocity;
		public float angularVelocity;

		public void AddForce(Vector2 force)
		{
			velocity = new Vector2(velocity.x + force.x * Engine.FrameTime / mass, velocity.y + force.y * Engine.FrameTime / mass);
		}

		public void AddTorque(float torque) { angularVelocity += torque * Engine.FrameTime / mass; }
	}

	public class PhysicsMaterial2D : Object
	{
		public float friction;
		public float bounciness;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public PhysicsMaterial2D sharedMaterial;
	}

	public class Collision2D
	{
		public Vector2 relativeVelocity;
	}

	public class Joint2D : Behaviour
	{
		public Rigidbody2D connectedBody;
		public Vector2 connectedAnchor;
	}

	public struct JointMotor2D
	{
		public float motorSpeed;
		public float maxMotorTorque;
	}

	public struct JointTranslationLimits2D
	{
		public float min;
		public float max;
	}

	public class HingeJoint2D : Joint2D
	{
		public bool useMotor;
		public JointMotor2D motor;
	}

	public class SliderJoint2D : Joint2D
	{
		public float angle;
		public bool useLimits;
		public JointTranslationLimits2D limits;
	}

	public class SpringJoint2D : Joint2D
	{
		public float distance;
		public float dampingRatio;
		public float frequency;
	}
}
