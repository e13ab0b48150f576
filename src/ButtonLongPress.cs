/*
 * Fires onLongPress when a pointer stays down on this object for holdTime (0.5 seconds). Releasing
 * or leaving the object before then cancels the pending Invoke, so a quick tap fires nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class ButtonLongPress : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    float holdTime = 0.5f;
    public UnityEvent onLongPress = new UnityEvent();



    public void OnPointerDown(PointerEventData eventData)
    {
        Invoke("OnLongPress", holdTime);
    }



    public void OnPointerUp(PointerEventData eventData)
    {
        CancelInvoke("OnLongPress");
    }



    public void OnPointerExit(PointerEventData eventData)
    {
        CancelInvoke("OnLongPress");
    }

    void OnLongPress()
    {
        onLongPress.Invoke();
    }
}
