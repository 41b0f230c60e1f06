/*
 * Pointer down, up and drag handlers for the UI event system, left empty and virtual for
 * subclasses to override.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class Touchpad : MonoBehaviour, IPointerUpHandler, IDragHandler,IPointerDownHandler {
	// Use this for initialization
	void Start () {

	}

	public virtual void OnPointerDown (PointerEventData ped)
	{

    }
    public virtual void OnPointerUp(PointerEventData ped)
    {

    }
    public virtual void OnDrag(PointerEventData ped)
    {

    }
}
