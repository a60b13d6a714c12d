/*
 * Tracks presses on this UI element through the main panel controller's isPointerDown flag, which
 * is false while held and true after release.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SpinButtonDown : MonoBehaviour,IPointerDownHandler,IPointerUpHandler
{

    public void OnPointerDown(PointerEventData eventData)
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.isPointerDown = false;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.isPointerDown = true;
    }


}
