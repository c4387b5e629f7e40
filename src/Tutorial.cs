using UnityEngine;

/// <summary>
/// Moves its object to the top of its parent's draw order.
/// </summary>
public class Tutorial : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void makeLastSibling () {
		transform.SetAsLastSibling ();
	}
}
