/*
 * Opens and refreshes the science panel when this object is clicked, recording it as UiManager's
 * OptForObject; clicks are ignored while another object is already selected.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TipMnpc : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        if (UiManager._Instance.OptForObject == null)
        {
            UiManager._Instance.OptForObject = this.gameObject;
            UiManager._Instance.InitSciencePanel();
            UiManager._Instance.SciencePanelManager.SciencePanelctrl.Refresh();
        }
    }
}
