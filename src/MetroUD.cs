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
    /// 行驶速度（每秒）
    /// </summary>
    public float speed = 10f;
    /// <summary>
    /// 站点位置
    /// </summary>
    Vector3 to;
    bool isMove;

    /// <summary>
    /// Called when the gate is spawned; no trip is pending yet.
    /// </summary>
    public void Init()
    {
        cid = 0;
        isMove = false;
    }

    /// <summary>
    /// 乘坐地铁：the carriage sets off toward the stop's place, carrying the player.
    /// </summary>
    public void UpMet()
    {
        for (int i = 0; i < DataManager._Instance.convey.Count; i++)
        {
            if (DataManager._Instance.convey[i].Id == cid)
            {
                to = new Vector3(DataManager._Instance.convey[i].PosX, DataManager._Instance.convey[i].PosY, DataManager._Instance.convey[i].PosZ);
                isMove = true;
                return;
            }
        }
    }

    /// <summary>
    /// At the stop the main panel MetroItem hid comes back and Tools.MapCnto sets the player down
    /// there, loading the stop's scene when it lies elsewhere.
    /// </summary>
    private void FixedUpdate()
    {
        if (!isMove)
        {
            return;
        }
        transform.position = Vector3.MoveTowards(transform.position, to, speed * Time.fixedDeltaTime);
        UiManager._Instance.player.transform.position = transform.position;
        if (transform.position == to)
        {
            int stop = cid;
            Init();
            UiManager._Instance.InitMainPanel();
            Tools.MapCnto(stop);
        }
    }
}
