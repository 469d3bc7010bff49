// Stand-in for the vehicle package's components, with no vehicle physics: the inputs and settings
// that the HUD sets and reads, Speed from the car's Rigidbody, and DoBounce's lift.
using UnityEngine;

public class CarControl : MonoBehaviour
{
	public int gearInput;
	public float motorInput, brakeInput, steerInput, handbrakeInput;

	public float Speed { get { return rigidbody.velocity.magnitude; } }
}

public class CarSettings : MonoBehaviour
{
	public bool abs, tc, esp, externalInput;
	public int tractionAxle, stabilizerMode;
}

public class CarCameras : MonoBehaviour
{
	public bool showFixedCams;
	public Transform CameraLookAtPoint;
}

public class CarTelemetry : MonoBehaviour
{
	public bool Enabled, Curves;
	public CarControl Target;
}

public class CarDamage : MonoBehaviour
{
	public void DoBounce() { rigidbody.AddForce(new Vector3(0, 4, 0), ForceMode.VelocityChange); }
}

public class CameraControl : MonoBehaviour
{
	public bool showMirrors, enableImageEffects;
	public Transform Target, Target2;
}
