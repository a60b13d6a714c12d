/*
 * Clears the mount's busy flag and the player's PlayerMoveAi busy flag in OutBusy, then calls Dj
 * when the main panel reports movement.
 */
using UnityEngine;

public class PlayerMountAi : MonoBehaviour
{
    public bool isBusy;

    public float Speed;
  

    void Start()
    {

    }
  
    private void OutBusy()
    {
        isBusy = false;
        UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().isBusy = false;

        // Dj runs only after isBusy is cleared on the player.
        if (UiManager._Instance.MainPanelManager.MainPanelctrl.isMove)
        {
            UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().Dj();
        }

    }
}
