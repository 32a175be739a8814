using UnityEngine;

/// <summary>
/// Tyre marks left on the road; the race scene uses it.
/// </summary>
public class Skidmarks : MonoBehaviour
{
}
