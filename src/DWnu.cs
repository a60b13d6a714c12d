using UnityEngine;
//=========================
// 脚本名字：代理者牛
// 脚本作用：代理者消耗材料进行工作
//=========================
public class DWnu : MonoBehaviour
{
    /// <summary>
    /// 状态
    /// </summary>
    public int Zt;

    /// <summary>
    /// Called by RaisePanelCtrl once the cow has been fed (NpcID 4442) and the cost paid. Like the
    /// hen's OpenLay it starts the work: collider off so nothing interrupts it, walking pace.
    /// </summary>
    public void OpenLay()
    {
        Zt = 2;
        this.gameObject.transform.GetComponent<CapsuleCollider>().enabled = false;
        this.GetComponent<Animator>().SetFloat("speed", 1.5f);
    }
}
