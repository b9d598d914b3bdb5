using UnityEngine;

public class WindowPianwei : MonoBehaviour {

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// This throws if the child "1back" or its BackRenderer2 component is absent.
	/// </summary>
	public void onFlyOK(){
		((BackRenderer2)transform.Find ("1back").GetComponent ("BackRenderer2")).onstartMove ();
	}
}
