/*
 * Moves scene pieces forward as a reference object, found by name each frame, passes them. Once
 * that object is more than 4 units past lights1 or lights2, the group jumps 27 units in x and its
 * lights get fresh random colors. The part objects jump by their own fixed distances once it is
 * 200 units past them. Start colors every light in both arrays, and Main fills the arrays from the
 * lumini1 and lumini2 tags.
 */
using UnityEngine;

[System.Serializable]
public class lights : MonoBehaviour {

	public GameObject[] lumini1;
	public GameObject[] lumini2;

	// Use this for initialization
	public void Start () {
		for (int i = 0; i < lumini1.Length; i++)
			lumini1 [i].GetComponent<Light> ().color = new Color32 ((byte)Random.Range (0, 255), (byte)Random.Range (0, 255), (byte)Random.Range (0, 255), 255);
		for (int i = 0; i < lumini2.Length; i++)
			lumini2 [i].GetComponent<Light> ().color = new Color32 ((byte)Random.Range (0, 255), (byte)Random.Range (0, 255), (byte)Random.Range (0, 255), 255);
	}
	
	// Update is called once per frame
	public void Update () {
		Vector3 pos;
		// The check runs once per frame, so a group moves at most 27 units per frame. If the
		// reference gets further ahead, the group catches up over several frames.
		if (GameObject.Find ("Ferrari").transform.position.x - 4 > GameObject.Find ("lights1").transform.position.x) {
			pos = GameObject.Find ("lights1").transform.position;
			pos.x = GameObject.Find ("lights1").transform.position.x + 27;
			GameObject.Find ("lights1").transform.position = pos;
			pos = GameObject.Find ("lights1").transform.position;
			// z is set from the new x plus 1, not from the old z, so z stays tied to x. For
			// example, x moving from 10 to 37 gives z 38.
			pos.z = GameObject.Find ("lights1").transform.position.x + 1;
			GameObject.Find ("lights1").transform.position = pos;
			for (int i = 0; i < lumini1.Length; i++)
				lumini1 [i].GetComponent<Light> ().color = new Color32 ((byte)Random.Range (0, 255), (byte)Random.Range (0, 255), (byte)Random.Range (0, 255), 255);
		}
		if (GameObject.Find ("Ferrari").transform.position.x - 4 > GameObject.Find ("lights2").transform.position.x) {
			pos = GameObject.Find ("lights2").transform.position;
			pos.x = GameObject.Find ("lights2").transform.position.x + 27;
			GameObject.Find ("lights2").transform.position = pos;
			pos = GameObject.Find ("lights2").transform.position;
			pos.z = GameObject.Find ("lights2").transform.position.x + 1;
			GameObject.Find ("lights2").transform.position = pos;
			for (int i = 0; i < lumini2.Length; i++)
				lumini2 [i].GetComponent<Light> ().color = new Color32 ((byte)Random.Range (0, 255), (byte)Random.Range (0, 255), (byte)Random.Range (0, 255), 255);
		}
		// The part pieces use a 200-unit lag and distinct jump sizes, with z again set from the
		// new x plus a per-piece offset. For example, part1l at x 0 moves to x 357 with z
		// 361.15748.
		if (GameObject.Find ("Ferrari").transform.position.x - 200 > GameObject.Find ("part1l").transform.position.x) {
			pos = GameObject.Find ("part1l").transform.position;
			pos.x = GameObject.Find ("part1l").transform.position.x + 357;
			GameObject.Find ("part1l").transform.position = pos;
			pos = GameObject.Find ("part1l").transform.position;
			pos.z = GameObject.Find ("part1l").transform.position.x + 4.15748f;
			GameObject.Find ("part1l").transform.position = pos;
		}
		if (GameObject.Find ("Ferrari").transform.position.x - 200 > GameObject.Find ("part2l").transform.position.x) {
			pos = GameObject.Find ("part2l").transform.position;
			pos.x = GameObject.Find ("part2l").transform.position.x + 363.4645f;
			GameObject.Find ("part2l").transform.position = pos;
			pos = GameObject.Find ("part2l").transform.position;
			pos.z = GameObject.Find ("part2l").transform.position.x + 8.9587f;
			GameObject.Find ("part2l").transform.position = pos;
		}
		if (GameObject.Find ("Ferrari").transform.position.x - 200 > GameObject.Find ("part1r").transform.position.x) {
			pos = GameObject.Find ("part1r").transform.position;
			pos.x = GameObject.Find ("part1r").transform.position.x + 380.33868f;
			GameObject.Find ("part1r").transform.position = pos;
			pos = GameObject.Find ("part1r").transform.position;
			pos.z = GameObject.Find ("part1r").transform.position.x - 3.97848f;
			GameObject.Find ("part1r").transform.position = pos;
		}
		if (GameObject.Find ("Ferrari").transform.position.x - 200 > GameObject.Find ("part2r").transform.position.x) {
			pos = GameObject.Find ("part2r").transform.position;
			pos.x = GameObject.Find ("part2r").transform.position.x + 378.17273f;
			GameObject.Find ("part2r").transform.position = pos;
			pos = GameObject.Find ("part2r").transform.position;
			pos.z = GameObject.Find ("part2r").transform.position.x - 2.9971f;
			GameObject.Find ("part2r").transform.position = pos;
		}
	}
	public void Main(){
		lumini1 = GameObject.FindGameObjectsWithTag ("lumini1");
		lumini2 = GameObject.FindGameObjectsWithTag ("lumini2");
	}
}
