/*
 * Adds MatrixPanelCtrl, whose Init looks this manager up, then MatrixPanelView; both must exist
 * before Refresh runs.
 */
using UnityEngine;

public class MatrixPanelManager : MonoBehaviour
{
    public MatrixPanelCtrl MatrixPanelctrl;
    public MatrixPanelView MatrixPanelview;
    public void Init()
    {
        MatrixPanelctrl = gameObject.AddComponent<MatrixPanelCtrl>();
        MatrixPanelctrl.Init();
        MatrixPanelview = gameObject.AddComponent<MatrixPanelView>();
        MatrixPanelview.Init();
    }
}
