/*
 * Builds and caches a grid of totalWidth × totalHeight triangles, one triangle per grid cell,
 * split across as many meshes as needed. GetMeshes reuses the static meshes array while the cell
 * count is unchanged, and otherwise rebuilds it chunk by chunk through GetMesh. Cleanup destroys
 * the meshes and clears the cache so the next GetMeshes call rebuilds them.
 */
using UnityEngine;

public class Triangles : MonoBehaviour 
{
	static public  Mesh[] meshes;
	/// <summary>
	/// Cell count the cached meshes were built for; GetMeshes compares it against the requested
	/// size.
	/// </summary>
	static public  int currentTris;

	/// <summary>
	/// True only when the array exists and no element is null; an empty array also counts as true.
	/// </summary>
	static public  bool HasMeshes ()
	{
		if (meshes == null) return false;
		foreach (Mesh m in meshes) {
			if (m == null)
				return false;
		}
		return true;
	}

	static public  void Cleanup ()
	{
		if (meshes == null)	return;
		for (var i = 0; i < meshes.Length; i++) {
			if (meshes [i] != null) {
				// The meshes are created with DontSave, so they are destroyed here explicitly;
				// nulling the array afterwards makes HasMeshes false.
				DestroyImmediate (meshes [i]);
				meshes [i] = null;
			}
		}
		meshes = null;
	}

	/// <summary>
	/// Gets the meshes.
	/// </summary>
	/// <returns>The meshes.</returns>
	/// <param name="totalWidth">Total width.</param>
	/// <param name="totalHeight">Total height.</param>
	static public  Mesh[] GetMeshes (int totalWidth, int totalHeight)
	{
		// The cache is keyed on the product alone, so asking for 300×100 after 200×150 returns the
		// same meshes.
		if (HasMeshes () && currentTris == totalWidth * totalHeight)
			return meshes;

		// 21666 triangles × 3 vertices = 64998 vertices per mesh, below the 65536 that a 16-bit
		// index can address.
		var trisMax = 21666;
		var total = totalWidth * totalHeight;
		currentTris = total;
		var requiredMeshes = Mathf.CeilToInt (1.0f * total / (1.0f * trisMax));
		meshes = new Mesh[requiredMeshes];
		var rem = 0;

		// Example: 200×150 gives 30000 triangles and ceil(30000/21666) = 2 meshes; this loop fills
		// them with 21666 and then 8334 triangles.
		for (var insMesh = 0; insMesh < total; insMesh += trisMax) {
			var trisCount = Mathf.FloorToInt (Mathf.Clamp (total - insMesh, 0, trisMax));
			meshes[rem] = GetMesh (trisCount, insMesh, totalWidth, totalHeight);
			rem++;
		}

		return meshes;
	}

	/// <summary>
	/// Gets the mesh.
	/// </summary>
	/// <returns>The mesh.</returns>
	/// <param name="triCount">Tri count.</param>
	/// <param name="triOffset">Tri offset.</param>
	/// <param name="totalWidth">Total width.</param>
	/// <param name="totalHeight">Total height.</param>
	static public  Mesh GetMesh (int triCount, int triOffset, int totalWidth, int totalHeight)
	{
		var m = new Mesh ();
		// DontSave keeps the mesh out of scene saving and unloading, which is why Cleanup destroys
		// it by hand.
		m.hideFlags = HideFlags.DontSave;
		var vs = new Vector3[triCount * 3];
		var uvs = new Vector2[triCount * 3];
		var uv2s = new Vector2[triCount * 3];
		var tris = new int[triCount * 3];

		for (var i = 0; i < triCount; i++) {
			var offsetedIndex = i * 3;
			var realIndex = triOffset + i;
			// Example with width 4, height 2 and index 5: txi = (5 % 4)/4 = 0.25 and tyi = (5/4 in
			// integer division = 1)/2 = 0.5, giving position (-0.5, 0, 1).
			var txi = Mathf.Floor (realIndex % (totalWidth)) / totalWidth;
			var tyi = Mathf.Floor (realIndex / (totalWidth)) / totalHeight;
			var pos = new Vector3 (txi * 2 - 1, tyi * 2 - 1, 1.0f);
			// All three vertices share one position, so the stored triangle has zero area; only
			// the uv corners (0,0), (1,0), (0,1) tell them apart.
			vs [offsetedIndex + 0] = pos;
			vs [offsetedIndex + 1] = pos;
			vs [offsetedIndex + 2] = pos;
			uvs [offsetedIndex + 0] = new Vector2 (0, 0);
			uvs [offsetedIndex + 1] = new Vector2 (1, 0);
			uvs [offsetedIndex + 2] = new Vector2 (0, 1);
			// uv2 repeats the cell's normalized grid coordinate on every vertex of the triangle.
			uv2s [offsetedIndex + 0] = new Vector2 (txi, tyi);
			uv2s [offsetedIndex + 1] = new Vector2 (txi, tyi);
			uv2s [offsetedIndex + 2] = new Vector2 (txi, tyi);
			// Indices are sequential because no vertex is shared between triangles.
			tris [offsetedIndex + 0] = offsetedIndex + 0;
			tris [offsetedIndex + 1] = offsetedIndex + 1;
			tris [offsetedIndex + 2] = offsetedIndex + 2;
		}

		m.vertices = vs;
		m.triangles = tris;
		m.uv = uvs;
		m.uv2 = uv2s;
		return m;
	}

	public void Main(){
	}
}
