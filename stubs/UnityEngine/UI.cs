// A plain stand-in for Unity's UI and event types, not Unity: what the scripts in src/ call.
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text = "";
	}

	public class Image : MonoBehaviour {
		public Sprite sprite;
	}

	public class Slider : MonoBehaviour {
		public float value;
	}

	// The base scrolls its content by the drag's delta.
	public class ScrollRect : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
		public RectTransform content;

		public virtual void OnBeginDrag (PointerEventData eventData) {
		}

		public virtual void OnDrag (PointerEventData eventData) {
			content.localPosition = content.localPosition + eventData.delta;
		}

		public virtual void OnEndDrag (PointerEventData eventData) {
		}
	}
}

namespace UnityEngine.EventSystems {
	public class PointerEventData {
		public Vector2 delta;
	}

	public interface IDropHandler {
		void OnDrop (PointerEventData eventData);
	}

	public interface IDragHandler {
		void OnDrag (PointerEventData eventData);
	}

	public interface IBeginDragHandler {
		void OnBeginDrag (PointerEventData eventData);
	}

	public interface IEndDragHandler {
		void OnEndDrag (PointerEventData eventData);
	}
}
