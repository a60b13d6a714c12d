/*
 * Sets up the character death panel by adding and initializing its controller, then its view, on
 * this GameObject.
 */
using UnityEngine;

//人物死亡界面
public class DiePanelManager : MonoBehaviour
{
    public DiePanelCtrl DiePanelctrl;
    public DiePanelView DiePanelview;
    /// <summary>
    /// Repeated calls add further component pairs.
    /// </summary>
    public void Init()
    {
        DiePanelctrl = gameObject.AddComponent<DiePanelCtrl>();
        DiePanelctrl.Init();
        DiePanelview = gameObject.AddComponent<DiePanelView>();
        DiePanelview.Init();
    }
}
