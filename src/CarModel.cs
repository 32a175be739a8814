/// <summary>
/// Car models. The first six, Blaze to Vice, are the base cars; the rest are additional cars.
/// </summary>
public enum CarModel
{
    Blaze,
    Bullet,
    R18,
    Sunstorm,
    Tsunami,
    Vice,
    BarrierXT,
    Zentri303,
    Sentinel505,
    Dragonfly
}
