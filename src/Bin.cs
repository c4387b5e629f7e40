/*
 * Drop target that destroys the dragged chord object and tells the manager to hide the bin.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class Bin : MonoBehaviour, IDropHandler {

	public Manager gameManager;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnDrop(PointerEventData eventData)
	{
		Destroy (DragDrop.itemBeingDragged.gameObject);
		gameManager.disableBin ();

	}


}
