/*
 * Covers the screen with an overlay that fades from transparent to black, then from black to
 * white, runs a caller's callback once white, and later fades from white back to transparent.
 * FadeIn and FadeOut reach the single scene object through the static instance set in Awake, so
 * Awake must run first. The callback waits in a static field until FadeInBlack finishes. While the
 * overlay is white, the dots cycle and the hint shows; FadeOutColor turns off the renderer and
 * collider, clears isLoading and stops the dots.
 */
using UnityEngine;
using System;
using System.Collections;

public class LoadingOverlay : MonoBehaviour
{
	public static LoadingOverlay instance;
	/// <summary>
	/// Holds one callback; a second FadeIn before the first finishes replaces it.
	/// </summary>
	private static Action actionAfterFade;

	private Material mat;
	public bool enabledAtStart = false;
	public GameObject hint;
	public GameObject[] dots;
	private int visibleDotCount = 0;

	public Renderer loadingRenderer;
	public Collider loadingCollider;
	public bool isLoading = false;
	
	void Awake()
	{
		instance = this;
		
		// Renderer.material gives this renderer its own material instance, so the colour changes
		// here touch only the overlay.
		mat = loadingRenderer.material;
		loadingCollider.enabled = loadingRenderer.enabled = enabledAtStart;
	}

	public static void FadeIn(Action actionAfter)
	{
		instance.isLoading = true;
		actionAfterFade = actionAfter;
		instance.FadeInInstance();
	}
	
	public void FadeInInstance()
	{
		loadingRenderer.enabled = loadingCollider.enabled = true;
		this.StartCoroutine(FadeInBlack);
	}

	public static void FadeOut()
	{
		instance.FadeOutInstance();
	}

	public void FadeOutInstance()
	{
		this.StartCoroutine(FadeOutColor);
	}
	
	public void DestroyOverlay()
	{
	}

	private IEnumerator FadeInBlack()
	{
		float time = 0.3f;
		
		mat.color = new Color(0, 0, 0, 0);
		
		yield return null;
		
		// time counts down from 0.3 s and alpha is 1 - time / 0.3, so with 0.15 s left the overlay
		// is half opaque.
		while((time -= Time.deltaTime) >= 0)
		{
			mat.SetAlpha(1 - time / 0.3f);
			yield return null;
		}
		
		mat.SetAlpha(1);
		
		yield return this.StartCoroutine(FadeInColor);

		actionAfterFade();
	}
	
	private IEnumerator FadeInColor()
	{
		float time = 0.3f;

		while((time -= Time.deltaTime) >= 0)
		{
			// The lerp factor falls from near 1 to 0, so the colour moves from black to white;
			// with 0.15 s left it is mid grey.
			mat.color = Color.Lerp(Color.white, Color.black, time / 0.3f);
			yield return null;
		}
		
		mat.color = Color.white;
		
		if (dots != null && dots.Length > 0)
		{
			// Dots start 0.1 s after the screen turns white and then step every 0.5 s until the
			// overlay fades out or the level unloads; a new fade-in restarts the one timer.
			this.ReinvokeRepeating(AnimDots, 0.1f, 0.5f);
		}

		if (hint != null)
		{
			hint.SetActive(true);
		}

		yield return null;
	}
	
	private IEnumerator FadeOutColor()
	{
		float time = 0.3f;
		
		mat.color = Color.white;
		Color whiteAlpha = new Color(1f, 1f, 1f, 0f);
		
		while((time -= Time.deltaTime) >= 0)
		{
			mat.color = Color.Lerp(Color.white, whiteAlpha, 1 - time / 0.3f);
			yield return null;
		}
		
		loadingRenderer.enabled = false;
		loadingCollider.enabled = false;
		isLoading = false;
		this.CancelInvoke(AnimDots);
	}
	
	private void AnimDots()
	{
		visibleDotCount++;
				
		// With three dots the count runs 1, 2, 3, 0, 1 and so on; the first count dots are shown
		// and the rest hidden.
		if (visibleDotCount > dots.Length)
		{
			visibleDotCount = 0;
		}
		
		for (int i = 0; i < visibleDotCount; i++)
		{
			dots[i].SetActive(true);
		}
		
		for (int i = visibleDotCount; i < dots.Length; i++)
		{
			dots[i].SetActive(false);
		}
	}
}
