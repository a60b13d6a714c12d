/*
 * Drives one button in the building controls. A click acts on the object selected in
 * UiManager._Instance.OptForObject, and Type picks the action: confirm a placement or purchase,
 * delete, rotate, or show a countdown button. Separately, FixedUpdate slides this object up or
 * down according to BodyStr. The actions share state through UiManager._Instance: OptForObject,
 * the in-progress AtPresentObj, and the player's PlayerArchitecture, PlayerStorageNumber and
 * PlayerTypeStorageNumber lists. A saved building is found by its Id plus its exact BuilPos, so
 * the record and BuilPos must be changed together, and changes to these lists are followed by
 * Tools.UpdateAccount.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BodyBtnItem : MonoBehaviour
{
    public Button Btn;
    public int str;
    /// <summary>
    /// Picks what Onclick does: 1 confirms a placement or purchase, 2 deletes, 3 rotates by 90
    /// degrees, 4 hands over and shows the countdown button; any other value makes a click only
    /// clear BuildPanelview.isMouseDown.
    /// </summary>
    public int Type;
    /// <summary>
    /// Slide state read every fixed step: 0 is idle, 1 moves toward y 132, 2 moves toward y -131;
    /// FixedUpdate sets it back to 0 on arrival.
    /// </summary>
    public int BodyStr=0;
    /// <summary>
    /// Taken from the child named CountDownBtn in Init and handed to the selected object by the
    /// Type 4 action.
    /// </summary>
    public Button CountDownBtn;
    /// <summary>
    /// Must run before clicks are handled, because the listener is only added here; calling it
    /// twice registers Onclick twice, so one click would run it twice. A missing CountDownBtn child
    /// makes Find return null and GetComponent throw.
    /// </summary>
    public void Init() {
        Btn = transform.GetComponent<Button>();
        Btn.onClick.AddListener(Onclick);
        CountDownBtn = transform.Find("CountDownBtn").GetComponent<Button>();

    }
    /// <summary>
    /// Only y changes; x and z are kept from the current position. MoveTowards never overshoots, so
    /// the target is reached exactly.
    /// </summary>
    private void FixedUpdate()
    {

        if (BodyStr == 1)
        {
            // With a fixed step of 0.02 s, each call moves 1000 * 0.02 = 20 units, so a slide
            // across the 263 units between -131 and 132 takes about 14 steps.
            Vector3 vp = new Vector3(transform.position.x, 132f, transform.position.z);
            transform.position = Vector3.MoveTowards(transform.position, vp, 1000f * Time.fixedDeltaTime);
            // The 2-unit tolerance ends the slide and returns to idle, so FixedUpdate stops moving
            // the object.
            if (Vector3.Distance(transform.position, vp)<=2f)
            {
                BodyStr = 0;
            }
        }
        else if (BodyStr==2)
        {
            Vector3 vp = new Vector3(transform.position.x, -131f, transform.position.z);
            transform.position = Vector3.MoveTowards(transform.position, vp, 1000f * Time.fixedDeltaTime);
            if (Vector3.Distance(transform.position, vp) <= 2f)
            {
                // Only when the downward slide ends does this restore the build panel buttons and
                // set isMouseDown back to true, which Onclick cleared at its start.
                UiManager._Instance.BuildPanelManager.BuildPanelctrl.BtnTrue();
                UiManager._Instance.BuildPanelManager.BuildPanelview.isMouseDown = true;
                // The selection is cleared only after Tools.MaterColorEntity has restored the
                // object's material, so the object is not left with its selected look.
                if ((UiManager._Instance.OptForObject != null))
                {
                    Tools.MaterColorEntity(UiManager._Instance.OptForObject);
                    UiManager._Instance.OptForObject = null;
                }
                BodyStr = 0;
            }
        }
    }
    /// <summary>
    /// CancelInvoke by name stops any pending Invoke or InvokeRepeating of GuideR on this
    /// component, so a schedule set up by name runs this only once.
    /// </summary>
    public void GuideR()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
        Tools.UpdateAccount(DataManager._Instance.Curret);
        CancelInvoke("GuideR");
    }
    public void Onclick() {
        // Cleared first so mouse input stays off while an action is running; the downward slide in
        // FixedUpdate sets it back to true.
        UiManager._Instance.BuildPanelManager.BuildPanelview.isMouseDown = false;
        if (Type==1)
        {
            // Invalid placement: shows text 735 and, if a saved record matches the object's Id and
            // BuilPos, snaps the parent back to that saved local position. An unsaved object is
            // left where it is, and nothing is saved.
            if (UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuildingSize.GetComponent<BuildingSize>().isOK==false)
            {
                Tools.HinPanel(Tools.StrHin(735));
                for (int i = 0; i < UiManager._Instance.playerdata.PlayerArchitecture.Count; i++)
                {
                    // The floats are compared exactly, so a match depends on BuilPos holding the
                    // very values written into the record.
                    if (UiManager._Instance.playerdata.PlayerArchitecture[i].ID == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().Id
                    && UiManager._Instance.playerdata.PlayerArchitecture[i].x == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.x
                    && UiManager._Instance.playerdata.PlayerArchitecture[i].y == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.y
                    && UiManager._Instance.playerdata.PlayerArchitecture[i].z == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.z)
                    {
                        UiManager._Instance.OptForObject.transform.parent.transform.localPosition = new Vector3(UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.x, UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.y, UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.z);
                        break;
                    }
                }
                return;
            }
            // BuilInt other than 1 means the object already has a saved record. The new local
            // position is copied into both the record and BuilPos, so later lookups keep matching.
            if (UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilInt!=1)
            {
                for (int i = 0; i < UiManager._Instance.playerdata.PlayerArchitecture.Count; i++)
                {
                    if (UiManager._Instance.playerdata.PlayerArchitecture[i].ID == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().Id 
                    && UiManager._Instance.playerdata.PlayerArchitecture[i].x== UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.x
                    && UiManager._Instance.playerdata.PlayerArchitecture[i].y == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.y
                    && UiManager._Instance.playerdata.PlayerArchitecture[i].z == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.z) {
                        Debug.Log("变更位置完成");
                        UiManager._Instance.playerdata.PlayerArchitecture[i].x = UiManager._Instance.OptForObject.transform.parent.transform.localPosition.x;
                        UiManager._Instance.playerdata.PlayerArchitecture[i].y = UiManager._Instance.OptForObject.transform.parent.transform.localPosition.y;
                        UiManager._Instance.playerdata.PlayerArchitecture[i].z = UiManager._Instance.OptForObject.transform.parent.transform.localPosition.z;
                        UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.x = UiManager._Instance.OptForObject.transform.parent.transform.localPosition.x;
                        UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.y = UiManager._Instance.OptForObject.transform.parent.transform.localPosition.y;
                        UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.z = UiManager._Instance.OptForObject.transform.parent.transform.localPosition.z;
                        Tools.UpdateAccount(DataManager._Instance.Curret);
                        break;
                    }
                }
            }
            else
            {
                // BuilInt 1 is a purchase. If Tools.PlayerDeduct returns false for this Id, it
                // shows text 524 and returns before any record or count is added.
                if (!Tools.PlayerDeduct(UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().Id))
                {
                    Tools.HinPanel(Tools.StrHin(524));
                    return;
                }
                // Runs before the record is built, so the storage counts rise even though
                // PlayerArchitecture has not yet been extended.
                IsBuyOK();
                Debug.Log("13332");
                    // The new record takes the parent's world position and world Euler angles.
                    // BuilPos is given the same world position, so later lookups by Id and BuilPos
                    // find this record.
                    Architecture arc = new Architecture();
                    arc.ID = UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().Id;
                    arc.x = UiManager._Instance.OptForObject.transform.parent.transform.position.x;
                    arc.y = UiManager._Instance.OptForObject.transform.parent.transform.position.y;
                    arc.z = UiManager._Instance.OptForObject.transform.parent.transform.position.z;
                UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.x = UiManager._Instance.OptForObject.transform.parent.transform.position.x;
                UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.y = UiManager._Instance.OptForObject.transform.parent.transform.position.y;
                UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.z = UiManager._Instance.OptForObject.transform.parent.transform.position.z;
                arc.Rotx = UiManager._Instance.OptForObject.transform.parent.transform.eulerAngles.x;
                    arc.Roty = UiManager._Instance.OptForObject.transform.parent.transform.eulerAngles.y;
                    arc.Rotz = UiManager._Instance.OptForObject.transform.parent.transform.eulerAngles.z;
                    arc.Grid = UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().Grid;
                    UiManager._Instance.playerdata.PlayerArchitecture.Add(arc);
                    Debug.Log("133D32");
                    // These flags are set on AtPresentObj rather than OptForObject. BuilInt 0
                    // sends later clicks on that object down the saved-record paths.
                    UiManager._Instance.AtPresentObj.GetComponent<ObjectControlManager>().BuilInt = 0;
                    UiManager._Instance.AtPresentObj.GetComponent<ObjectControlManager>().isNo=true;
            }
                // Both the move path and the purchase path reach this point: save, clear the
                // in-progress object, turn the build panel buttons off and set the camera's
                // ScaleAndMove.istrue to false.
                Tools.UpdateAccount(DataManager._Instance.Curret);
                UiManager._Instance.AtPresentObj = null;
                UiManager._Instance.MainPanelManager.MainPanelctrl.isLand = false;
                UiManager._Instance.BuildPanelManager.BuildPanelctrl.BtnFalse();
                Camera.main.GetComponent<ScaleAndMove>().istrue = false;
                UiManager._Instance.MainPanelManager.MainPanelctrl.isLand = true;
                // Ends the selection: passes the object's go to MainPanelctrl.Temp, hides the
                // Building mesh, clears isTarget, restores the material, then clears the
                // selection.
                if ((UiManager._Instance.OptForObject != null))
                {
                UiManager._Instance.MainPanelManager.MainPanelctrl.Temp = UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().go;
                    UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().Building.GetComponent<MeshRenderer>().enabled = false;
                    UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().isTarget = false;
                    Tools.MaterColorEntity(UiManager._Instance.OptForObject);
                    UiManager._Instance.OptForObject = null;
                }
                if ((UiManager._Instance.AtPresentObj != null))
                {
                    Destroy(UiManager._Instance.AtPresentObj.transform.parent.gameObject);
                UiManager._Instance.AtPresentObj = null;
                }
        }
        else if (Type == 2)
        {

            // Response is set to false on the selected object before the saved and unsaved cases
            // split, so it is set in both.
            UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().Response = false;
            if (UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilInt != 1)
            {
                for (int i = 0; i < UiManager._Instance.playerdata.PlayerArchitecture.Count; i++)
                {
                    if (UiManager._Instance.playerdata.PlayerArchitecture[i].ID == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().Id
                    && UiManager._Instance.playerdata.PlayerArchitecture[i].x == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.x
                    && UiManager._Instance.playerdata.PlayerArchitecture[i].y == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.y
                    && UiManager._Instance.playerdata.PlayerArchitecture[i].z == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.z) {
                        Debug.Log("进入删除");
                        // Only the first catalog item whose ObjectId equals the record's ID is
                        // used. Its type count (when Type > 0) and its own storage count each drop
                        // by one but never below zero; for example, 1 becomes 0 and 0 stays 0.
                        for (int j = 0; j < DataManager._Instance.item.Count; j++)
                        {
                            if (DataManager._Instance.item[j].ObjectId == UiManager._Instance.playerdata.PlayerArchitecture[i].ID)
                            {
                                if (DataManager._Instance.item[j].Type > 0)
                                {
                                    for (int h = 0; h < UiManager._Instance.playerdata.PlayerTypeStorageNumber.Count; h++)
                                    {
                                        if (UiManager._Instance.playerdata.PlayerTypeStorageNumber[h].Id == DataManager._Instance.item[j].Type)
                                        {
                                            if (UiManager._Instance.playerdata.PlayerTypeStorageNumber[h].Number > 0)
                                            {
                                                UiManager._Instance.playerdata.PlayerTypeStorageNumber[h].Number = UiManager._Instance.playerdata.PlayerTypeStorageNumber[h].Number - 1;
                                            }
                                            break;
                                        }
                                    }
                                }
                                for (int k = 0; k < UiManager._Instance.playerdata.PlayerStorageNumber.Count; k++)
                                {
                                    if (DataManager._Instance.item[j].Id == UiManager._Instance.playerdata.PlayerStorageNumber[k].Id)
                                    {
                                        if (UiManager._Instance.playerdata.PlayerStorageNumber[k].Number>0)
                                        {
                                            UiManager._Instance.playerdata.PlayerStorageNumber[k].Number = UiManager._Instance.playerdata.PlayerStorageNumber[k].Number - 1;
                                        }
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                        // Removes the record, saves, then runs the same teardown as a placement,
                        // except that the selected object's parent is also destroyed.
                        UiManager._Instance.playerdata.PlayerArchitecture.Remove(UiManager._Instance.playerdata.PlayerArchitecture[i]);
                        Tools.UpdateAccount(DataManager._Instance.Curret);
                        UiManager._Instance.MainPanelManager.MainPanelctrl.isLand = false;
                        UiManager._Instance.BuildPanelManager.BuildPanelctrl.BtnFalse();
                        Camera.main.GetComponent<ScaleAndMove>().istrue = false;
                        UiManager._Instance.MainPanelManager.MainPanelctrl.isLand = true;
                        if ((UiManager._Instance.OptForObject != null))
                        {
                            UiManager._Instance.MainPanelManager.MainPanelctrl.Temp = UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().go;
                            UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().Building.GetComponent<MeshRenderer>().enabled = false;
                            UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().isTarget = false;
                            Tools.MaterColorEntity(UiManager._Instance.OptForObject);
                            // Destroy takes effect at the end of the frame, so the next line can
                            // still read OptForObject before it is cleared.
                            Destroy(UiManager._Instance.OptForObject.transform.parent.gameObject);
                            UiManager._Instance.OptForObject = null;
                        }
                        if ((UiManager._Instance.AtPresentObj != null))
                        {
                            Destroy(UiManager._Instance.AtPresentObj.transform.parent.gameObject);
                        }
                        // Only one record is removed, even if several share the same Id and
                        // position. If no record matches, nothing is removed and no teardown runs.
                        break;
                    }
                }
            }
            else
            {
                // A purchase that has not been saved yet has no record to remove, so
                // Tools.BuilBtnBack handles it instead.
                Tools.BuilBtnBack();
            }
            Debug.Log("删除自身完毕！");
        }
        else if (Type==3)
        {
            // Rotate uses the default Space.Self, so the turn is 90 degrees about the parent's own
            // up axis; four clicks bring it back to where it started.
            UiManager._Instance.OptForObject.transform.parent.transform.Rotate(Vector3.up, 90);
            // AttackPoint is called after the turn, so it runs with the new orientation.
            UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().AttackPoint();
            // Only saved objects have their rotation written to a record. Rotating does not change
            // BuilPos, so the position lookup still finds the record.
            if (UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilInt != 1)
            {
                for (int i = 0; i < UiManager._Instance.playerdata.PlayerArchitecture.Count; i++)
                {
                    if (UiManager._Instance.playerdata.PlayerArchitecture[i].ID == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().Id
                    && UiManager._Instance.playerdata.PlayerArchitecture[i].x == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.x
                    && UiManager._Instance.playerdata.PlayerArchitecture[i].y == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.y
                    && UiManager._Instance.playerdata.PlayerArchitecture[i].z == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.z)
                    {
                        // Euler angles are read back in the 0 to 360 range; for example, a y of
                        // 270 becomes 0 after one more click.
                        UiManager._Instance.playerdata.PlayerArchitecture[i].Rotx = UiManager._Instance.OptForObject.transform.parent.transform.eulerAngles.x;
                        UiManager._Instance.playerdata.PlayerArchitecture[i].Roty = UiManager._Instance.OptForObject.transform.parent.transform.eulerAngles.y;
                        UiManager._Instance.playerdata.PlayerArchitecture[i].Rotz = UiManager._Instance.OptForObject.transform.parent.transform.eulerAngles.z;
                        Debug.Log("旋转完成");
                        break;
                    }
                }
            }
            // Saves even when BuilInt is 1 and no record was changed.
            Tools.UpdateAccount(DataManager._Instance.Curret);
        }
        else if (Type == 4)
        {
            // Hands this button to the selected object and shows it; this action saves nothing.
            UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().isClock = true;
            UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().CountDownBtn= CountDownBtn;
            CountDownBtn.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Counts a purchase. It adds 1 to the PlayerStorageNumber entry whose Id equals ItemId, or
    /// appends an entry with Number 1; for example, 2 becomes 3. When ItemType is not zero, it does
    /// the same in PlayerTypeStorageNumber. Then it saves and calls ShowRe.
    /// </summary>
    void IsBuyOK() {
        bool abc = false;
        for (int i = 0; i < UiManager._Instance.playerdata.PlayerStorageNumber.Count; i++)
        {
            if (UiManager._Instance.playerdata.PlayerStorageNumber[i].Id == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().ItemId) {
                UiManager._Instance.playerdata.PlayerStorageNumber[i].Number = UiManager._Instance.playerdata.PlayerStorageNumber[i].Number + 1;
                abc = true;
                break;
            }
        }
        if (abc==false)
        {
            StorageNumber EN = new StorageNumber();
            EN.Id = UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().ItemId;
            EN.Number = 1;
            UiManager._Instance.playerdata.PlayerStorageNumber.Add(EN);
        }
        if (UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().ItemType!=0)
        {
            bool dbc = false;
            for (int i = 0; i < UiManager._Instance.playerdata.PlayerTypeStorageNumber.Count; i++)
            {
                if (UiManager._Instance.playerdata.PlayerTypeStorageNumber[i].Id == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().ItemType)
                {
                    UiManager._Instance.playerdata.PlayerTypeStorageNumber[i].Number = UiManager._Instance.playerdata.PlayerTypeStorageNumber[i].Number + 1;
                    dbc = true;
                    break;
                }
            }
            if (dbc==false)
            {
                TypeStorageNumber EN = new TypeStorageNumber();
                EN.Id = UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().ItemType;
                EN.Number = 1;
                UiManager._Instance.playerdata.PlayerTypeStorageNumber.Add(EN);
            }
        }
        
        Tools.UpdateAccount(DataManager._Instance.Curret);
        UiManager._Instance.BuildPanelManager.BuildPanelctrl.ShowRe();
    }
}
