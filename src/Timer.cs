/*
 * Persists across scene loads and, on the object named BackgroundSound, mutes its AudioSource in
 * garage, gogu and gogu2, using 0.4 elsewhere.
 */
using UnityEngine;

[System.Serializable]
public class Timer : MonoBehaviour {
public void Awake () {
DontDestroyOnLoad (gameObject);
}
public void Update () {
if(gameObject.name=="BackgroundSound")
{
if(Application.loadedLevelName=="garage" || Application.loadedLevelName=="gogu" || Application.loadedLevelName=="gogu2")
GetComponent<AudioSource>().volume = 0;
else
GetComponent<AudioSource>().volume = 0.4f;
}
}
public void Main () {

}
}
