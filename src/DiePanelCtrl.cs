/*
 * Builds and pays out a random reward set for the pet death panel. Refresh picks one niudan row,
 * shows three prop rewards plus a Bo amount as items under Gift, and keeps the picks in fields.
 * GoldBtn grants them once. ADBtn shows a rewarded ad on a device, or in the editor calls AGo to
 * grant ten times the amounts. Both grant paths save the account and end in Back, which resets the
 * picks, clears the items, returns the pet and hides the panel. Refresh has to run before either
 * grant path or Back, since they read the picks and the pet it stores.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DiePanelCtrl : MonoBehaviour
{
    public DiePanelManager DiePanelmanager;

    private GameObject MyPet;
    private int Gp;

    private int Ap = -1;
    private int ApN;

    private int Bp = -1;
    private int BpN;

    private int Cp = -1;
    private int CpN;

    public void Init()
    {
        DiePanelmanager = this.gameObject.GetComponent<DiePanelManager>();
    }

    public void Back()
    {
        Ap = -1;
        Bp = -1;
        Cp = -1;
        Gp = 0;
        ApN = 0;
        BpN = 0;
        CpN = 0;
        Eliminate();
        MyPet.transform.GetComponent<PetMove>().Back();
        this.gameObject.SetActive(false);
    }

    public void Refresh(GameObject pet)
    {
        if (Application.platform != RuntimePlatform.WindowsEditor)
            UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
        Eliminate();
        MyPet = pet;

        // Reseeds Unity's shared generator from the clock. The row index a lies in 0 to
        // niudan.Count - 1, so niudan must not be empty.
        UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
        int a = UnityEngine.Random.Range(0,DataManager._Instance.niudan.Count);

        // The first prop is chosen by band of a: below 10 gives 7, below 20 gives 17, below 30
        // gives 25, and anything else gives 34. For example a = 15 gives 17, and its count is then
        // 1 to 3.
        if(a<10)
        {
            Ap = 7;
        }
        else if(a<20)
        {
            Ap = 17;
        }
        else if(a<30)
        {
            Ap = 25;
        }
        else
        {
            Ap = 34;
        }

        ApN = UnityEngine.Random.Range(1,4);

        UpItem(Ap,ApN);



        Bp = DataManager._Instance.niudan[a].BId;

        // Counts for the row's second and third props run from the current Lxpp level's Att up to
        // one below its Hp, so they are zero when Att is zero.
        BpN = UnityEngine.Random.Range(DataManager._Instance.level[UiManager._Instance.playerdata.AcctonArchive[0].Lxpp].Att, DataManager._Instance.level[UiManager._Instance.playerdata.AcctonArchive[0].Lxpp].Hp);
        UpItem(Bp,BpN);

        Cp = DataManager._Instance.niudan[a].CId;
        CpN = UnityEngine.Random.Range(DataManager._Instance.level[UiManager._Instance.playerdata.AcctonArchive[0].Lxpp].Att, DataManager._Instance.level[UiManager._Instance.playerdata.AcctonArchive[0].Lxpp].Hp);
        UpItem(Cp,CpN);

        // The Bo reward is half of NBuId, rounded down, with a floor of 10: NBuId 35 gives 17,
        // while NBuId 12 gives 6 and is raised to 10.
        Gp = UiManager._Instance.playerdata.AcctonArchive[0].NBuId / 2;
        if (Gp< 10)
        {
            Gp = 10;
        }
        GameObject item = (GameObject)Instantiate(DiePanelmanager.DiePanelview.DItem, DiePanelmanager.DiePanelview.Gift.transform);
        item.transform.Find("Text").GetComponent<Text>().text = DataManager._Instance.language[38].StrShow;
        item.transform.Find("Icon").GetComponent<Image>().sprite = Tools.ToIcon(38);
        item.transform.Find("Num").GetComponent<Text>().text = Gp.ToString();
    }


    void UpItem(int p,int m)
    {
        GameObject item = (GameObject)Instantiate(DiePanelmanager.DiePanelview.DItem, DiePanelmanager.DiePanelview.Gift.transform);
        item.transform.Find("Text").GetComponent<Text>().text = DataManager._Instance.language[DataManager._Instance.prop[p].NameTX].StrShow;
        item.transform.Find("Icon").GetComponent<Image>().sprite = Tools.ToIcon(DataManager._Instance.prop[p].IconId);
        item.transform.Find("Num").GetComponent<Text>().text = m.ToString();
    }

    public void GoldBtn()
    {
        UpProp(Ap,ApN);
        // Zero counts are skipped for the second and third props, the only ones whose count can be
        // zero.
        if(BpN>0)
            UpProp(Bp,BpN);
        if(CpN>0)
            UpProp(Cp,CpN);

        UiManager._Instance.playerdata.AcctonArchive[0].Bo += Gp;
        UiManager._Instance.MainPanelManager.MainPanelview.Bo.text = UiManager._Instance.playerdata.AcctonArchive[0].Bo.ToString();
        
        Tools.UpdateAccount(DataManager._Instance.Curret);
        Back();
    }

    void UpProp(int p, int pn)
    {
        // Stock is capped at GridNumber: with GridNumber 99, Quantity 95 and pn 10, the sum 105 is
        // cut to 99. A stack already at the cap gains nothing, though the hint still shows the
        // full pn.
        if(UiManager._Instance.playerdata.AcctonProp[p].Quantity < UiManager._Instance.playerdata.AcctonArchive[0].GridNumber)
        {
            int Qun = pn + UiManager._Instance.playerdata.AcctonProp[p].Quantity;
            if(Qun<UiManager._Instance.playerdata.AcctonArchive[0].GridNumber)
            {
                UiManager._Instance.playerdata.AcctonProp[p].Quantity = Qun;
            }
            else
                UiManager._Instance.playerdata.AcctonProp[p].Quantity = UiManager._Instance.playerdata.AcctonArchive[0].GridNumber;
        }
        Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[p].NameTX].StrShow + " + "+pn);
    }
    public void AGo()
    {
        UpProp(Ap,ApN * 10);
        if(BpN>0)
            UpProp(Bp,BpN *10);
        if(CpN>0)
            UpProp(Cp,CpN*10);

        UiManager._Instance.playerdata.AcctonArchive[0].Bo += Gp * 10;
        UiManager._Instance.MainPanelManager.MainPanelview.Bo.text = UiManager._Instance.playerdata.AcctonArchive[0].Bo.ToString();
        Tools.UpdateAccount(DataManager._Instance.Curret);
        Back();
    }
    public void Eliminate()
    {
        // Destroy takes effect only at the end of the frame, so childCount stays fixed while the
        // loop indexes the children.
        for (int i = 0; i < DiePanelmanager.DiePanelview.Gift.transform.childCount; i++)
        {
            Destroy(DiePanelmanager.DiePanelview.Gift.transform.GetChild(i).gameObject);
        }
    }

    void MakeOdID()
    {
        string key;
        key = TalkingDataGA.GetDeviceId() + "_";
        if (key == null)
            key = "Lorsavia+";
        key += System.DateTime.UtcNow;
        key += "_" + UnityEngine.Random.Range(0, 99);
        UiManager._Instance.OdID = key;
        Debug.Log(key);
    }
    public void ADBtn()
    {
        
        if(Application.platform != RuntimePlatform.WindowsEditor)
        {
            UiManager._Instance.dreamType = 3;
            MakeOdID();
            TDGAVirtualCurrency.OnChargeRequest(UiManager._Instance.OdID, "PetJL", 1, "PetJL", 1, "PetJL");
            UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
            UiManager._Instance.Canvas.GetComponent<Example>().ShowExpressRewardAd();
        }
        else
        {
            AGo();
        }
    }
}
