using UnityEngine;

public class PlatFormConfig : MonoBehaviour {

	private static PlatFormConfig  _instance;

	public static PlatFormConfig instance{
		get{return _instance;}
	}
	void Start () {
		_instance = this;
		// The component is added by type name, so the type is resolved only at runtime.
		gameObject.AddComponent ("AndroidProvider");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
