/*
 * A teleport entry. With a nonzero ID, a click closes the matrix panel and finds the matrix row
 * with that ID. It then checks that PlayerPower covers the row's Ep, clears the player's move
 * target and resolves the row's MapId to a map. It stores the new position and the reduced power
 * in the archive, then either moves the player directly or loads the map's scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Newtonsoft.Json;
public class MatrixItem : MonoBehaviour
{
    public int ID;
    public int str;
    private Button go;
    // Start is called before the first frame update
    void Start()
    {
        go=gameObject.GetComponent<Button>();
        go.onClick.AddListener(send);
    }

    void send()
    {
        // ID 0 does nothing at all, not even close the panel.
        if (ID==0)
        {
            return;
        }
        // The panel closes before the checks, so it is closed even when the power check fails.
        UiManager._Instance.MatrixPanelManager.MatrixPanelctrl.Back();
        for (int i = 0; i < DataManager._Instance.matrix.Count; i++)
        {
            if (DataManager._Instance.matrix[i].Id== ID)
            {
                // For example, PlayerPower 20 with Ep 30 shows a hint and charges nothing, while
                // PlayerPower 30 with Ep 30 passes and leaves 0.
                if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower< DataManager._Instance.matrix[i].Ep)
                {
                    Tools.HinPanel(Tools.StrHin(513));
                    return;
                }
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 0;
                // isBusy is set before the map lookup; if no map row matches, the method ends with
                // isBusy set and no power taken.
                UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().isBusy = true;
                if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go != null)
                {
                    UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go = null;
                    UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().goName = 0;
                }
                
                for (int j = 0; j < DataManager._Instance.map.Count; j++)
                {
                    if (DataManager._Instance.matrix[i].MapId == DataManager._Instance.map[j].Id)
                    {
                        UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().isStorageLocation = false;
                        UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().StorageLocation();
                        Vector3 v = new Vector3 (DataManager._Instance.matrix[i].PosX, DataManager._Instance.matrix[i].PosY, DataManager._Instance.matrix[i].PosZ);
                        UiManager._Instance.playerdata.AcctonArchive[0].PlaceX = v.x;
                        UiManager._Instance.playerdata.AcctonArchive[0].PlaceY = v.y;
                        UiManager._Instance.playerdata.AcctonArchive[0].PlaceZ = v.z;
                        // Position and cost are written before the scene check, so both paths
                        // below keep them.
                        UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower - DataManager._Instance.matrix[i].Ep;
                        // The player's transform is set only when the map's MapRes names the
                        // active scene; otherwise Rebate is set to 1 and the load panel gets that
                        // scene name.
                        if (DataManager._Instance.map[j].MapRes == SceneManager.GetActiveScene().name)
                        {
                            UiManager._Instance.player.transform.position = v;
                        }
                        else
                        {
                            UiManager._Instance.Rebate = 1f;
                            UiManager._Instance.InitLoadpanl(DataManager._Instance.map[j].MapRes);
                        }
                        return;
                    }
                }
                // Only the first matrix row with this ID is considered.
                break;
            }
        }
    }
}
