/*
 * Stretches a bar mesh along x to show a progress value; Init caches the vertices and runs lazily
 * if SetProgress comes before Awake.
 */
using UnityEngine;

public class MeshBar : MonoBehaviour
{
	private Mesh mesh;
	
	private float startPos = 0;
	private float range = 0.710f;
	
	private Vector3[] verts;
	private bool initialized = false;

	void Awake()
	{
		if (!initialized)
		{
			Init();
		}
	}
	
	private void Init()
	{
		mesh = GetComponent<MeshFilter>().mesh;
		verts = mesh.vertices;
		startPos = verts[0].x;
		range = verts[2].x - startPos + 0.035f; // this is the visible length of the track
		
		initialized = true;
	}

	public void SetProgress(float progress)
	{
		if (!initialized)
		{
			Init();
		}

		float diff = verts[2].x - startPos;
		
		for (int i = 2; i < verts.Length; i++)
		{
			// Vertex 2 lands at startPos + (progress + 0.01) * range and the later vertices move
			// with it; e.g. startPos 0 and vertex 2 at 0.5 give range 0.535, and progress 0.5 puts
			// vertex 2 at about 0.273.
			verts[i].x -= diff - (progress + 0.01f) * range;
		}
		
		mesh.vertices = verts;
	}
}
