using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start and Update are empty, so this component currently has no effect.
/// </summary>
public class Cash : MonoBehaviour {
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}
}
