using UnityEngine;

/// <summary>
/// A car's physics; the race scene uses it.
/// </summary>
public class CarDynamics : MonoBehaviour
{
    public Skidmarks skidmarks;
}
