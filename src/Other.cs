/*
 * Small self-running scene behaviours. Fazhen removes its object once its particles stop. Feiting
 * and Huocgo each park a child (Ft or Che) at a fixed point, launch it on a repeating timer and
 * reset it one second after Mk. Feitinggo and Fuhuogo call ShopDeal every 10 seconds. FuYunMove
 * shuttles a rigidbody along X, GainPanel slides and fades a popup before destroying it, and
 * GcMove is the camera rig.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
using System;

public class Fazhen : MonoBehaviour
{
    bool IsOK = false;

    /// <summary>
    /// Nothing is removed until Init arms the check, so a particle system that has not started
    /// playing yet is not destroyed on its first frame.
    /// </summary>
    public void Init()
    {
        IsOK = true;
    }

    void Update()
    {
        if(IsOK)
        {
            // Needs a ParticleSystem on the same object, which is polled every frame once armed.
            if(this.gameObject.GetComponent<ParticleSystem>().isStopped)
            {
                Destroy(this.gameObject);
            }
        }
    }
}

public class Feiting : MonoBehaviour
{
    Vector3 Fcd;
    GameObject Ft;
    bool yt;

    private void Start()
    {
        // Ft is parked at (4, 8, 120), enabled and started with Bnit at once, and LaiT is
        // scheduled every 150 s from 150 s on.
        Ft = this.gameObject.transform.Find("Ft").gameObject;
        Fcd = new Vector3(4, 8, 120);
        Ft.gameObject.transform.position = Fcd;
        ChuS();
        InvokeRepeating("LaiT", 150, 150);
        yt = false;
    }

    private void ChuS()
    {
        Ft.gameObject.SetActive(true);
        Ft.gameObject.GetComponent<TingGo>().enabled = true;
        Ft.gameObject.GetComponent<TingGo>().Bnit();
    }

    /// <summary>
    /// Gv parks Ft at once without touching yt.
    /// </summary>
    public void Gv()
    {
        Ft.gameObject.transform.position = Fcd;
        Ft.gameObject.GetComponent<TingGo>().enabled = false;
        Ft.gameObject.SetActive(false);
    }

    void LaiT()
    {
        // yt blocks a relaunch while Ft is out; only OverFei clears it, one second after Mk is
        // called.
        if (!yt)
        {
            yt = true;
            Ft.gameObject.SetActive(true);
            Ft.gameObject.GetComponent<TingGo>().enabled = true;
            Ft.gameObject.GetComponent<TingGo>().Init();
        }
    }

    public void Mk()
    {
        Invoke("OverFei", 1f);
    }

    private void OverFei()
    {
        Ft.gameObject.GetComponent<TingGo>().enabled = false;
        Ft.gameObject.SetActive(false);
        Ft.gameObject.transform.position = Fcd;
        yt = false;
    }
}

public class Feitinggo : MonoBehaviour
{
    private void Start()
    {
        // The first FeiNpc call comes after 1 s, then one every 10 s.
        InvokeRepeating("Feiting", 1, 10);
    }

    void Feiting()
    {
        ShopDeal.FeiNpc(); 
    }
}

public class FuYunMove : MonoBehaviour
{
    Vector3 Op;
    Vector3 End;
    float Speed;
    Rigidbody mmRigidbody;
    bool Fx;

    void Start()
    {
        // The turning points are fixed at Start, 10 units either side of the start on world X,
        // with Y and Z unchanged.
        Op = new Vector3(this.gameObject.transform.position.x - 10, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
        End = new Vector3(this.gameObject.transform.position.x + 10, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
        Speed = 0.5f;
        mmRigidbody = this.gameObject.GetComponent<Rigidbody>();
        Fx = true;
    }

    void FixedUpdate()
    {
        // Moves at 0.5 units per second toward the current turning point with MovePosition and
        // flips once X passes it; each round trip after the first leg covers 40 units, about 80 s.
        if(Fx)
        {
            Vector3 normall = (End - this.gameObject.transform.position);
            normall = normall.normalized;
            mmRigidbody.MovePosition(mmRigidbody.position + normall * Speed * Time.fixedDeltaTime);

            if(this.gameObject.transform.position.x > End.x)
            {
                Fx = false;
            }
        }
        else
        {
            Vector3 normall = (Op - this.gameObject.transform.position);
            normall = normall.normalized;
            mmRigidbody.MovePosition(mmRigidbody.position + normall * Speed * Time.fixedDeltaTime);

            if(this.gameObject.transform.position.x < Op.x)
            {
                Fx = true;
            }
        }
    }
}

public class Fuhuogo : MonoBehaviour
{
    private void Start()
    {
        // The first TanNpc call comes after 2 s, then one every 10 s.
        InvokeRepeating("Jitan", 2, 10);
    }

    void Jitan()
    {
        ShopDeal.TanNpc();
    }
}


public class GainPanel : MonoBehaviour
{
    public float isTime = 1.2f;

    void Start()
    {

    }

    void Update()
    {
        // The popup lives 1.2 s. Bg stays 40% black until isTime falls below 0.8, then fades as
        // isTime / 2 from 0.4 to 0, while the panel moves left by isTime * 5 each frame, fastest
        // at the start.
        if (isTime > 0)
        {
            if (isTime < 0.8f)
            {
                Color color = new Color(0, 0, 0, isTime/ 2);
                this.gameObject.transform.Find("Bg").GetComponent<Image>().color = color;
            }
            else
            {
                this.gameObject.transform.Find("Bg").GetComponent<Image>().color = new Color(0, 0, 0, 0.4f);
            }

            this.gameObject.transform.localPosition = new Vector3(this.gameObject.transform.localPosition.x - (isTime * 5), this.gameObject.transform.localPosition.y, this.gameObject.transform.localPosition.z);

            isTime -= Time.deltaTime;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
}

/// <summary>
/// The camera rig: follows the player as it moves, autosaves every 10 seconds (first after 5) and
/// takes one swipe per touch to switch maps.
/// </summary>
public class GcMove : MonoBehaviour
{
    float T;//储存本地数据间隔
    int Xmin;
    int Zmin;
    int Xmax;
    int Zmax;
    bool Hua;

    Vector2 m_screenpos1;
    Vector3 Pla;
    void Start()
    {
        UiManager._Instance.MGC = this.gameObject;
        Xmin = 62;
        Xmax = 181;
        Zmin = 55;
        Zmax = 126;
        T = 5;
        Hua = true;
    }

    public void MaxMove(int T)
    {
        // The parameter T hides the save timer field, which stays untouched. Types 0 and 4 get the
        // Z range 55 to 126 and any other value gets 65 to 116; X is 62 to 181 either way.
        if(T == 0 || T == 4)
        {
            Xmin = 62;
            Xmax = 181;
            Zmin = 55;
            Zmax = 126;
        }
        else
        {
            Xmin = 62;
            Xmax = 181;
            Zmin = 65;
            Zmax = 116;
        }
    }

    private float Speed = -15f;
    // Update is called once per frame
    void Update()
    {
        T -= Time.deltaTime;

        if(T <= 0)
        {
            T = 10;
            StorageLocation();
        }
    }

    private void LateUpdate()
    {
        // The rig follows the player as it moves (walk, ride, sail, teleport); in between, its moves
        // to the rooms show.
        if (UiManager._Instance.player != null && UiManager._Instance.player.transform.position != Pla)
        {
            Pla = UiManager._Instance.player.transform.position;
            transform.position = new Vector3(Pla.x, transform.position.y, Pla.z);
        }
        if (Input.touchCount > 0)
        {
            // Only single-finger touches count. Stationary moves the anchor to where the finger
            // rests, so a swipe is measured from its last pause. A drag of over 20 pixels right
            // calls Lmap and one to the left calls Rmap, and either is ignored unless NBuId in
            // slot 0 exceeds 8.
            if (Input.touchCount == 1)
            {
                if (Input.touches[0].phase == TouchPhase.Began)
                {
                    Hua = true;
                    m_screenpos1 = Input.touches[0].position;
                }
                else if (Input.touches[0].phase == TouchPhase.Moved)
                {
                    if(Hua)
                    {
                        float Horizontal = Input.touches[0].position.x - m_screenpos1.x;

                        if (Horizontal > 20)
                        {
                            Hua = false;
                            if(UiManager._Instance.playerdata.AcctonArchive[0].NBuId > 8)
                            {
                                UiManager._Instance.MainPanelManager.MainPanelctrl.Lmap();
                            }
                        }
                        else if (Horizontal < -20)
                        {
                            Hua = false;
                            if (UiManager._Instance.playerdata.AcctonArchive[0].NBuId > 8)
                            {
                                UiManager._Instance.MainPanelManager.MainPanelctrl.Rmap();
                            }
                        }
                    }
                }
                else if (Input.touches[0].phase == TouchPhase.Stationary)
                {
                    m_screenpos1 = Input.touches[0].position;
                }
                else if (Input.touches[0].phase == TouchPhase.Ended)
                {
                    Hua = true;
                    m_screenpos1 = Vector2.zero;
                }
            }
        }
    }

    /// <summary>
    /// 数据本地存储
    /// </summary>
    public void StorageLocation()
    {
        // Refreshes two main panel hints, forces a full garbage collection and stamps ByTime with
        // local time, then writes the account for DataManager's Curret through
        // Tools.UpdateAccount.
        UiManager._Instance.MainPanelManager.MainPanelctrl.BtnTip();
        UiManager._Instance.MainPanelManager.MainPanelctrl.MxTips();

        System.GC.Collect();

        UiManager._Instance.playerdata.AcctonArchive[0].ByTime = System.DateTime.Now;

        Tools.UpdateAccount(DataManager._Instance.Curret);
    }
}

public class Huocgo : MonoBehaviour
{
    Vector3 Fcp;
    GameObject Che;
    bool yc;

    private void Start()
    {
        // Same scheme as Feiting: Che parks at (120, 1.5, 65) and gets a first run through Bnit,
        // and Huoc is scheduled every 50 s from 50 s on.
        Che = this.gameObject.transform.Find("Che").gameObject;
        Fcp = new Vector3(120, 1.5f, 65);
        Che.gameObject.transform.position = Fcp;
        Chus();
        InvokeRepeating("Huoc", 50, 50);
        yc = false;
    }

    public void Gv()
    {
        Che.gameObject.transform.position = Fcp;
        Che.gameObject.GetComponent<CheGO>().enabled = false;
        Che.gameObject.SetActive(false);
    }

    private void Chus()
    {
        Che.gameObject.SetActive(true);
        Che.gameObject.GetComponent<CheGO>().enabled = true;
        Che.gameObject.GetComponent<CheGO>().Bnit();
    }

    void Huoc()
    {
        // yc blocks a new run until Overc, invoked one second after Mk, resets it.
        if (!yc)
        {
            yc = true;
            Che.gameObject.SetActive(true);
            Che.gameObject.GetComponent<CheGO>().enabled = true;
            Che.gameObject.GetComponent<CheGO>().Init();
        }
    }

    public void Mk()
    {
        Invoke("Overc",1f);
    }

    private void Overc()
    {
        Che.gameObject.GetComponent<CheGO>().enabled = false;
        Che.gameObject.SetActive(false);
        Che.gameObject.transform.position = Fcp;
        yc = false;
    }
}
