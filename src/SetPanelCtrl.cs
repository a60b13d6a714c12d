/*
 * Drives a settings panel. It toggles a set of image effects on the main camera, switches between
 * two fixed camera angles, moves the player to a spawn point for the current scene, and feeds
 * slider values into audio and the first account archive entry. Init must run first, because every
 * other method reads SetPanelmanager, which Init fetches from the same GameObject. Refresh pulls
 * the stored Eff, Sound and Music values back into Type and the sliders. Changes are saved either
 * through Tools.UpdateAccount or by serialising DataManager._Instance.acc to a file.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Newtonsoft.Json;
using UnityStandardAssets.ImageEffects;
using System;

public class SetPanelCtrl : MonoBehaviour
{
    public SetPanelManager SetPanelmanager;
    /// <summary>
    /// 1 means the full effect set is on and 0 the reduced set; SetEff flips it and writes it to
    /// the archive's Eff.
    /// </summary>
    public int Type;//改变特效
    private int m;
    /// <summary>
    /// Camera mode; Mgc treats any value other than 1 as 0, flips it and mirrors the result into
    /// the archive's Tra.
    /// </summary>
    public int Mc;
    public void Init()
    {
        // Type starts at 1 here whatever the stored setting is, until Refresh overwrites it from
        // the archive's Eff.
        SetPanelmanager = gameObject.GetComponent<SetPanelManager>();
        Type = 1;
    }
    public void Back()
    {
        // GoHome also calls Back, so it too ends with this flag set and the panel hidden.
        UiManager._Instance.IsYd = true;
        GC.Collect();
        gameObject.SetActive(false);
    }
    public void Quit()
    {
        // Persists the current account before the application quits, so settings changed in the
        // panel are written out.
        Tools.UpdateAccount(DataManager._Instance.Curret);
        Application.Quit();
    }
    /// <summary>
    /// 特效开关
    /// </summary>
    public void SetEff()
    {
        // Going from Type 1 to 0 keeps vignette and edge detection on and disables the other four;
        // going back enables all six, so vignette and edge detection are on in both states.
        // GetComponent returns null when Camera.main lacks one of these components, and the
        // .enabled access would then throw.
        if (Type == 1)
        {
            Type = 0;
            Camera.main.gameObject.transform.GetComponent<VignetteAndChromaticAberration>().enabled = true;
            Camera.main.gameObject.transform.GetComponent<ColorCorrectionCurves>().enabled = false;
            Camera.main.gameObject.transform.GetComponent<Bloom>().enabled = false;
            Camera.main.gameObject.transform.GetComponent<ScreenSpaceAmbientObscurance>().enabled = false;
            Camera.main.gameObject.transform.GetComponent<EdgeDetection>().enabled = true;
            Camera.main.gameObject.transform.GetComponent<GlobalFog>().enabled = false;
        }
        else
        {
            Type = 1;
            Camera.main.gameObject.transform.GetComponent<VignetteAndChromaticAberration>().enabled = true;
            Camera.main.gameObject.transform.GetComponent<ColorCorrectionCurves>().enabled = true;
            Camera.main.gameObject.transform.GetComponent<Bloom>().enabled = true;
            Camera.main.gameObject.transform.GetComponent<ScreenSpaceAmbientObscurance>().enabled = true;
            Camera.main.gameObject.transform.GetComponent<EdgeDetection>().enabled = true;
            Camera.main.gameObject.transform.GetComponent<GlobalFog>().enabled = true;
        }
        // Only the first archive entry is updated and nothing is written to disk here.
        UiManager._Instance.playerdata.AcctonArchive[0].Eff = Type;
        SetEffText();
    }
    /// <summary>
    /// 视角模式
    /// </summary>
    public void Mgc()
    {
        // Mode 0 puts the camera at (21, 30, 0) with yaw 270; mode 1 puts it at (14.93, 30, 14.93)
        // with yaw 225. That is a 45-degree turn at nearly the same horizontal distance, since
        // 14.93 × √2 ≈ 21.1.
        if (Mc == 1)
        {
            Mc = 0;
            UiManager._Instance.playerdata.AcctonArchive[0].Tra = 0;
            // The child is found by the exact name "Main Camera" under MGC; if it is renamed, Find
            // returns null and this line throws.
            UiManager._Instance.MGC.gameObject.transform.Find("Main Camera").gameObject.transform.localPosition = new Vector3(21f, 30f, 0f);
            UiManager._Instance.MGC.gameObject.transform.Find("Main Camera").gameObject.transform.localRotation = Quaternion.Euler(55f, 270f, 0f);
        }
        else
        {
            Mc = 1;
            UiManager._Instance.playerdata.AcctonArchive[0].Tra = 1;
            UiManager._Instance.MGC.gameObject.transform.Find("Main Camera").gameObject.transform.localPosition = new Vector3(14.93f, 30f, 14.93f);
            UiManager._Instance.MGC.gameObject.transform.Find("Main Camera").gameObject.transform.localRotation = Quaternion.Euler(55f, 225f, 0f);
        }
        SetEffText();
    }
    public void GoHome()
    {
        Back();
        // GoHome hides the panel through Back before the move. 100 is the fallback map id used
        // when no map's MapRes equals the active scene name; the player is then moved only if some
        // convey entry has MapId 100.
        int Convey = 100;
        for(int i = 0; i < DataManager._Instance.map.Count; i++)
        {
            if(SceneManager.GetActiveScene().name == DataManager._Instance.map[i].MapRes)
            {
                Convey = DataManager._Instance.map[i].Id;
                break;
            }
        }
        // The first convey entry with a matching MapId wins; if none matches, the player stays
        // where it is.
        for(int i = 0; i < DataManager._Instance.convey.Count; i++)
        {
            if(DataManager._Instance.convey[i].MapId == Convey)
            {
                UiManager._Instance.player.transform.position = new Vector3(DataManager._Instance.convey[i].PosX, DataManager._Instance.convey[i].PosY, DataManager._Instance.convey[i].PosZ);
                break;
            }
        }
    }
    public void MusicSlider()
    {
        // The value goes to three places: the archive, UiManager.Music, and the Canvas AudioSource
        // volume, which applies it at once.
        UiManager._Instance.playerdata.AcctonArchive[0].Music = SetPanelmanager.SetPanelview.MusicSlider.value;
        UiManager._Instance.Music = SetPanelmanager.SetPanelview.MusicSlider.value;
        UiManager._Instance.Canvas.gameObject.transform.GetComponent<AudioSource>().volume = SetPanelmanager.SetPanelview.MusicSlider.value;
        // The whole acc object is serialised and rewritten to Accout.txt on every slider change.
        string json = JsonConvert.SerializeObject(DataManager._Instance.acc);
        Tools.Save("Accout.txt", json);
    }
    public void SoundSlider()
    {
        // Unlike MusicSlider, no AudioSource is touched here; the value is only stored and saved.
        UiManager._Instance.playerdata.AcctonArchive[0].Sound = SetPanelmanager.SetPanelview.SoundSlider.value;
        UiManager._Instance.Sound = SetPanelmanager.SetPanelview.SoundSlider.value;
        string json = JsonConvert.SerializeObject(DataManager._Instance.acc);
        Tools.Save("Accout.txt", json);
    }
    void SetEffText()
    {
        // Type 1 selects language entry 338; any other value selects 339.
        if (Type == 1)
        {
            SetPanelmanager.SetPanelview.EffText.text = DataManager._Instance.language[338].StrShow;
        }
        else
        {
            SetPanelmanager.SetPanelview.EffText.text = DataManager._Instance.language[339].StrShow;
        }
    }
    public void Refresh()
    {
        // Only the label is synced to the reloaded Type; the camera components set by SetEff are
        // not reapplied here.
        Type = UiManager._Instance.playerdata.AcctonArchive[0].Eff;
        SetEffText();
        SetPanelmanager.SetPanelview.SoundSlider.value =UiManager._Instance.playerdata.AcctonArchive[0].Sound;
        SetPanelmanager.SetPanelview.MusicSlider.value = UiManager._Instance.playerdata.AcctonArchive[0].Music;
    }

}
