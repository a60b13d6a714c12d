/*
 * Carries the player on a boat between its starting position and a fixed destination, moving it
 * each physics step toward a goal point. GoSail heads out to Endp; BackSail teleports the boat to
 * Backp and brings it home to Op. Type records which trip is running, so arrival in FixedUpdate
 * knows whether to unboard. Both trips board the player through UpCh, which parents the player to
 * the boat and clears any active pet; only the homeward arrival calls DowCh.
 */
using UnityEngine;

public class SailAi : MonoBehaviour
{
    /// <summary>
    /// Op is captured in Start, so the home point is wherever the boat sits when the scene starts.
    /// </summary>
    private Vector3 Op, Endp, Backp, Gop;
    private bool isSail;
    private Rigidbody myRig;
    private float SailSpeed;
    private int Type;
    void Start()
    {
        isSail = false;
        myRig = gameObject.GetComponent<Rigidbody>();
        Op = gameObject.transform.position;
        Endp = new Vector3(10, 2, 10);
        Backp = new Vector3(30, 2, 30);
        SailSpeed = 5f;
        Type = 1;
    }
    void FixedUpdate()
    {
        if (isSail)
        {
            // Rotation constraints stop physics from turning the boat, so its heading comes only
            // from LookAt; at speed 5 with a 0.02 s fixed step the boat advances 0.1 units per
            // step.
            gameObject.transform.LookAt(Gop);
            Vector3 Dis = Gop - gameObject.transform.position;
            Dis = Dis.normalized;
            myRig.constraints = RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
            myRig.MovePosition(myRig.position + Dis * SailSpeed*Time.fixedDeltaTime);
            // Re-pinned every step, so a different local pose set in UpCh lasts only until the
            // next physics step.
            UiManager._Instance.player.gameObject.transform.localPosition =new Vector3(0, 2.75f, -2);
            // Shrinks by 15% of the current scale per second until x reaches 0.25.
            if (gameObject.transform.localScale.x>0.25f)
            {
                gameObject.transform.localScale -= gameObject.transform.localScale * 0.15f * Time.fixedDeltaTime;
            }
          
            if (Vector3.Distance(Gop, transform.position) < 0.1f)
            {
                // Outbound arrival only stops the boat; the player stays parented to it.
                if (Type == 2)
                {
                    isSail = false;
                }
                else if (Type == 3)
                {
                    Type = 1;
                    DowCh();
                    // Home again: the main panel that GoSail hid shows.
                    UiManager._Instance.MainPanelManager.MainPanelctrl.IsSleep(0);
                    isSail = false;
                }
            }
        }
    }
    public void GoSail()
    {
        Gop = Endp;
        Type = 2;
        UpCh();
        UiManager._Instance.MainPanelManager.MainPanelctrl.IsSleep(1);
        isSail = true;
    }
    public void BackSail()
    {
        gameObject.transform.position = Backp;
        Gop = Op;
        Type = 3;
        UpCh();
        isSail = true;
    }
    /// <summary>
    /// 上船
    /// </summary>
    private void UpCh()
    {
        gameObject.GetComponent<BoxCollider>().enabled = false;
        UiManager._Instance.player.gameObject.transform.SetParent(gameObject.transform);
        UiManager._Instance.player.gameObject.transform.localPosition = new Vector3(0, 2.75f, -2);
        UiManager._Instance.player.gameObject.transform.localRotation = Quaternion.Euler(0, 0, 0);
        gameObject.transform.Find("Door").gameObject.SetActive(true);
        if (Type == 3)
        {
            UiManager._Instance.player.transform.localPosition = Vector3.up * 2;
            UiManager._Instance.player.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        Pet();
    }
    /// <summary>
    /// 移动过程中 无法手动召回宠物
    /// </summary>
    private void Pet()
    {
        if (UiManager._Instance.playerdata.AcctonArchive[0].Pet!=0)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].Pet=0;
            Tools.GeneratePet(UiManager._Instance.playerdata.AcctonArchive[0].Pet);
        }
    }
    /// <summary>
    /// 下船
    /// </summary>
    private void DowCh()
    {
        UiManager._Instance.player.gameObject.transform.SetParent(null);
        gameObject.transform.Find("Door").gameObject.SetActive(false);
        gameObject.GetComponent<BoxCollider>().enabled = true;
    }
}
