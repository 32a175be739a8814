/*
 * Declares an empty MonoBehaviour named GameServices inside the MIVEFEN.GPS namespace.
 */
using Prime31;
using UnityEngine;

namespace MIVEFEN.GPS
{
	public class GameServices : MonoBehaviour
    {
        
    }
}
