// Stand-in for the TalkingData analytics SDK (an outside service, not rebuilt): it sends
// nothing and keeps what it is told, for a reader of the stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class TalkingDataGA
{
    /// <summary>This device's id: made once and kept in the device's storage.</summary>
    public static string GetDeviceId()
    {
        string file = Path.Combine(Application.persistentDataPath, "TalkingData.id");
        if (!File.Exists(file)) File.WriteAllText(file, Guid.NewGuid().ToString("N"));
        return File.ReadAllText(file).Trim();
    }
}

public static class TDGAMission
{
    public static readonly List<string> Begun = new List<string>(), Completed = new List<string>();
    public static void OnBegin(string mission) { Begun.Add(mission); }
    public static void OnCompleted(string mission) { Completed.Add(mission); }
}

public static class TDGAVirtualCurrency
{
    public static readonly List<string> Requests = new List<string>();
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
        Requests.Add(orderId + " " + iapId);
    }
}

/// <summary>The SDK's scene component: keeps the player's level and name it is told.</summary>
public class TDGADemoScript : MonoBehaviour
{
    public int level;
    public string playerName;
    public void LvUp(int lv) { level = lv; }
    public void SetName(string name) { playerName = name; }
}
