/*
 * Fills a detail panel for one prop, found by its Id field rather than by its position in the
 * list.
 */
using System;
using UnityEngine;

public class PropShowPanelCtrl : MonoBehaviour
{
    public PropShowPanelManager PropShowPanelmanager;

    public void Init()
    {
        PropShowPanelmanager = gameObject.GetComponent<PropShowPanelManager>();
    }
    /// <summary>
    /// Clears the three texts, then scans prop for the first entry whose Id equals PropId and fills
    /// description, name, type and icon from it. With no match the texts stay empty and the
    /// previous icon remains.
    /// </summary>
    public void Refresh(int PropId) {
        PropShowPanelmanager.PropShowPanelview.Des.text = "";
        PropShowPanelmanager.PropShowPanelview.Name.text = "";
        PropShowPanelmanager.PropShowPanelview.Type.text = "";
        for (int i = 0; i < DataManager._Instance.prop.Count; i++) {
            if (DataManager._Instance.prop[i].Id == PropId) {
                PropShowPanelmanager.PropShowPanelview.Des.text = Tools.StrHin(DataManager._Instance.prop[i].ShowTX);
                PropShowPanelmanager.PropShowPanelview.Name.text = Tools.StrHin(DataManager._Instance.prop[i].NameTX);
                PropShowPanelmanager.PropShowPanelview.Type.text = Tools.StrHin(DataManager._Instance.prop[i].TipsTX);
                PropShowPanelmanager.PropShowPanelview.Icon.sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[i].IconId);
                break;
            }
        }
    }

    public void Back() {
        gameObject.SetActive(false);
    }
}
