/*
 * Starts the game once a server has been chosen: it hides the panel, sets Rebate to 1 and loads
 * the "Main" scene.
 */
using UnityEngine;

public class SelectServerPanelCtrl : MonoBehaviour
{
    public SelectServerPanelManager SelectServerPanelmanager;

    public void Init()
    {
        SelectServerPanelmanager = gameObject.GetComponent<SelectServerPanelManager>();
    }

    public void EnterInto()
    {
        // The name text still shows the placeholder "server name" when no server has been picked;
        // in that case it only logs and stays put.
        if (SelectServerPanelmanager.SelectServerPanelview.NameText.text == "服务器名称")
        {
            Debug.Log("请选择服务器之后再进入游戏");
            return;
        }
        gameObject.SetActive(false);
        UiManager._Instance.Rebate = 1;
        UiManager._Instance.InitLoadpanl("Main");
    }

    public void Select()
    {
        UiManager._Instance.InitSelectPanel();
    }
}
