/*
 * Shatters the object's mesh into short-lived triangle pieces, then destroys the original. Start
 * runs SplitMesh immediately. Each submesh yields at most five one-triangle objects, each with
 * copied corners, normals and UVs, a random scale and a box collider.
 */
using UnityEngine;

public class SplitObjectScript : MonoBehaviour {
	public static SplitObjectScript instances;
	// Use this for initialization
	void Start () {
		instances = this;
		SplitMesh();
	}
	
	public void SplitMesh()
	{
		MeshFilter filter = GetComponent<MeshFilter>();
		MeshRenderer renderer = GetComponent<MeshRenderer>();
		Mesh mesh = filter.mesh;
		
		Debug.Log(mesh.vertexCount);
		Vector3[] oldVerts = mesh.vertices;
		Vector3[] normals = mesh.normals;
		Vector2[] uvs = mesh.uv;
		for (int submesh = 0; submesh < mesh.subMeshCount; submesh++) 
		{
			
			int[] triangles = mesh.GetTriangles(submesh);
			
			int l = 0;
			// Stepping by six reads every second triangle, so i of 0, 6 and 12 picks triangles 0,
			// 2 and 4.
			for (int i = 0; i < triangles.Length; i += 6) 
			{			
				// l caps each submesh at five pieces, and the loop runs on without building more.
				if(l < 5){
				Vector3[] verts = new Vector3[3];
				Vector3[] nms = new Vector3[3];
				Vector2[] uvss = new Vector2[3];
				
				for (int n = 0; n < 3; n++)
				{
					int index = triangles[i + n];
					verts[n] = oldVerts[index];
					uvss[n] = uvs[index];
					nms[n] = normals[index];
				}

				Mesh newMesh = new Mesh();
				newMesh.vertices = verts;
				newMesh.normals = nms;
				newMesh.uv = uvss;
				// Listing the triangle in both windings makes it visible from either side.
				newMesh.triangles = new int[]{0, 1, 2, 2, 1, 0};
				
				GameObject triangle = new GameObject("Triangle " + (i / 3));
				triangle.layer = 8;
				triangle.transform.position = transform.position;
				triangle.transform.rotation = transform.localRotation;				
				// Each axis gets 0.05 plus 0.16 to 0.18, giving 0.21 to 0.23.
				triangle.transform.localScale = new Vector3(0.05f + Random.Range(0.16f,0.18f),0.05f + Random.Range(0.16f,0.18f),0.05f + Random.Range(0.16f,0.18f));
				
				triangle.AddComponent<MeshRenderer>().material = renderer.materials[submesh];
				triangle.AddComponent<MeshFilter>().mesh = newMesh;
				triangle.AddComponent<BoxCollider>();
				
				// Each piece is destroyed after a random 2 to 4 seconds.
				Destroy(triangle ,2 + Random.Range(0f,2f));
				l++;
				}
			}
		}		
		renderer.enabled = false;
		
		Destroy(gameObject);
	}
}
