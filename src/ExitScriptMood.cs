using UnityEngine;
using UnityEngine.UI;

public partial class ExitScript
{
	// Shows or hides the panel part of that name; its Image is switched, so the object stays findable.
	public virtual void ToggleMood (string name, bool state){
		((Image)GameObject.Find(name).GetComponent(typeof(Image))).enabled = state;
	}
}
