/*
 * Walks this object through four fixed waypoints with its Rigidbody and destroys it at the last
 * one. Nothing moves until Init is called, since isGo starts at 0 and Init also fetches the
 * Rigidbody that ToGo needs.
 */
using UnityEngine;

/// <summary>
/// 新手NPC冲出地图
/// </summary>
public class MetNpcL : MonoBehaviour
{
    /// <summary>
    /// 走动目标点
    /// </summary>
    Vector3 po = new Vector3(21, 2, 44);
    /// <summary>
    /// 是否可以行动
    /// </summary>
    public int isGo;
    /// <summary>
    /// 走动目标点
    /// </summary>
    int p;

    Rigidbody rig;

    public void Init()
    {
        isGo = 1;
        p = 1;
        rig = gameObject.transform.GetComponent<Rigidbody>();
        // Freezing rotation keeps physics from turning the body; ToGo sets its facing with LookAt
        // instead.
        rig.constraints = RigidbodyConstraints.FreezeRotation;
        transform.GetComponent<Animator>().SetFloat("Speed", 0.5f);
    }

    void OutBusy()
    {
        
    }
    void OverFish()
    {

    }
    /// <summary>
    /// 解除当前执行
    /// </summary>
    void OutAtt()
    {
        
    }

    private void FixedUpdate()
    {
        Debug.Log("MNL");
        if (isGo == 1)
        {
            ToGo();
        }
    }

    /// <summary>
    /// 向目标点移动
    /// </summary>
    void ToGo()
    {

        gameObject.transform.LookAt(po);
        //计算位移方向
        Vector3 Dir = po - gameObject.transform.position;
        Dir = Dir.normalized;
        // Moves 0.8 units per second along the normalized direction toward po.
        rig.MovePosition(rig.position + Dir * 0.8f* Time.fixedDeltaTime);

        // Within 0.1 of po, p advances through (21,2,44), (19,2,40), (16,2,38) and (13,2,38).
        // Reaching the fourth point destroys the object.
        if (Vector3.Distance(po, transform.position) < 0.1f)
        {
            if (p == 4)
            {
                Destroy(gameObject);
            }
            else
            {
                if (p == 1)
                {
                    p = 2;
                    po = new Vector3(19, 2, 40);
                }
                else if (p == 2)
                {
                    p = 3;
                    po = new Vector3(16, 2, 38);
                }
                else if (p == 3)
                {
                    p = 4;
                    po = new Vector3(13, 2, 38);
                }
            }
        }
    }
}
