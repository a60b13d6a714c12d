using UnityEngine;
//=========================
// 脚本名字：代理者牛
// 脚本作用：代理者消耗材料进行工作
//=========================
public class DWnu : MonoBehaviour
{
    /// <summary>
    /// Called by RaisePanelCtrl once the cow has been fed (NpcID 4442) and the cost paid.
    /// Placeholder: what the cow then produces, and when, is not known from its callers.
    /// </summary>
    public void OpenLay()
    {
    }
}
