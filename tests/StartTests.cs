/*
 * Walks the start-up flow through typed lines: the update panel, guest and account sign-in,
 * sign-up, password reset, save slots, server choice, loading and the network send. Each test
 * builds a Play and reads results from the UI, the hint text in UiManager.TsTe, the live save in
 * DataManager and the accounts file that Play exposes as JSON. Some tests rewrite Accout.txt under
 * p.Save and call p.Boot to start again on that file, which checks what a restart reads back.
 * Hints are compared against Tools.StrHin rows, not fixed text.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs of the start, driven by typed lines as the start command runs them.</summary>
public class StartTests
{
    /// <summary>
    /// Path prefixes for the login, save slot and sign-up panels; callers append the child name.
    /// </summary>
    const string Reg = "Canvas/RegisterPanel/Bg/", Arc = "Canvas/ArchivePanel/Bg/", NewReg = "Canvas/NewRegPanel/Bg/";
    /// <summary>
    /// Slot and Server open with a quote because their paths hold a space; callers close it, often
    /// after a [n] index for the n-th clone.
    /// </summary>
    const string Slot = "\"Canvas/ArchivePanel/Bg/Scroll View/Viewport/Content/ArchiveItem(Clone)";
    const string Server = "\"Canvas/SelectPanel/Bg/Scroll View/Viewport/Content/RegisterItem(Clone)";
    static string Hint { get { return UiManager._Instance.TsTe.text; } }
    /// <summary>
    /// Reads every saved account from the accounts JSON, so tests can check what reached the file.
    /// </summary>
    static List<AcctonModel> Saved(Play p) { return JsonConvert.DeserializeObject<List<AcctonModel>>(p.Accounts); }
    /// <summary>
    /// A closed panel is not found, so this tells whether it is open.
    /// </summary>
    static bool Shown(string panel) { return Play.Find("Canvas/" + panel) != null; }
    /// <summary>Opens the login panel as the host would, and enters as the guest.</summary>
    static void Tourist(Play p) { p.Run("send GameManager InitRegisterPanel", "click " + Reg + "TouristBtn"); }
    static void SignUp(Play p, string account, string password, string again)
    {
        // Typed lines fill each field in order before the register click; again is the repeat
        // password.
        p.Run("send GameManager InitRegisterPanel", "click " + Reg + "NewRegBtn", "type " + NewReg + "CellphoneInput " + account,
            "type " + NewReg + "PasswordInput " + password, "type " + NewReg + "EnterPasswordInput " + again, "click " + NewReg + "RegisterBtn");
    }

    [Fact]
    public void StartShowsTheUpdatePanelCaption()
    {
        using var p = new Play();
        // The caption is language row 329, compared through DataManager so the test follows the
        // data table.
        Assert.Equal(DataManager._Instance.language[329].StrShow, Play.Text("Canvas/UpdatePanel/Bg/Image/Image/QdText"));
    }

    [Fact]
    public void OneTapStartMakesAGuestSaveAndASecondStartKeepsIt()
    {
        using var p = new Play();
        p.Run("click Canvas/UpdatePanel/Bg/EnterBtn", "wait 2");
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        // The live save is the same object as the first slot of the current account.
        Assert.Same(DataManager._Instance.Curret.AcctonData[0], Play.Save0);
        // A one-tap start makes exactly one account, keyed by UiManager.b.
        Assert.Equal(UiManager._Instance.b, Saved(p).Single().Account);
        // The new save starts with its level's row, as a slot-made one does.
        Archive made = Play.Save0.AcctonArchive[0];
        Level row = Tools.PlayerLvMaxExp(made.LV);
        // Hp starts full at the level's Hp, and the maxima come from the same level row.
        Assert.Equal((row.Hp, row.Hp, row.Exp, row.Ep), (made.Hp, made.MaxHp, made.MaxExp, made.MaxPlayerPower));
        // The file is edited to hold 61 Bo so that the second start shows whether it reads the
        // file or makes a new save.
        File.WriteAllText(Path.Combine(p.Save, "Accout.txt"), p.Accounts.Replace("\"Bo\":60", "\"Bo\":61"));

        // Boot restarts the game on the edited file; it still holds one account with one save, now
        // at 61 Bo.
        p.Boot();
        p.Run("click Canvas/UpdatePanel/Bg/EnterBtn", "wait 2");
        Assert.Equal(61, Saved(p).Single().AcctonData.Single().AcctonArchive.Single().Bo);
        Assert.Equal(61, Play.Save0.AcctonArchive[0].Bo);
    }

    [Fact]
    public void TouristEntersWithTheGuestKeyAndNewRegAndFindOpen()
    {
        using var p = new Play();
        Tourist(p);
        // The guest account opens the save slot panel with three slots and is keyed by
        // UiManager.a.
        Assert.Equal(3, Play.Find("Canvas/ArchivePanel/Bg/Scroll View/Viewport/Content").transform.childCount);
        Assert.Equal(UiManager._Instance.a, Saved(p).Single().Account);
        Assert.Empty(Engine.Errors);
        // Return goes back to login, from which NewReg and Find each open their own panel.
        p.Run("click " + Arc + "ReturnBtn", "click " + Reg + "NewRegBtn", "click " + Reg + "FindBtn");
        Assert.True(Shown("NewRegPanel") && Shown("FindPanel") && !Shown("ArchivePanel"));
    }

    [Fact]
    public void SignInNeedsBothFieldsAndAMatchingPair()
    {
        using var p = new Play();
        Tourist(p);
        string key = UiManager._Instance.a;
        p.Run("click " + Arc + "ReturnBtn", "click " + Reg + "RegisterBtn");
        // Both fields empty, then password only missing, then a wrong password each give their own
        // hint, and the slot panel stays closed.
        Assert.Equal(Tools.StrHin(612), Hint);
        p.Run("type " + Reg + "AccountInput " + key, "click " + Reg + "RegisterBtn");
        Assert.Equal(Tools.StrHin(607), Hint);
        p.Run("type " + Reg + "PasswordInput wrong", "click " + Reg + "RegisterBtn");
        Assert.Equal(Tools.StrHin(613), Hint);
        Assert.False(Shown("ArchivePanel"));
        // The guest's password is its own key, so typing the key signs in.
        p.Run("type " + Reg + "PasswordInput " + key, "click " + Reg + "RegisterBtn");
        Assert.True(Shown("ArchivePanel"));
    }

    [Fact]
    public void NewAccountIsSavedWithThreeSlotsAndSignsIn()
    {
        using var p = new Play();
        SignUp(p, "139", "pw", "pw");
        AcctonModel made = Saved(p).Single();
        // A new account is saved with the typed name and password and three empty (Type 0) slots.
        Assert.Equal(("139", "pw", 3), (made.Account, made.Passwode, made.AcctonData.Count(d => d.Type == 0)));
        // Registering closes the sign-up panel, and the new pair signs in at once.
        Assert.False(Shown("NewRegPanel"));
        p.Run("type " + Reg + "AccountInput 139", "type " + Reg + "PasswordInput pw", "click " + Reg + "RegisterBtn");
        Assert.True(Shown("ArchivePanel"));
    }

    [Fact]
    public void NewAccountNeedsItsFieldsAndTheSamePasswordTwice()
    {
        using var p = new Play();
        // Passwords that differ give hint 608.
        SignUp(p, "139", "pw", "px");
        Assert.Equal(Tools.StrHin(608), Hint);
        // An empty account, typed as a quoted empty string, gives hint 612 at register.
        p.Run("type " + NewReg + "CellphoneInput \"\"", "click " + NewReg + "RegisterBtn");
        Assert.Equal(Tools.StrHin(612), Hint);
        p.Run("click " + NewReg + "GainBtn");
        // Asking for a code with no account gives 604, and nothing has been written yet.
        Assert.Equal(Tools.StrHin(604), Hint);
        Assert.False(File.Exists(Path.Combine(p.Save, "Accout.txt")));
        p.Run("type " + NewReg + "CellphoneInput 139", "click " + NewReg + "GainBtn");
        // With an account filled in, the code request shows 650 and relabels the button with 648.
        Assert.Equal((Tools.StrHin(650), Tools.StrHin(648)), (Hint, Play.Text(NewReg + "GainBtn/Text")));
    }

    /// <summary>The guest account (password = its key) asks for a new password on the Find panel.</summary>
    static void Forgot(Play p, string account, string password, string again)
    {
        // Any code is typed as 1; the test relies on NextStep accepting it.
        p.Run("click " + Arc + "ReturnBtn", "click " + Reg + "FindBtn", "type Canvas/FindPanel/Bg/CellphoneInput " + account,
            "type Canvas/FindPanel/Bg/VerificationCodeInput 1", "click Canvas/FindPanel/Bg/NextStepBtn",
            "type Canvas/NewPasswrodPanel/Bg/NewPasswordInput " + password, "type Canvas/NewPasswrodPanel/Bg/EnterPasswordInput " + again,
            "click Canvas/NewPasswrodPanel/Bg/EnterBtn");
    }

    [Fact]
    public void ForgotPasswordSetsAndSavesTheNewOne()
    {
        using var p = new Play();
        Tourist(p);
        Forgot(p, UiManager._Instance.a, "abc", "abc");
        // The new password replaces the guest key in the saved account, and the panel closes.
        Assert.Equal("abc", Saved(p).Single().Passwode);
        Assert.False(Shown("NewPasswrodPanel"));
    }

    [Fact]
    public void NewPasswordMustMatchAndBelongToAnAccount()
    {
        using var p = new Play();
        Tourist(p);
        Forgot(p, UiManager._Instance.a, "abc", "abd");
        Assert.Equal(Tools.StrHin(608), Hint);
        // The account field is changed to an unknown name, and the repeat field is fixed to match,
        // so only the account check can fail.
        p.Run("type Canvas/FindPanel/Bg/CellphoneInput nobody", "type Canvas/NewPasswrodPanel/Bg/EnterPasswordInput abc",
            "click Canvas/NewPasswrodPanel/Bg/EnterBtn");
        Assert.Equal(Tools.StrHin(613), Hint);
        // After both refusals the saved password is still the guest key.
        Assert.Equal(UiManager._Instance.a, Saved(p).Single().Passwode);
    }

    [Fact]
    public void SaveSlotsPickCreateAndLoad()
    {
        using var p = new Play();
        Tourist(p);
        p.Run("click " + Arc + "StarGameBtn");
        // Starting with no slot picked gives 632.
        Assert.Equal(Tools.StrHin(632), Hint);
        p.Run("click " + Slot + "[2]\"");
        // The picked slot turns red and the others stay white; three slots remain.
        Assert.Equal((Color.white, Color.red, 3), (SlotImage(1), SlotImage(2), Play.Find(Slot.Trim('"')).transform.parent.childCount));
        p.Run("click " + Arc + "StarGameBtn", "wait 2");
        // Starting on slot 2 marks it Type 1 and stores 2 as AcctonDataId, and the live save is
        // that slot.
        Assert.Equal((1, 2), (Saved(p).Single().AcctonData[1].Type, Saved(p).Single().AcctonDataId));
        Assert.Same(DataManager._Instance.Curret.AcctonData[1], Play.Save0);

        Tourist(p);
        // A second sign-in loads the used slot rather than making it again: one archive, Main
        // scene and no errors.
        p.Run("click " + Slot + "[2]\"", "click " + Arc + "StarGameBtn", "wait 2");
        Assert.Same(DataManager._Instance.Curret.AcctonData[1], Play.Save0);
        Assert.Equal((1, "Main", 0), (Play.Save0.AcctonArchive.Count, SceneManager.GetActiveScene().name, Engine.Errors.Count));
    }
    /// <summary>
    /// Drops the leading quote of Slot to find the n-th slot's image directly.
    /// </summary>
    static Color SlotImage(int n) { return UnityPlayer.Find(Slot.Trim('"') + "[" + n + "]/Image").GetComponent<Image>().color; }

    [Fact]
    public void ASlotSaveGetsThePropAndToolRowsAsEntersDoes()
    {
        using var p = new Play();
        Tourist(p);
        p.Run("click " + Slot + "\"", "click " + Arc + "StarGameBtn", "wait 2");
        // A slot-made save gets one prop row for each prop in the data, in the same order.
        Assert.Equal(DataManager._Instance.prop.Select(r => r.Id), Play.Save0.AcctonProp.Select(a => a.Id));
        p.Run("click Canvas/MainPanel/Bg/Equ");
        // Each tool row copies its data row's Id, with its State as the starting Lv.
        Assert.Equal(DataManager._Instance.tool.Select(r => (r.Id, r.State)), Play.Save0.AcctonTool.Select(a => (a.Id, a.Lv)));
        Assert.Equal(DataManager._Instance.tool.Count, Play.Find("Canvas/SciencePanel/Bg/ShowA/Viewport/Content").transform.childCount);
        // A slot saved without its tools gets them when it is loaded.
        File.WriteAllText(Path.Combine(p.Save, "Accout.txt"), Regex.Replace(p.Accounts, "\"AcctonTool\":\\[[^\\]]*\\]", "\"AcctonTool\":[]"));
        p.Boot();
        Tourist(p);
        p.Run("click " + Slot + "\"", "click " + Arc + "StarGameBtn", "wait 2", "click Canvas/MainPanel/Bg/Equ");
        Assert.Equal(DataManager._Instance.tool.Select(r => (r.Id, r.State)), Play.Save0.AcctonTool.Select(a => (a.Id, a.Lv)));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SaveSlotsBackReturnsToTheLogin()
    {
        using var p = new Play();
        Tourist(p);
        p.Run("click " + Slot + "[2]\"", "click " + Arc + "ReturnBtn");
        Assert.True(Shown("RegisterPanel") && !Shown("ArchivePanel"));
        // The pick is not kept for the next sign-in.
        p.Run("click " + Reg + "TouristBtn", "click " + Arc + "StarGameBtn");
        // After Return, a new guest sign-in has no pick: Start gives 632 and slot 2 is still Type
        // 0.
        Assert.Equal((Tools.StrHin(632), 0), (Hint, Saved(p).Single().AcctonData[1].Type));
    }

    [Fact]
    public void ServerChoiceIsNeededToEnter()
    {
        using var p = new Play();
        p.Run("click Canvas/UpdatePanel/Bg/EnterBtn", "wait 2", "send GameManager InitSelectServerPanel",
            "click Canvas/SelectServerPanel/Bg/EnterIntoBtn");
        // Entering without a server keeps the server panel open and opens no loading panel.
        Assert.True(Shown("SelectServerPanel") && !Shown("LoadPanel"));
        p.Run("click Canvas/SelectServerPanel/Bg/SelectBtn");
        Assert.Equal(new[] { "Spring Valley", "Harbor Town" }, DataManager._Instance.server.Select(s => s.ServerName));
        // The server list follows DataManager.server order, so the second entry reads Harbor Town.
        Assert.Equal("Harbor Town", UnityPlayer.Find(Server.Trim('"') + "[2]/Text").GetComponent<Text>().text);
        p.Run("click " + Server + "[2]\"");
        Assert.Equal("Harbor Town", Play.Text("Canvas/SelectServerPanel/Bg/NameText"));
        // Picking a server closes the list and shows its name; the next Enter moves on to loading.
        Assert.False(Shown("SelectPanel"));
        p.Run("click Canvas/SelectServerPanel/Bg/EnterIntoBtn");
        Assert.True(Shown("LoadPanel") && !Shown("SelectServerPanel"));
    }

    [Fact]
    public void LoadingShowsProgressAndAMapLineThenTheSaveOnItsMap()
    {
        using var p = new Play();
        p.Run("click Canvas/UpdatePanel/Bg/EnterBtn", "wait 0.4");
        Assert.Equal("Start", SceneManager.GetActiveScene().name);
        // At 0.4 s the Start scene is still loading and shows a two-digit percent, 10% to 99%.
        Assert.Matches("^[1-9][0-9]%$", Play.Text("Canvas/LoadPanel/Bg/Text"));
        string line = Play.Text("Canvas/LoadPanel/Bg/MapShow");
        // The map line is one of the twelve language rows from 296 to 307.
        Assert.Contains(DataManager._Instance.language.GetRange(296, 12), l => l.StrShow == line);
        p.Run("wait 2");
        // Loading ends in Main with the save on map 100 and the loading panel gone.
        Assert.Equal(("Main", 100, false), (SceneManager.GetActiveScene().name, Play.Save0.MapId, Shown("LoadPanel")));
    }

    [Fact]
    public void SendMSReachesTheServerAsOneFramedPacket()
    {
        using var p = new Play();
        using var server = new GameServer();
        // Points the client at the local GameServer's port before the send.
        UiManager._Instance.NetworkSocketManager.Port = server.Port;
        p.Run("send GameManager InitRegisterPanel", "send Canvas/RegisterPanel SendMS");
        // Waits up to 5000 ms for one packet to arrive.
        Assert.True(server.WaitFor(1, 5000));
        byte[] packet = server.Packets.Single();
        // The packet's first four bytes read as Int32 give 1, and the remaining bytes are UTF-8
        // abcd.
        Assert.Equal((1, "abcd"), (System.BitConverter.ToInt32(packet, 0), Encoding.UTF8.GetString(packet, 4, packet.Length - 4)));
    }
}
