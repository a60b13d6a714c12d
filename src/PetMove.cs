/*
 * Drives a pet through a small state machine held in mo: 0 waits near MGC, 1 follows it, 2 returns
 * to End, and 3 stops all movement because no branch handles it. Mcp is MGC's position flattened
 * to the pet's height. Back starts the return, and arrival calls KOver on the parent's TipPet. A
 * click disables the collider, freezes the pet and opens the die panel refreshed with this object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Newtonsoft.Json.Linq;

public class PetMove : MonoBehaviour, IPointerClickHandler
{
    public float speed = 1;
    public bool isRun = false;
    public Vector3 Mcp;
    public Vector3 End;
    public Transform player;
    public float Spe;
    public GameObject MyPet;
    private Animator Ani;
    int mo = 0;
    void Start()
    {
        Spe = 1;
        Mcp = new Vector3(UiManager._Instance.MGC.transform.position.x, gameObject.transform.position.y, UiManager._Instance.MGC.transform.position.z);
        mo = 0;
        End = gameObject.transform.position;
        player = UiManager._Instance.MGC.transform;
        gameObject.transform.GetComponent<BoxCollider>().enabled = true;
        MyPet = gameObject.transform.Find("MyPet").gameObject;
        Ani = MyPet.transform.GetComponent<Animator>();
    }
    public void Init()
    {
        speed = 1;
        Spe = 1;
        isRun = false;
        Mcp = new Vector3(UiManager._Instance.MGC.transform.position.x, gameObject.transform.position.y, UiManager._Instance.MGC.transform.position.z);
        mo = 0;
        player = UiManager._Instance.MGC.transform;
        // Start stores the spawn position in End, but Init sets it to the world origin, so a later
        // Back heads toward (0, 0, 0).
        End = Vector3.zero;
        gameObject.transform.GetComponent<BoxCollider>().enabled = true;
    }
    public void Back()
    {
        mo = 2;
    }
    void FixedUpdate()
    {
        if (mo == 0)
        {
            Mcp = new Vector3(UiManager._Instance.MGC.transform.position.x, gameObject.transform.position.y, UiManager._Instance.MGC.transform.position.z);
            Spe = Vector3.Distance(Mcp, transform.position);
            // Following starts above 1.5 units but stops only below 0.5, so the pet does not
            // toggle at a single threshold.
            if (Spe > 1.5f)
            {
                if (!isRun)
                {
                    // This passes speed, which stays 1, rather than the distance.
                    Ani.SetFloat("Speed", speed);
                    isRun = true;
                }
                mo = 1;
            }
        }
        else if (mo == 1)
        {
            Mcp = new Vector3(UiManager._Instance.MGC.transform.position.x, gameObject.transform.position.y, UiManager._Instance.MGC.transform.position.z);
            Spe = Vector3.Distance(Mcp, transform.position);
            Vector3 pp = new Vector3(Mcp.x, gameObject.transform.position.y, Mcp.z);
            this.transform.LookAt(pp);
            // The step is 1.5 times the distance per second; for example 4 units away with a 0.02
            // s step moves 0.12 units.
            transform.position = Vector3.MoveTowards(transform.position, Mcp, Time.fixedDeltaTime * Spe * 1.5f);
            // Spe was measured before this move, so the stop test uses the previous step's
            // distance.
            if (Spe < 0.5f)
            {
                if (isRun)
                {
                    isRun = false;
                    Ani.SetFloat("Speed", 0);
                    mo = 0;
                    transform.position = Mcp;
                    // On arrival the pet snaps onto Mcp, faces 90 degrees around Y and shows
                    // language entry 337 as a hint.
                    transform.rotation = Quaternion.Euler(0,90,0);
                    Tools.HinPanel(DataManager._Instance.language[337].StrShow);
                }
            }
        }
        else if (mo == 2)
        {
            Vector3 pp = new Vector3(End.x, gameObject.transform.position.y, End.z);
            this.transform.LookAt(pp);
            // The speed base is the distance to Mcp clamped to 2..20, so for example a distance of
            // 30 gives 20 * 1.5 * 0.02 = 0.6 units per 0.02 s step.
            Spe = Vector3.Distance(Mcp, transform.position);
            if (Spe < 2)
            {
                Spe = 2;
            }
            else if (Spe >20)
            {
                Spe = 20;
            }
            transform.position = Vector3.MoveTowards(transform.position, End, Time.fixedDeltaTime * Spe * 1.5f);
            if(Vector3.Distance(End, transform.position)<0.2f)
            {
                mo = 3;
                // The parent must carry a TipPet; mo 3 is set first so no further movement
                // follows.
                gameObject.transform.parent.gameObject.transform.GetComponent<TipPet>().KOver();
            }
        }
    }
    void OutBusy()
    {

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Disabling the collider blocks repeated clicks, and mo 3 halts all movement in
        // FixedUpdate.
        gameObject.transform.GetComponent<BoxCollider>().enabled = false;
        mo = 3;
        UiManager._Instance.InitDiePanel();
        UiManager._Instance.DiePanelManager.DiePanelctrl.Refresh(gameObject);
    }
}
