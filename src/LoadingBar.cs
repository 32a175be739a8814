using UnityEngine;

/// <summary>
/// Scales the loading bar and adjusts the texture to maintain aspect ratio.
/// Provides public interface for accessing the horizontal scale of the bar.
/// </summary>
public class LoadingBar : MonoBehaviour
{
    public Transform tf;

    private Material barMaterial;
    private Vector2 currentTextureScale;
	private Vector3 initialScale;


    /// <summary>
    /// Must run before SetProgress. Loader calls it in Awake.
    /// </summary>
    public void Init()
    {
        barMaterial = tf.GetComponent<Renderer>().material;
        currentTextureScale = barMaterial.mainTextureScale;
		initialScale = tf.localScale;
    }

    public void SetProgress(float progress)
    {
        // Width and texture x scale both follow progress, so the texture is cropped rather than
        // stretched. At 0.5 the bar has half its width and shows half the texture.
        progress = Mathf.Clamp01(progress);
        tf.localScale = new Vector3(initialScale.x * progress, initialScale.y, initialScale.z);
        currentTextureScale.x = progress;
        barMaterial.mainTextureScale = currentTextureScale;
    }
}
