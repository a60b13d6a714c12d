using UnityEngine;

/// <summary>
/// A world NPC ("Npc" tag) spawned from a worldnpc row. It strolls within 3 units of where Init
/// found it, pausing between walks, and can be walked or turned by a plot (plot, Rotplot).
/// FamilyAi turns it off while it leads a family member along a path.
/// </summary>
public class NpcMoveAi : MonoBehaviour
{
    /// <summary>
    /// 标识
    /// </summary>
    public int Id;

    /// <summary>
    /// 类型
    /// </summary>
    public int Type;

    /// <summary>
    /// 种类，决定主界面的互动按钮
    /// </summary>
    public int Category;

    /// <summary>
    /// 名称（文字Id）
    /// </summary>
    public int Name;

    //剧情寻路
    public float speedplot;
    public Vector3 destination;
    public float Rotspeedplot;
    public Vector3 Rotdestination;

    bool isPlot;
    bool RotisPlot;

    /// <summary>
    /// 家的位置
    /// </summary>
    Vector3 Home;

    /// <summary>
    /// 散步终点
    /// </summary>
    Vector3 End;

    /// <summary>
    /// 是否正在散步
    /// </summary>
    bool isWalk;

    /// <summary>
    /// 下次散步前的等待
    /// </summary>
    float WaitTime;

    float WalkSpeed = 0.5f;

    /// <summary>
    /// Id, Type and Category are set before this call; the name is the attribute row of that Id.
    /// </summary>
    public void Init()
    {
        for (int i = 0; i < DataManager._Instance.attribute.Count; i++)
        {
            if (DataManager._Instance.attribute[i].Id == Id)
            {
                Name = DataManager._Instance.attribute[i].Name;
                break;
            }
        }
        Home = this.transform.position;
        End = Home;
        isWalk = false;
        WaitTime = 5f;
    }

    private void FixedUpdate()
    {
        if (isPlot)
        {
            this.transform.LookAt(new Vector3(destination.x, this.transform.position.y, destination.z));
            this.transform.position = Vector3.MoveTowards(this.transform.position, destination, speedplot * Time.fixedDeltaTime);
            this.gameObject.GetComponent<Animator>().SetFloat("Speed", speedplot);

            if (Vector3.Distance(this.transform.position, destination) < 0.1f)
            {
                this.gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
                isPlot = false;
                // The plot's end point becomes the new place to stroll around.
                Home = destination;
                End = Home;
            }
            return;
        }

        if (RotisPlot)
        {
            // Rotspeedplot is in degrees per step.
            Quaternion end = Quaternion.Euler(Rotdestination.x, Rotdestination.y, Rotdestination.z);
            this.transform.rotation = Quaternion.RotateTowards(this.transform.rotation, end, Rotspeedplot);

            if (this.transform.rotation == end)
            {
                RotisPlot = false;
            }
            return;
        }

        Stroll();
    }

    /// <summary>
    /// Waits, then walks to a random point within 3 units of Home.
    /// </summary>
    void Stroll()
    {
        if (!isWalk)
        {
            WaitTime -= Time.fixedDeltaTime;

            if (WaitTime <= 0)
            {
                End = new Vector3(Home.x + Random.Range(-3f, 3f), this.transform.position.y, Home.z + Random.Range(-3f, 3f));
                this.transform.LookAt(End);
                this.gameObject.GetComponent<Animator>().SetFloat("Speed", WalkSpeed);
                isWalk = true;
            }
            return;
        }

        this.transform.position = Vector3.MoveTowards(this.transform.position, End, WalkSpeed * Time.fixedDeltaTime);

        if (Vector3.Distance(this.transform.position, End) < 0.1f)
        {
            this.gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
            isWalk = false;
            WaitTime = Random.Range(3f, 8f);
        }
    }

    /// <summary>
    /// Starts a scripted walk. destination and speedplot must be set first.
    /// </summary>
    public void plot()
    {
        isWalk = false;
        isPlot = true;
    }

    /// <summary>
    /// Starts a scripted turn. Rotdestination and Rotspeedplot must be set first.
    /// </summary>
    public void Rotplot()
    {
        isWalk = false;
        RotisPlot = true;
    }

    /// <summary>
    /// Recruited into the family: the villager stops strolling and leaves the map; it comes back
    /// as a family member (FamilyAi) the next time the family is loaded.
    /// </summary>
    public void OverRec()
    {
        isWalk = false;
        this.gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
        Destroy(this.gameObject, 1f);
    }
}
