/*
 * Sets up the save panel by adding its controller and then its view to this GameObject. Each
 * component's Init runs right after it is added.
 */
using UnityEngine;
using System;//添加才能用DateTime属性
using System.Security.Cryptography;
using System.Security.Policy;
//存档界面
public class ArchivePanelManager : MonoBehaviour
{
    public ArchivePanelCtrl ArchivePanelctrl;
    public ArchivePanelView ArchivePanelview;
    /// <summary>
    /// Not guarded, so a second call attaches a second controller and a second view.
    /// </summary>
    public void Init()
    {
        ArchivePanelctrl = gameObject.AddComponent<ArchivePanelCtrl>();
        ArchivePanelctrl.Init();
        ArchivePanelview = gameObject.AddComponent<ArchivePanelView>();
        ArchivePanelview.Init();
    }
}
