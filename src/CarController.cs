using UnityEngine;

/// <summary>
/// Drives a car from the player's input or its AI; the race scene uses it.
/// </summary>
public class CarController : MonoBehaviour
{
    public bool aiCar;
    public AICar aiCarScr;
}
