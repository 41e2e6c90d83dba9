/*
 * Spins its object about its local up axis at the rate the spin methods set, in degrees per
 * second.
 */
using UnityEngine;

[AddComponentMenu("2D Toolkit/Demo/tk2dDemoButtonController")]
public class tk2dDemoButtonController : MonoBehaviour
{
	float spinSpeed;

	void Update()
	{
		transform.Rotate(Vector3.up, spinSpeed * Time.deltaTime);
	}

	void SpinLeft()
	{
		spinSpeed = 4.0f;
	}

	void SpinRight()
	{
		spinSpeed = -4.0f;
	}
	
	void StopSpinning()
	{
		spinSpeed = 0.0f;
	}
}
