/*
 * Adds and initializes the talent panel's controller, then its view, keeping both in public
 * fields.
 */
using UnityEngine;

public class TalentPanelManager : MonoBehaviour
{
    public TalentPanelCtrl TalentPanelctrl;
    public TalentPanelView TalentPanelview;
    public void Init()
    {
        TalentPanelctrl = gameObject.AddComponent<TalentPanelCtrl>();
        TalentPanelctrl.Init();
        TalentPanelview = gameObject.AddComponent<TalentPanelView>();
        TalentPanelview.Init();
    }
}
