/*
 * At startup, merges the meshes of this object and its children into one new mesh on this object's
 * MeshFilter, hides each source renderer, and gives the merged renderer the material of the second
 * filter found.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class MeshCombination : MonoBehaviour {

	void Start ()
	{
		CombineMesh ();
	}

	void CombineMesh ()
	{
		MeshFilter[] thisMeshFilter = GetComponentsInChildren <MeshFilter> ();
		CombineInstance[] combineInstance = new CombineInstance[thisMeshFilter.Length - 1];
		int i= 0;
		for (int j = 0;j< thisMeshFilter.Length; j++) 
		{
			// Filters with no mesh are skipped and do not advance the output index i.
			if(thisMeshFilter[j].sharedMesh == null) continue;
			combineInstance[i].mesh = thisMeshFilter[j].sharedMesh;
			combineInstance[i].transform = thisMeshFilter[j].transform.localToWorldMatrix;
			thisMeshFilter [j].renderer.enabled = false;
			i++;
		}
		GetComponent <MeshFilter>().mesh = new Mesh ();
		GetComponent <MeshFilter>().mesh.CombineMeshes (combineInstance);
		GetComponent <MeshFilter>().mesh.Optimize ();
		renderer.material = thisMeshFilter [1].renderer.sharedMaterial;
		}
}
