using UnityEngine;

/// <summary>
/// Metro gate (building Category 19). MetroItem sets cid to the chosen stop, a convey row Id, and
/// calls UpMet to ride there.
/// </summary>
public class MetroUD : MonoBehaviour
{
    /// <summary>
    /// 目的站点（传送表Id）
    /// </summary>
    public int cid;

    /// <summary>
    /// Called when the gate is spawned; no trip is pending yet.
    /// </summary>
    public void Init()
    {
        cid = 0;
    }

    /// <summary>
    /// 乘坐地铁
    /// </summary>
    public void UpMet()
    {
        Tools.MapCnto(cid);
    }
}
