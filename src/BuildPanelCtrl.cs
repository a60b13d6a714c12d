using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build mode: a tab per item kind (BtnItem), the kind's items (GoodsItem, each named by its item
/// Id) and, while an object is chosen, its action bar (BodyBtnItem, one per button row of its
/// object, each named by its Type) with the materials a new one costs (BuildProp).
/// </summary>
public class BuildPanelCtrl : MonoBehaviour
{
    public BuildPanelManager BuildPanelmanager;
    public int NowType;
    public void Init()
    {
        BuildPanelmanager = gameObject.GetComponent<BuildPanelManager>();
    }
    /// <summary>
    /// Leaves build mode: an unpaid preview is dropped, the player's colliders come back and the
    /// main panel shows again.
    /// </summary>
    public void Back()
    {
        Tools.BuilBtnBack();
        UiManager._Instance.isBuild = false;
        UiManager._Instance.player.GetComponent<SphereCollider>().enabled = true;
        UiManager._Instance.player.gameObject.transform.Find("Find").gameObject.transform.GetComponent<SphereCollider>().enabled = true;
        UiManager._Instance.player.gameObject.transform.Find("Body").gameObject.transform.GetComponent<SphereCollider>().enabled = true;
        this.gameObject.SetActive(false);
        UiManager._Instance.InitMainPanel();
    }
    /// <summary>
    /// The tabs of the item kinds, then the list of the current kind (the first kind at first).
    /// </summary>
    public void Refresh()
    {
        for (int i = 0; i < BuildPanelmanager.BuildPanelview.BtnContent.transform.childCount; i++)
        {
            Destroy(BuildPanelmanager.BuildPanelview.BtnContent.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < DataManager._Instance.itemkind.Count; i++)
        {
            GameObject go = Instantiate(BuildPanelmanager.BuildPanelview.BtnItem, BuildPanelmanager.BuildPanelview.BtnContent.transform);
            go.name = DataManager._Instance.itemkind[i].Id.ToString();
            go.GetComponent<BtnItem>().str = DataManager._Instance.itemkind[i].Id;
            go.transform.Find("Icon").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.itemkind[i].IconId);
            go.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.itemkind[i].Name);
            if (NowType == 0)
            {
                NowType = DataManager._Instance.itemkind[i].Id;
            }
        }
        BtnTrue();
    }
    /// <summary>
    /// Lists the items of kind type with how many are built out of their quota; a tap places one.
    /// </summary>
    public void RefreshTwo(int type)
    {
        for (int i = 0; i < BuildPanelmanager.BuildPanelview.Content.transform.childCount; i++)
        {
            Destroy(BuildPanelmanager.BuildPanelview.Content.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < DataManager._Instance.item.Count; i++)
        {
            if (DataManager._Instance.item[i].KindId == type)
            {
                Item item = DataManager._Instance.item[i];
                int number = 0;
                for (int j = 0; j < UiManager._Instance.playerdata.PlayerStorageNumber.Count; j++)
                {
                    if (UiManager._Instance.playerdata.PlayerStorageNumber[j].Id == item.Id)
                    {
                        number = UiManager._Instance.playerdata.PlayerStorageNumber[j].Number;
                    }
                }
                GameObject go = Instantiate(BuildPanelmanager.BuildPanelview.GoodsItem, BuildPanelmanager.BuildPanelview.Content.transform);
                go.name = item.Id.ToString();
                go.transform.Find("Icon").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(item.IconId);
                go.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(item.NameTX);
                go.transform.Find("Num").GetComponent<Text>().text = number + "/" + item.Quota;
                go.GetComponent<Button>().onClick.AddListener(delegate { Place(item); });
            }
        }
    }
    /// <summary>
    /// The chosen item appears as an unpaid preview where the player stands, selected, with its
    /// action bar and what it costs.
    /// </summary>
    void Place(Item item)
    {
        Vector3 p = UiManager._Instance.player.transform.position;
        GameObject go = Tools.Generate(0, item.ObjectId, new Vector3(p.x, 0, p.z), 0, 0, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj);
        go.GetComponent<ObjectControlManager>().BuilInt = 1;
        UiManager._Instance.AtPresentObj = go;
        ObjBtn(go);
        for (int i = 0; i < BuildPanelmanager.BuildPanelview.materials.transform.childCount; i++)
        {
            Destroy(BuildPanelmanager.BuildPanelview.materials.transform.GetChild(i).gameObject);
        }
        int[,] cost = { { item.PropAId, item.PropAQTY }, { item.PropBId, item.PropBQTY }, { item.PropCId, item.PropCQTY }, { item.PropDId, item.PropDQTY }, { item.PropEId, item.PropEQTY }, { item.PropFId, item.PropFQTY } };
        for (int i = 0; i < 6; i++)
        {
            if (cost[i, 1] > 0)
            {
                GameObject prop = Instantiate(BuildPanelmanager.BuildPanelview.Prop, BuildPanelmanager.BuildPanelview.materials.transform);
                prop.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(cost[i, 0]));
                prop.transform.Find("Num").GetComponent<Text>().text = Tools.PropNum(cost[i, 0]) + "/" + cost[i, 1];
            }
        }
        BuildPanelmanager.BuildPanelview.Build.SetActive(true);
    }
    /// <summary>
    /// Selects go (the "Build" child of a placed object): its footprint shows and its action bar
    /// slides up in place of the list.
    /// </summary>
    public void ObjBtn(GameObject go)
    {
        UiManager._Instance.OptForObject = go;
        go.GetComponent<ObjectControlManager>().isTarget = true;
        go.GetComponent<ObjectControlManager>().Building.GetComponent<MeshRenderer>().enabled = true;
        int button = 0;
        for (int i = 0; i < DataManager._Instance.Object.Count; i++)
        {
            if (DataManager._Instance.Object[i].id == go.GetComponent<ObjectControlManager>().Id)
            {
                button = DataManager._Instance.Object[i].ButtonId;
            }
        }
        int n = 0;
        for (int i = 0; i < DataManager._Instance.btn.Count; i++)
        {
            if (DataManager._Instance.btn[i].Id == button)
            {
                GameObject bar = Instantiate(BuildPanelmanager.BuildPanelview.BodyBtnItem, BuildPanelmanager.BuildPanelview.ObjBtnBox.transform);
                bar.name = DataManager._Instance.btn[i].Type.ToString();
                bar.GetComponent<BodyBtnItem>().Init();
                bar.GetComponent<BodyBtnItem>().Type = DataManager._Instance.btn[i].Type;
                bar.GetComponent<BodyBtnItem>().str = go.GetComponent<ObjectControlManager>().Id;
                bar.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.btn[i].IconId);
                bar.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.btn[i].Name);
                bar.transform.position = new Vector3(BuildPanelmanager.BuildPanelview.ObjBtnBox.transform.position.x + n * 120, -131f, 0);
                bar.GetComponent<BodyBtnItem>().BodyStr = 1;
                n++;
            }
        }
        BuildPanelmanager.BuildPanelview.ObjBtnBox.SetActive(true);
        BuildPanelmanager.BuildPanelview.Content.transform.parent.parent.gameObject.SetActive(false);
    }
    /// <summary>
    /// The action bar is down: it goes away and the list, with its counts, comes back.
    /// </summary>
    public void BtnTrue()
    {
        for (int i = 0; i < BuildPanelmanager.BuildPanelview.ObjBtnBox.transform.childCount; i++)
        {
            Destroy(BuildPanelmanager.BuildPanelview.ObjBtnBox.transform.GetChild(i).gameObject);
        }
        BuildPanelmanager.BuildPanelview.ObjBtnBox.SetActive(false);
        BuildPanelmanager.BuildPanelview.Content.transform.parent.parent.gameObject.SetActive(true);
        RefreshTwo(NowType);
    }
    /// <summary>
    /// The object is put down or given up: its action bar slides down and the costs close.
    /// </summary>
    public void BtnFalse()
    {
        for (int i = 0; i < BuildPanelmanager.BuildPanelview.ObjBtnBox.transform.childCount; i++)
        {
            BuildPanelmanager.BuildPanelview.ObjBtnBox.transform.GetChild(i).GetComponent<BodyBtnItem>().BodyStr = 2;
        }
        BuildPanelmanager.BuildPanelview.Build.SetActive(false);
    }
    /// <summary>
    /// A bought item: the list shows the new counts.
    /// </summary>
    public void ShowRe()
    {
        RefreshTwo(NowType);
    }
}
