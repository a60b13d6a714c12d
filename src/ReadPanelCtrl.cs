/*
 * Shows a progress slider over the player for the Toil passed to ReadCountDown, filling it each
 * LateUpdate over T.CostTime seconds. When the time runs out and the target's
 * BotanyInteraction.Number is nonzero, it stops the action animation and hides the panel.
 */
using UnityEngine;

public class ReadPanelCtrl : MonoBehaviour
{
    public ReadPanelManager ReadPanelmanager;
    /// <summary>
    /// Seconds counted toward the current CostTime; set back to 0 each time it passes the cost.
    /// </summary>
    float time;
    bool isDownTime;
    Toil Tm;
    GameObject ReadGo;
    public void Init()
    {
        ReadPanelmanager = gameObject.GetComponent<ReadPanelManager>();
    }

    public void ReadCountDown(Toil T,GameObject go)
    {
        ResetRead();
        if (T.CostTime <= 0)
        {
            ReadPanelmanager.ReadPanelview.Slider.gameObject.SetActive(false);
        }
        else
        {
            Vector3 _pos = Camera.main.WorldToScreenPoint(UiManager._Instance.player.transform.position);
            // The slider is placed 2 pixels above the player's screen point.
            ReadPanelmanager.ReadPanelview.Slider.transform.position = new Vector3(_pos.x, _pos.y + 2, _pos.z);
            ReadPanelmanager.ReadPanelview.Slider.gameObject.SetActive(true);
        }
        ReadGo = go;
        Tm = T;
        isDownTime = true;
    }
    void LateUpdate()
    {
        Debug.Log("A");
        if (isDownTime == true)
        {
            CountDownTime(Tm.CostTime,ReadGo);
        }

    }
    void CountDownTime(int t,GameObject go)
    {
        if (t > 0)
        {
            time += Time.deltaTime;
            // With CostTime 4 and 1 second elapsed, the slider shows 0.25.
            float f = time / t;
            ReadPanelmanager.ReadPanelview.Slider.value = f;
            if (time > t)
            {
                time = 0;
                t = 0;
                // With Number 0 the countdown keeps running and the slider fills again from 0.
                if (go.GetComponent<BotanyInteraction>().Number != 0)
                {
                   
                    isDownTime = false;
                    Back();
                }
                
                
            }
        }

    }

    /// <summary>
    /// Reads Tm, so ReadCountDown must have run; clears the animator bool named by Tm.Action.
    /// </summary>
    public void Back()
    {
        UiManager._Instance.player.transform.Find("Body").transform.GetComponent<Animator>().SetBool(Tm.Action, false);
        gameObject.SetActive(false);
    }
    public void ResetRead()
    {
        ReadPanelmanager.ReadPanelview.Slider.value =0;
    }
}
