/*
 * Only stores public fields: two meshes, a mesh name, two flags, a ratio, a smoothing angle and a
 * position list.
 */
using UnityEngine;
using System;

[Serializable]
public class LODSystemPreview : MonoBehaviour {
	
	public Mesh sMesh;
	public bool isCalculated,isPreview;
	public Mesh tmpMesh;
	public string tmpMeshName = "";
	public float ratio = 0.5f,smoothAngle=45;
	public UnityScript.Lang.Array selectedPos = new UnityScript.Lang.Array();
}
