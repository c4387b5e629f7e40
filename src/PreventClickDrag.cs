using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
/// <summary>
/// The empty overrides mean pointer drags never move the content, which leaves drag events to the
/// chords inside. Scroll-wheel and scrollbar input are not overridden.
/// </summary>
public class PreventClickDrag : ScrollRect  {//THESE OVERRIDE THE NORMAL SCROLLRECT DRAGGING FUNCTION TO PREVENT IT FROM MOVING
	public override void OnDrag (PointerEventData eventData)//prevents the scroll rect from dragging
	{//This function prevents the child from being dragged unlike the base function
	}
	public override void OnBeginDrag (PointerEventData eventData)//same as above
	{
	}
	public override void OnEndDrag (PointerEventData eventData)//same as above
	{
	}
}
