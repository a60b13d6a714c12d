/*
 * Drives an account detail panel. Refresh fills the Xh container with one badge prefab per entry
 * in the player's AcctonProp list, then picks a title text and a progress counter from the
 * DataManager letter table. RefreshF shows one friend's details, and RefreshItem highlights the
 * selected entry in the Content list. Every view access goes through
 * AccoutDesPanelmanager.AccoutDesPanelview, so that field has to be set, as Init does, before
 * Back, Refresh, RefreshF or RefreshItem run. Particulars, Head and NameRename only open other
 * panels through UiManager.
 */
using UnityEngine;

public class AccoutDesPanelCtrl : MonoBehaviour
{
    public AccoutDesPanelManager AccoutDesPanelmanager;
    /// <summary>
    /// Id of the friend whose list entry RefreshItem highlights; Back sets it back to 1.
    /// </summary>
    public int FriendID=1;
    
    public void Init()
    {
        // Looks the manager up on this same GameObject; if the lookup returns null, every view
        // access below throws a NullReferenceException.
        AccoutDesPanelmanager = this.gameObject.GetComponent<AccoutDesPanelManager>();
    }

    
    public void Back()
    {
        FriendID = 1;
        // Badges are removed when the panel closes as well as at the start of Refresh.
        Clx();
        this.gameObject.SetActive(false);
    }

    private void Clx()
    {
        // Destroy takes effect only at the end of the frame, so childCount does not shrink inside
        // this loop and every child is visited; until then the removed children still count as
        // children of Xh.
        if (AccoutDesPanelmanager.AccoutDesPanelview.Xh.transform.childCount > 0)
        {
            for (int i = 0; i < AccoutDesPanelmanager.AccoutDesPanelview.Xh.transform.childCount; i++)
            {
                Destroy(AccoutDesPanelmanager.AccoutDesPanelview.Xh.transform.GetChild(i).gameObject);
            }
        }
    }


    public void Refresh()
    {
        Clx();
        // T counts the entries with a Quantity of 200 or more, which are the ones that get one of
        // the upper five badge prefabs.
        int T=0;
        // Each entry gets one badge, chosen by the first band its Quantity falls under: below 50
        // Xxa, below 200 Xxb, below 500 Xxc, below 1000 Xxd, below 10000 Xxe, below 49999 Xxf, and
        // anything else Xxg. For example, quantities 30, 250 and 60000 give Xxa, Xxc and Xxg with
        // T = 2.
        for (int i = 0; i < UiManager._Instance.playerdata.AcctonProp.Count; i++)
        {
            if (UiManager._Instance.playerdata.AcctonProp[i].Quantity < 50)
            {
                GameObject go = Instantiate(AccoutDesPanelmanager.AccoutDesPanelview.Xxa, AccoutDesPanelmanager.AccoutDesPanelview.Xh.transform);
            }
            else if (UiManager._Instance.playerdata.AcctonProp[i].Quantity < 200)
            {
                GameObject go = Instantiate(AccoutDesPanelmanager.AccoutDesPanelview.Xxb, AccoutDesPanelmanager.AccoutDesPanelview.Xh.transform);
            }
            else if (UiManager._Instance.playerdata.AcctonProp[i].Quantity < 500)
            {
                GameObject go = Instantiate(AccoutDesPanelmanager.AccoutDesPanelview.Xxc, AccoutDesPanelmanager.AccoutDesPanelview.Xh.transform);
                T += 1;
            }
            else if (UiManager._Instance.playerdata.AcctonProp[i].Quantity < 1000)
            {
                GameObject go = Instantiate(AccoutDesPanelmanager.AccoutDesPanelview.Xxd, AccoutDesPanelmanager.AccoutDesPanelview.Xh.transform);
                T += 1;
            }
            else if (UiManager._Instance.playerdata.AcctonProp[i].Quantity < 10000)
            {
                GameObject go = Instantiate(AccoutDesPanelmanager.AccoutDesPanelview.Xxe, AccoutDesPanelmanager.AccoutDesPanelview.Xh.transform);
                T += 1;
            }
            else if (UiManager._Instance.playerdata.AcctonProp[i].Quantity < 49999)
            {
                GameObject go = Instantiate(AccoutDesPanelmanager.AccoutDesPanelview.Xxf, AccoutDesPanelmanager.AccoutDesPanelview.Xh.transform);
                T += 1;
            }
            else 
            {
                GameObject go = Instantiate(AccoutDesPanelmanager.AccoutDesPanelview.Xxg, AccoutDesPanelmanager.AccoutDesPanelview.Xh.transform);
                T += 1;
            }
        }
        // Below 120, the first letter row whose MaxLv is greater than T supplies the title text,
        // through its MinLe language index, and the counter, such as "[ 2 / MaxLv ]". If no row
        // qualifies, both texts keep their previous values.
        if(T < 120) {
            for (int i = 0; i < DataManager._Instance.letter.Count; i++) {
                if (T < DataManager._Instance.letter[i].MaxLv) {
                    AccoutDesPanelmanager.AccoutDesPanelview.Hao.text = DataManager._Instance.language[DataManager._Instance.letter[i].MinLe].StrShow;
                    AccoutDesPanelmanager.AccoutDesPanelview.Tj.text = "[ "+ T.ToString() + " / " + DataManager._Instance.letter[i].MaxLv.ToString()+" ]";
                    break;
                }
            }


        }
        else {
            // At 120 or more, a fixed language entry is shown and the counter is hidden; the
            // branch above does not change the counter's active state.
            AccoutDesPanelmanager.AccoutDesPanelview.Hao.text = DataManager._Instance.language[295].StrShow;
            AccoutDesPanelmanager.AccoutDesPanelview.Tj.gameObject.SetActive(false);
        }

    }

    public void Particulars(int str)
    {

        // The gather panel is initialised before its controller is read and refreshed with str.
        UiManager._Instance.InitGatherPanel();
        UiManager._Instance.GatherPanelManager.GatherPanelctrl.Refresh(str);
    }

    public void Head()
    {
        UiManager._Instance.InitHeadPanel();
    }

    public void NameRename()
    {
        UiManager._Instance.InitRenamePanel();
    }

    public void RefreshF(int fid)
    {
        // All four friend texts are cleared first, so an id with no match in either table leaves
        // them empty instead of showing the previous friend.
        AccoutDesPanelmanager.AccoutDesPanelview.Fname.text = "";
        AccoutDesPanelmanager.AccoutDesPanelview.Fexp.text = "";
        AccoutDesPanelmanager.AccoutDesPanelview.Fxin.text = "";
        AccoutDesPanelmanager.AccoutDesPanelview.Fguan.text = "";
        // The name comes from the static friend table, and the first row with a matching Id wins.
        for (int i = 0; i < DataManager._Instance.friend.Count; i++)
        {
            if (DataManager._Instance.friend[i].Id == fid)
            {
                AccoutDesPanelmanager.AccoutDesPanelview.Fname.text = Tools.StrHin(DataManager._Instance.friend[i].NpcName);
                break;
            }
        }
        
        // Experience, level name and the Fxin text need both the player's own record for this
        // friend and the friendship row whose Lv equals that record's level; if either is missing,
        // those three texts stay empty.
        for (int i = 0; i < UiManager._Instance.playerdata.Frienddata.Count; i++)
        {
            if (UiManager._Instance.playerdata.Frienddata[i].Id == fid)
            {
                for (int ii = 0; ii < DataManager._Instance.friendship.Count; ii++)
                {
                    if (UiManager._Instance.playerdata.Frienddata[i].Lv == DataManager._Instance.friendship[ii].Lv)
                    {
                        // Shows a Tools.StrHin prefix followed by the current experience over the
                        // level's MaxExp, for example 40 / 100.
                        AccoutDesPanelmanager.AccoutDesPanelview.Fexp.text = Tools.StrHin(560)+ UiManager._Instance.playerdata.Frienddata[i].Exp.ToString() + " / "+ DataManager._Instance.friendship[ii].MaxExp.ToString();
                        AccoutDesPanelmanager.AccoutDesPanelview.Fguan.text = Tools.StrHin(598)+ Tools.StrHin(DataManager._Instance.friendship[ii].LvName);
                        AccoutDesPanelmanager.AccoutDesPanelview.Fxin.text = Tools.StrHin(597)+Tools.StrHin(47);
                        break;
                    }
                }
                // Stops after the first player record with this id, whether or not a level row
                // matched.
                break;
            }
        }
    }
    public void RefreshItem()
    {
        // Every child of Content must carry a FriendItem and a child named Image. The Image is
        // shown only on the entry whose FID equals FriendID and is hidden on all the others.
        for (int i = 0; i < AccoutDesPanelmanager.AccoutDesPanelview.Content.transform.childCount; i++)
        {
            if(AccoutDesPanelmanager.AccoutDesPanelview.Content.transform.GetChild(i).GetComponent<FriendItem>().FID==this.FriendID) {
                AccoutDesPanelmanager.AccoutDesPanelview.Content.transform.GetChild(i).transform.Find("Image").gameObject.SetActive(true);
            }
            else {
                AccoutDesPanelmanager.AccoutDesPanelview.Content.transform.GetChild(i).transform.Find("Image").gameObject.SetActive(false);
            }

        }
    }
    
}
