using UnityEngine;

/// <summary>
/// A drivable car; the race scene uses it.
/// </summary>
public class Car : MonoBehaviour
{
    public CarModel type;
    public int carID;
    public string carName;

    public void Init(int carID, string name)
    {
        this.carID = carID;
        carName = name;
    }
}
