using UnityEngine;

/// <summary>
/// Rotates patterns in the background of the garage menu.
/// </summary>
public class CarSelectRotator : MonoBehaviour
{
	Transform tf;

	float currentAngle;
	Vector3 currentRotation;

	void Awake()
	{
		tf = transform;
		currentRotation = tf.localEulerAngles;
	}

	void Update()
	{
		// Sways about y by up to 10 degrees, with a period of 4π seconds. x and z keep their Awake
		// values.
		currentRotation.y = Mathf.Sin(Time.time / 2f) * 10f;
		tf.localEulerAngles = currentRotation;
	}
}
