/*
 * Keeps the object carrying this component alive across scene loads by calling DontDestroyOnLoad
 * in Awake.
 */
using UnityEngine;
public class dontdestroy : MonoBehaviour {
	
	public void Awake(){DontDestroyOnLoad (this);
	}
	
	public void Main(){}}
