using UnityEngine;

/// <summary>
/// Base for objects that react to buttons; subclasses override these hooks.
/// </summary>
public class ObjWithButtons : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}

	// Child must be derived this.
	// Must be overrided.
	public virtual void ButtonPressed( string name ) {
	}

	// Child must be derived this.
	// Must be overrided.
	public virtual void ButtonPressed( Transform pin ) {
	}

	// Child must be derived this.
	// Must be overrided.
	public virtual Manager GetManager() { return null; }

	
	// Update is called once per frame
	void Update () {
	
	}
}
