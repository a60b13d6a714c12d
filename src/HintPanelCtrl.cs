/*
 * Hides the hint panel: Init finds the HintPanelManager on this object, and Back deactivates the
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintPanelCtrl : MonoBehaviour
{
    public HintPanelManager HintPanelmanager;
    public void Init()
    {
        HintPanelmanager = gameObject.GetComponent<HintPanelManager>();
    }
    public void Back()
    {
        this.gameObject.SetActive(false);
    }
}
