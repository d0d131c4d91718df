using UnityEngine;

public class DialogProgress : MonoBehaviour {
	
	public GameObject progress_bar;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rotates 150 degrees per second around negative z, independent of frame rate.
		progress_bar.transform.Rotate(-Vector3.forward*Time.deltaTime*150);
	
	}
}
