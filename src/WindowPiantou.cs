using UnityEngine;

public class WindowPiantou : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Sound effect 40 plays once, when this object starts.
		SoundEffctManager.instance.playEffectSound2 (40);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
