using UnityEngine;

/// <summary>
/// Picks an opponent's speed limits along the track; the race scene uses it.
/// </summary>
public class AISpeedLimitsSelector : MonoBehaviour
{
}
