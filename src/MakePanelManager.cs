/*
 * Adds MakePanelCtrl, whose Init looks this manager up, then MakePanelView, whose Content and
 * MakeItem the crafting lists use.
 */
using UnityEngine;

public class MakePanelManager : MonoBehaviour
{
    public MakePanelCtrl MakePanelctrl;
    public MakePanelView MakePanelview;
    public void Init()
    {
        MakePanelctrl = gameObject.AddComponent<MakePanelCtrl>();
        MakePanelctrl.Init();
        MakePanelview = gameObject.AddComponent<MakePanelView>();
        MakePanelview.Init();
    }
}
