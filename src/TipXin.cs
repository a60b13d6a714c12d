/*
 * Opens and refreshes the pedlar panel on click, marking this object as UiManager's OptForObject,
 * but only when nothing else is currently selected.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TipXin : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        if (UiManager._Instance.OptForObject == null)
        {
            UiManager._Instance.OptForObject = this.gameObject;
            UiManager._Instance.InitPedlarPanel();
            UiManager._Instance.PedlarPanelManager.PedlarPanelctrl.Refresh();
        }
    }
}
