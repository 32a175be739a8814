using UnityEngine;

/// <summary>
/// The race's on-screen display; the race scene uses it.
/// </summary>
public class UIControl : MonoBehaviour
{
    public static UIControl instance;

    public TextMesh timeDisplay;

    void Awake()
    {
        instance = this;
    }
}
