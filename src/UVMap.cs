/*
 * At startup, loads three path meshes from Resources and rewrites their UVs so each vertex's
 * texture u equals its x position. Vertices are handled in pairs: each even-indexed vertex gets
 * one fixed v and the next odd vertex gets another, so every pair spans a vertical band of the
 * texture.
 */
using UnityEngine;

public class UVMap : MonoBehaviour 
{
	Mesh[] XYmesh;
	Mesh[] XYDownMesh;
	Mesh[] XZmesh;

	// Use this for initialization
	void Start () 
	{
		XYmesh = new Mesh[1];
		XYDownMesh = new Mesh[1];
		XZmesh = new Mesh[1];

		for (int i = 1; i <= 1; ++i) 
		{
			XYmesh[i-1] = Resources.Load("Mesh/PathPartXYUp" + 0) as Mesh;
			XYDownMesh[i-1] = Resources.Load("Mesh/PathPartXYDown" + 0) as Mesh;
			XZmesh[i-1] = Resources.Load("Mesh/PathPartXZ" + 0) as Mesh;
		}

		XYUVChange (XYmesh, 0.235f);
		XYUVChange (XYDownMesh, 1.0f);
		XZUVChange ();
	}

	void XYUVChange(Mesh[] XYmesh, float y)
	{
		for(int j = 0; j < XYmesh.Length;++j)
		{
			Vector3[] vertices = XYmesh[j].vertices;
			Vector2[] uvs = new Vector2[vertices.Length];
			
			// The loop steps by two and writes i+1, so the mesh must have an even number of
			// vertices.
			for(int i = 0; i < uvs.Length; i +=2)
			{
				uvs[i] = new Vector2(vertices[i].x, y);
				uvs[i+1] = new Vector2(vertices[i].x, 0);
			}
			XYmesh[j].uv = uvs;
		}
	}

	void XZUVChange()
	{
		for(int i = 0; i < XZmesh.Length;++i)
		{
			Vector3[] vertices = XZmesh[i].vertices;
			Vector2[] uvs = new Vector2[vertices.Length];
			
			for(int j = 0; j < uvs.Length; j +=2)
			{
				uvs[j] = new Vector2(vertices[j].x, 0.235f);
				uvs[j+1] = new Vector2(vertices[j].x, 1);
			}
			 XZmesh[i].uv = uvs;
		}
	}
}
