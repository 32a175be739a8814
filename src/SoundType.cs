/// <summary>
/// Sounds AudioControl.Play can make.
/// </summary>
public enum SoundType
{
    Button,
    CarSwap
}
