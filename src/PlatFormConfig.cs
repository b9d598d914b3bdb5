using UnityEngine;

public class PlatFormConfig : MonoBehaviour {

	private static PlatFormConfig  _instance;

	public static PlatFormConfig instance{
		get{return _instance;}
	}
	void Start () {
		_instance = this;
		mp.demo.Androidovider ad = (mp.demo.Androidovider)gameObject.AddComponent ("Androidovider");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
