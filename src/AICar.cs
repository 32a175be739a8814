using UnityEngine;

/// <summary>
/// An opponent's driver; the race scene uses it.
/// </summary>
public class AICar : MonoBehaviour
{
}
