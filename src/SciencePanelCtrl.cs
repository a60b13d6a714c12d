/*
 * Rebuilds the science panel's item list from DataManager.tool. For each tool it creates one item
 * and fills it from the player's AcctonTool entry at the same index. Unlocked tools get an icon, a
 * name and their index; locked tools get -1. For level 2 and above it sets three star images.
 * Levels add up into a total that is written both to archive 0's Attack and to the Zl text.
 */
using UnityEngine;

public class SciencePanelCtrl : MonoBehaviour
{
    public SciencePanelManager SciencePanelmanager;

    public void Init()
    {
        SciencePanelmanager = gameObject.GetComponent<SciencePanelManager>();
    }

    /// <summary>
    /// CancelProp runs first, but its Destroy calls take effect only after the frame, so the old
    /// and new items share ShowA until then.
    /// </summary>
    public void Refresh()
    {
        CancelProp();
        int All = 0;
        for (int i = 0; i < DataManager._Instance.tool.Count; i++)
        {
            var man = GameObject.Instantiate(SciencePanelmanager.SciencePanelview.SciItem, SciencePanelmanager.SciencePanelview.ShowA.transform);
            // A Lv of 0 or less counts as locked: no icon or name is set, and str becomes -1
            // instead of the tool index.
            if (UiManager._Instance.playerdata.AcctonTool[i].Lv > 0)
            {
                man.transform.Find("Icon").GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(DataManager._Instance.tool[i].IconId);
                man.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = (DataManager._Instance.language[DataManager._Instance.tool[i].NameTX].StrShow);
                man.GetComponent<SciencePanelItem>().str = i;
            }
            else
            {
                man.GetComponent<SciencePanelItem>().str = -1;
            }
            int lv = UiManager._Instance.playerdata.AcctonTool[i].Lv;
            // At level 1 or below the star objects are left as the prefab has them; from level 2
            // all three are turned on.
            if (lv > 1)
            {
                man.transform.Find("StarA").gameObject.SetActive(true);
                man.transform.Find("StarB").gameObject.SetActive(true);
                man.transform.Find("StarC").gameObject.SetActive(true);
                GameObject A = man.transform.Find("StarA").gameObject;
                GameObject B = man.transform.Find("StarB").gameObject;
                GameObject C = man.transform.Find("StarC").gameObject;
                // Every three levels the stars move up one icon number. The number of higher stars
                // is (lv-2)%3+1 and the lower icon is (lv-2)/3+3. For lv 5 that gives one icon 5
                // and two icon 4; for lv 19, all three are icon 9.
                if (lv == 2)
                {
                    A.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(4);
                    B.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(3);
                    C.GetComponent<UnityEngine.UI.Image>().sprite = B.GetComponent<UnityEngine.UI.Image>().sprite;
                }
                else if (lv == 3)
                {
                    A.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(4);
                    // B copies A's sprite, so it matches the ToIcon(4) result without calling it
                    // again.
                    B.GetComponent<UnityEngine.UI.Image>().sprite = A.GetComponent<UnityEngine.UI.Image>().sprite;
                    C.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(3);
                }
                else if (lv == 4)
                {
                    A.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(4);
                    B.GetComponent<UnityEngine.UI.Image>().sprite = A.GetComponent<UnityEngine.UI.Image>().sprite;
                    C.GetComponent<UnityEngine.UI.Image>().sprite = A.GetComponent<UnityEngine.UI.Image>().sprite;
                }
                else if (lv == 5)
                {
                    A.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(5);
                    B.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(4);
                    C.GetComponent<UnityEngine.UI.Image>().sprite = B.GetComponent<UnityEngine.UI.Image>().sprite;
                }
                else if (lv == 6)
                {
                    A.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(5);
                    B.GetComponent<UnityEngine.UI.Image>().sprite = A.GetComponent<UnityEngine.UI.Image>().sprite;
                    C.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(4);
                }
                else if (lv == 7)
                {
                    A.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(5);
                    B.GetComponent<UnityEngine.UI.Image>().sprite = A.GetComponent<UnityEngine.UI.Image>().sprite;
                    C.GetComponent<UnityEngine.UI.Image>().sprite = A.GetComponent<UnityEngine.UI.Image>().sprite;
                }
                else if (lv == 8)
                {
                    A.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(6);
                    B.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(5);
                    C.GetComponent<UnityEngine.UI.Image>().sprite = B.GetComponent<UnityEngine.UI.Image>().sprite;
                }
                else if (lv == 9)
                {
                    A.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(6);
                    B.GetComponent<UnityEngine.UI.Image>().sprite = A.GetComponent<UnityEngine.UI.Image>().sprite;
                    C.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(5);
                }
                else if (lv == 10)
                {
                    A.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(6);
                    B.GetComponent<UnityEngine.UI.Image>().sprite = A.GetComponent<UnityEngine.UI.Image>().sprite;
                    C.GetComponent<UnityEngine.UI.Image>().sprite = A.GetComponent<UnityEngine.UI.Image>().sprite;
                }
                else if (lv == 11)
                {
                    A.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(7);
                    B.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(6);
                    C.GetComponent<UnityEngine.UI.Image>().sprite = B.GetComponent<UnityEngine.UI.Image>().sprite;
                }
                else if (lv == 12)
                {
                    A.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(7);
                    B.GetComponent<UnityEngine.UI.Image>().sprite = A.GetComponent<UnityEngine.UI.Image>().sprite;
                    C.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(6);
                }
                else if (lv == 13)
                {
                    A.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(7);
                    B.GetComponent<UnityEngine.UI.Image>().sprite = A.GetComponent<UnityEngine.UI.Image>().sprite;
                    C.GetComponent<UnityEngine.UI.Image>().sprite = A.GetComponent<UnityEngine.UI.Image>().sprite;
                }
                else if (lv == 14)
                {
                    A.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(8);
                    B.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(7);
                    C.GetComponent<UnityEngine.UI.Image>().sprite = B.GetComponent<UnityEngine.UI.Image>().sprite;
                }
                else if (lv == 15)
                {
                    A.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(8);
                    B.GetComponent<UnityEngine.UI.Image>().sprite = A.GetComponent<UnityEngine.UI.Image>().sprite;
                    C.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(7);
                }
                else if (lv == 16)
                {
                    A.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(8);
                    B.GetComponent<UnityEngine.UI.Image>().sprite = A.GetComponent<UnityEngine.UI.Image>().sprite;
                    C.GetComponent<UnityEngine.UI.Image>().sprite = A.GetComponent<UnityEngine.UI.Image>().sprite;
                }
                else if (lv == 17)
                {
                    A.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(9);
                    B.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(8);
                    C.GetComponent<UnityEngine.UI.Image>().sprite = B.GetComponent<UnityEngine.UI.Image>().sprite;
                }
                else if (lv == 18)
                {
                    A.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(9);
                    B.GetComponent<UnityEngine.UI.Image>().sprite = A.GetComponent<UnityEngine.UI.Image>().sprite;
                    C.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(8);
                }
                else if (lv == 19)
                {
                    A.GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon(9);
                    B.GetComponent<UnityEngine.UI.Image>().sprite = A.GetComponent<UnityEngine.UI.Image>().sprite;
                    // Above level 19 the stars are turned on but keep whatever sprites the prefab
                    // had.
                    C.GetComponent<UnityEngine.UI.Image>().sprite = A.GetComponent<UnityEngine.UI.Image>().sprite;
                }
            }
            // Each level is worth 20, so tools at levels 2 and 5 give 40 + 100 = 140.
            All += lv * 20;
        }
        // Overwrites Attack outright instead of adding to it, so each Refresh recomputes it from
        // the tool levels.
        UiManager._Instance.playerdata.AcctonArchive[0].Attack = All;
        SciencePanelmanager.SciencePanelview.Zl.text = All.ToString();
    }

    /// <summary>
    /// Clears UiManager's OptForObject and the item list before hiding.
    /// </summary>
    public void Back()
    {
        UiManager._Instance.OptForObject = null;
        CancelProp();
        gameObject.SetActive(false);
    }



    /// <summary>
    /// Destroy is deferred to the end of the frame, so childCount stays constant and each index
    /// stays valid during the loop.
    /// </summary>
    public void CancelProp()
    {
        for (int i = 0; i < SciencePanelmanager.SciencePanelview.ShowA.transform.childCount; i++)//销毁兄弟
        {
            Destroy(SciencePanelmanager.SciencePanelview.ShowA.transform.GetChild(i).gameObject);
        }
    }
}
