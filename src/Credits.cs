using UnityEngine;

/// <summary>
/// Controls credits on the loader screen.
/// </summary>
public class Credits : MonoBehaviour
{
	void Start()
	{
	}
    
	void Update()
    {
    }
}
