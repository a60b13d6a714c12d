/*
 * Spawns scene objects through GenerateTWO and then fits them with game components: buildings,
 * family members and the player. RestoreTwoModel looks up a saved building record by id and
 * respawns it. BuildToModel and RestoreToModel copy a placeholder object's position, rotation and
 * name into a generated model, file it under one of UiManager's roots (Broot, Sroot or Troot)
 * chosen by type, and attach Room, TipBuild, BuiChu, cloud or circle effects. MapFamily joins the
 * player's family list with DataManager's family table to spawn FamilyAi members by state, and
 * PlayerDz builds the player root with an inactive body. All of them read UiManager._Instance and
 * DataManager._Instance, whose lists and objects must already be filled.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public partial class Tools : MonoBehaviour
{
    //还原战斗建筑
    public static void RestoreTwoModel(int ReBID, int NpcID)
    {

        // Linear search of mapreb for the record whose Id equals ReBID. The return below means
        // only the first match is spawned, and when nothing matches the method does nothing.
        for (int i = 0; i < DataManager._Instance.mapreb.Count; i++)
        {
            if (DataManager._Instance.mapreb[i].Id == ReBID) {
                // The saved position fields become the spawn point, and the rotation goes to
                // GenerateTWO as three separate Euler components.
                Vector3 Rp = new Vector3(DataManager._Instance.mapreb[i].PositionX, DataManager._Instance.mapreb[i].PositionY, DataManager._Instance.mapreb[i].PositionZ);

                // Forwards the record's MapId as the first argument and ReBID as the last, where
                // BuildToModel and RestoreToModel pass the constants 1 and 0.
                GenerateTWO(DataManager._Instance.mapreb[i].MapId, NpcID, Rp, DataManager._Instance.mapreb[i].RotationX, DataManager._Instance.mapreb[i].RotationY, DataManager._Instance.mapreb[i].RotationZ, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, ReBID);
                return;
            }

        }
    }



    //创建战斗建筑特殊效果
    public static void BuildToModel(GameObject Op,int NpcID,int type, int Ro,int Rb)
    {
        // Takes the placeholder Op's world position, and below its Euler angles, so the generated
        // model is placed where Op stands and faces the way Op faces.
        Vector3 Rp = new Vector3(Op.transform.position.x, Op.transform.position.y, Op.transform.position.z);

        GameObject ss = GenerateTWO(1, NpcID, Rp, Op.transform.eulerAngles.x, Op.transform.eulerAngles.y, Op.transform.eulerAngles.z, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
        // Unity names clones with a "(Clone)" suffix, so copying Op's name gives the model the
        // placeholder's name instead.
        ss.name = Op.gameObject.transform.name;
        ss.transform.name = ss.name;

        // type 1 makes a room under Broot. Types 2 to 13 each get a cloud effect and go under
        // Sroot, and types 3 to 12 also get a TipBuild. Any other value falls through to the final
        // branch, which uses Troot and the fazhen003 circle.
        if (type == 1)
        {
            ss.gameObject.transform.SetParent(UiManager._Instance.Broot.transform);
            // A room seats Rb guests (mapprop.RoomPn), as RestoreToModel does with mpp.
            ss.AddComponent<Room>();
            ss.GetComponent<Room>().MaxNpc = Rb;
            ss.GetComponent<Room>().NowNpc = 0;
            ss.GetComponent<Room>().Type = 1;
            // Every NpcID except 2501 also gets BuiChu and a fazhen002 circle, while 2501 yields a
            // bare Room.
            if (NpcID != 2501)
            {
                ss.AddComponent<BuiChu>();
                // Init is called straight after AddComponent, in the same call and before the
                // component's Start runs.
                ss.GetComponent<BuiChu>().Init();
                GameObject ff = Instantiate(Resources.Load("Obj/Effects/fazhen002")) as GameObject;
                // Parent, zero the local position, then unparent. SetParent keeps the world
                // transform by default, so this moves the effect onto the building's world
                // position and leaves it outside the building's hierarchy, where it does not
                // follow the building.
                ff.transform.SetParent(ss.transform);
                ff.transform.localPosition = Vector3.zero;
                ff.transform.SetParent(null);
                ff.AddComponent<Fazhen>();
                ff.GetComponent<Fazhen>().Init();
            }
        }
        else if (type == 2)
        {



            // type 2 gets only the cloud effect, with no TipBuild.
            GameObject ff2 = Instantiate(Resources.Load("Obj/Effects/yunwu001")) as GameObject;
            ff2.transform.SetParent(ss.transform);
            ff2.transform.localPosition = Vector3.zero;
            ff2.transform.SetParent(null);
            ff2.AddComponent<BuiYun>();
            // BuiYun receives the building's x scale as m and the building itself as Bu. Both are
            // assigned before Init runs.
            ff2.GetComponent<BuiYun>().m = ss.gameObject.transform.localScale.x;
            ff2.GetComponent<BuiYun>().Bu = ss.gameObject;
            ff2.GetComponent<BuiYun>().Init();
            
            // The model is reparented after the effect is placed. SetParent keeps world position,
            // so this does not move the model away from where the effect was snapped.
            ss.gameObject.transform.SetParent(UiManager._Instance.Sroot.transform);
            
        }
        else if (type == 3 || type == 10 || type == 11)
        {
            GameObject ff2 = Instantiate(Resources.Load("Obj/Effects/yunwu001")) as GameObject;
            ff2.transform.SetParent(ss.transform);
            ff2.transform.localPosition = Vector3.zero;
            ff2.transform.SetParent(null);
            ff2.AddComponent<BuiYun>();
            ff2.GetComponent<BuiYun>().m = ss.gameObject.transform.localScale.x;
            ff2.GetComponent<BuiYun>().Bu = ss.gameObject;
            ff2.GetComponent<BuiYun>().Init();

            ss.gameObject.transform.SetParent(UiManager._Instance.Sroot.transform);

            // TipBuild holds NpcID, type, Ro and Rb. Branches 3/10/11, 4, 6 and 7/9/12 assign all
            // four fields. Type 5 leaves Rb unassigned, and type 8 leaves both Ro and Rb
            // unassigned.
            ss.AddComponent<TipBuild>();
            ss.GetComponent<TipBuild>().id = NpcID;
            ss.GetComponent<TipBuild>().Type = type;
            ss.GetComponent<TipBuild>().Ro = Ro;
            ss.GetComponent<TipBuild>().Rb = Rb;
        }
        else if (type == 4)
        {
            GameObject ff2 = Instantiate(Resources.Load("Obj/Effects/yunwu001")) as GameObject;
            ff2.transform.SetParent(ss.transform);
            ff2.transform.localPosition = Vector3.zero;
            ff2.transform.SetParent(null);
            ff2.AddComponent<BuiYun>();
            ff2.GetComponent<BuiYun>().m = ss.gameObject.transform.localScale.x;
            ff2.GetComponent<BuiYun>().Bu = ss.gameObject;
            ff2.GetComponent<BuiYun>().Init();

            ss.gameObject.transform.SetParent(UiManager._Instance.Sroot.transform);

            ss.AddComponent<TipBuild>();
            ss.GetComponent<TipBuild>().id = NpcID;
            ss.GetComponent<TipBuild>().Type = type;
            ss.GetComponent<TipBuild>().Ro = Ro;
            ss.GetComponent<TipBuild>().Rb = Rb;
        }
        else if (type == 5)
        {

            // type 5 follows the same steps, except that Rb is not passed to TipBuild.
            GameObject ff2 = Instantiate(Resources.Load("Obj/Effects/yunwu001")) as GameObject;
            ff2.transform.SetParent(ss.transform);
            ff2.transform.localPosition = Vector3.zero;
            ff2.transform.SetParent(null);
            ff2.AddComponent<BuiYun>();
            ff2.GetComponent<BuiYun>().m = ss.gameObject.transform.localScale.x;
            ff2.GetComponent<BuiYun>().Bu = ss.gameObject;
            ff2.GetComponent<BuiYun>().Init();

            ss.gameObject.transform.SetParent(UiManager._Instance.Sroot.transform);

            ss.AddComponent<TipBuild>();
            ss.GetComponent<TipBuild>().id = NpcID;
            ss.GetComponent<TipBuild>().Type = type;
            ss.GetComponent<TipBuild>().Ro = Ro;
        }
        else if (type == 6)
        {

            GameObject ff2 = Instantiate(Resources.Load("Obj/Effects/yunwu001")) as GameObject;
            ff2.transform.SetParent(ss.transform);
            ff2.transform.localPosition = Vector3.zero;
            ff2.transform.SetParent(null);
            ff2.AddComponent<BuiYun>();
            ff2.GetComponent<BuiYun>().m = ss.gameObject.transform.localScale.x;
            ff2.GetComponent<BuiYun>().Bu = ss.gameObject;
            ff2.GetComponent<BuiYun>().Init();

            ss.gameObject.transform.SetParent(UiManager._Instance.Sroot.transform);

            ss.AddComponent<TipBuild>();
            ss.GetComponent<TipBuild>().id = NpcID;
            ss.GetComponent<TipBuild>().Type = type;
            ss.GetComponent<TipBuild>().Ro = Ro;
            ss.GetComponent<TipBuild>().Rb = Rb;
        }
        else if (type == 7 || type == 9 || type == 12)
        {
            GameObject ff2 = Instantiate(Resources.Load("Obj/Effects/yunwu001")) as GameObject;
            ff2.transform.SetParent(ss.transform);
            ff2.transform.localPosition = Vector3.zero;
            ff2.transform.SetParent(null);
            ff2.AddComponent<BuiYun>();
            ff2.GetComponent<BuiYun>().m = ss.gameObject.transform.localScale.x;
            ff2.GetComponent<BuiYun>().Bu = ss.gameObject;
            ff2.GetComponent<BuiYun>().Init();

            ss.gameObject.transform.SetParent(UiManager._Instance.Sroot.transform);

            ss.AddComponent<TipBuild>();
            ss.GetComponent<TipBuild>().id = NpcID;
            ss.GetComponent<TipBuild>().Type = type;
            ss.GetComponent<TipBuild>().Ro = Ro;
            ss.GetComponent<TipBuild>().Rb = Rb;
        }
         else if (type == 8)
        {
            // type 8 follows the same steps, but TipBuild only gets id and Type.
            GameObject ff2 = Instantiate(Resources.Load("Obj/Effects/yunwu001")) as GameObject;
            ff2.transform.SetParent(ss.transform);
            ff2.transform.localPosition = Vector3.zero;
            ff2.transform.SetParent(null);
            ff2.AddComponent<BuiYun>();
            ff2.GetComponent<BuiYun>().m = ss.gameObject.transform.localScale.x;
            ff2.GetComponent<BuiYun>().Bu = ss.gameObject;
            ff2.GetComponent<BuiYun>().Init();

            ss.gameObject.transform.SetParent(UiManager._Instance.Sroot.transform);

            ss.AddComponent<TipBuild>();
            ss.GetComponent<TipBuild>().id = NpcID;
            ss.GetComponent<TipBuild>().Type = type;
        }
        else if (type == 13)
        {

            // Builds a five-cloud cluster. ff2 sits at the building's position, and f3 to f6 are
            // its children at the four diagonal offsets (±3, ±3, 0) in ff2's local x-y plane.
            GameObject ff2 = Instantiate(Resources.Load("Obj/Effects/yunwu001")) as GameObject;

            GameObject f3 = Instantiate(Resources.Load("Obj/Effects/yunwu001")) as GameObject;
            GameObject f4 = Instantiate(Resources.Load("Obj/Effects/yunwu001")) as GameObject;
            GameObject f5 = Instantiate(Resources.Load("Obj/Effects/yunwu001")) as GameObject;
            GameObject f6 = Instantiate(Resources.Load("Obj/Effects/yunwu001")) as GameObject;

            ff2.transform.SetParent(ss.transform);

            f3.transform.SetParent(ff2.transform);

            f4.transform.SetParent(ff2.transform);

            f5.transform.SetParent(ff2.transform);

            f6.transform.SetParent(ff2.transform);

            ff2.transform.localPosition = Vector3.zero;
            f3.transform.localPosition = new Vector3(3f, 3f, 0);
            f4.transform.localPosition = new Vector3(3f, -3f, 0);
            f5.transform.localPosition = new Vector3(-3f, 3f, 0);
            f6.transform.localPosition = new Vector3(-3f, -3f, 0);

            // Only ff2 is detached from the building. f3 to f6 stay children of ff2 and move with
            // it, and BuiYun is added to ff2 alone.
            ff2.transform.SetParent(null);

            ff2.AddComponent<BuiYun>();
            ff2.GetComponent<BuiYun>().m = ss.gameObject.transform.localScale.x;
            ff2.GetComponent<BuiYun>().Bu = ss.gameObject;
            ff2.GetComponent<BuiYun>().Init();

            ss.gameObject.transform.SetParent(UiManager._Instance.Sroot.transform);

            // Type 13 adds no TipBuild. Ro is handed to RecordC instead.
            RecordC(Ro);
            Debug.Log("ssss");
        }
        else
        {
            // Any type outside 1 to 13, including 0 and negative values, lands here: the model
            // goes under Troot and gets the fazhen003 circle, with no cloud.
            ss.gameObject.transform.SetParent(UiManager._Instance.Troot.transform);
            GameObject ff = Instantiate(Resources.Load("Obj/Effects/fazhen003")) as GameObject;
            ff.transform.SetParent(ss.transform);
            ff.transform.localPosition = Vector3.zero;
            ff.transform.SetParent(null);
            ff.AddComponent<Fazhen>();
            ff.GetComponent<Fazhen>().Init();
        }
    }

    //还原房屋建筑
    public static void RestoreToModel(GameObject Op, int NpcID, int type,int mpp)
    {
        // Follows the same pattern as BuildToModel, with four types. mpp carries a per-type value:
        // room capacity for type 1, and TipBuild's id and Type for type 2.
        Vector3 Rp = new Vector3(Op.transform.position.x, Op.transform.position.y, Op.transform.position.z);

        GameObject ss = GenerateTWO(1, NpcID, Rp, Op.transform.eulerAngles.x, Op.transform.eulerAngles.y, Op.transform.eulerAngles.z, UiManager._Instance.WeaponRig,UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj,0);
        ss.name = Op.gameObject.transform.name;
        ss.transform.name = ss.name;
        // type 1 is a room under Broot, 2 a single cloud, 3 the five-cloud cluster and 4 the Troot
        // circle. Any other value gets no parent change or effect from this method.
        if (type == 1)
        {
            ss.gameObject.transform.SetParent(UiManager._Instance.Broot.transform);
            ss.AddComponent<Room>();
            ss.GetComponent<Room>().MaxNpc = mpp;
            ss.GetComponent<Room>().NowNpc = 0;
            ss.GetComponent<Room>().Type = 1;
            // Here BuiChu and the fazhen002 circle are skipped only for NpcID 0, unlike
            // BuildToModel, which skips them for 2501.
            if (NpcID != 0)
            {
                ss.AddComponent<BuiChu>();
                ss.GetComponent<BuiChu>().Init();
                GameObject ff = Instantiate(Resources.Load("Obj/Effects/fazhen002")) as GameObject;
                ff.transform.SetParent(ss.transform);
                ff.transform.localPosition = Vector3.zero;
                ff.transform.SetParent(null);
                ff.AddComponent<Fazhen>();
                ff.GetComponent<Fazhen>().Init();
            }
        }
        else if (type == 2)
        {

            GameObject ff2 = Instantiate(Resources.Load("Obj/Effects/yunwu001")) as GameObject;
            ff2.transform.SetParent(ss.transform);
            ff2.transform.localPosition = Vector3.zero;
            ff2.transform.SetParent(null);
            ff2.AddComponent<BuiYun>();
            ff2.GetComponent<BuiYun>().m = ss.gameObject.transform.localScale.x;
            ff2.GetComponent<BuiYun>().Bu = ss.gameObject;
            ff2.GetComponent<BuiYun>().Init();

            ss.gameObject.transform.SetParent(UiManager._Instance.Sroot.transform);

            Debug.Log(mpp);

            // An mpp of 0 or less adds no TipBuild. A positive mpp becomes both TipBuild's id and
            // Type, so mpp 7 gives id 7 and Type 7.
            if (mpp > 0)
            {
                ss.AddComponent<TipBuild>();
                ss.GetComponent<TipBuild>().id = mpp;
                ss.GetComponent<TipBuild>().Type = mpp;
                Debug.Log("ss");
            }
        }
        else if (type == 3)
        {

            // Same five-cloud layout as type 13 in BuildToModel, without the RecordC call.
            GameObject ff2 = Instantiate(Resources.Load("Obj/Effects/yunwu001")) as GameObject;

            GameObject f3 = Instantiate(Resources.Load("Obj/Effects/yunwu001")) as GameObject;
            GameObject f4 = Instantiate(Resources.Load("Obj/Effects/yunwu001")) as GameObject;
            GameObject f5 = Instantiate(Resources.Load("Obj/Effects/yunwu001")) as GameObject;
            GameObject f6 = Instantiate(Resources.Load("Obj/Effects/yunwu001")) as GameObject;

            ff2.transform.SetParent(ss.transform);

            f3.transform.SetParent(ff2.transform);

            f4.transform.SetParent(ff2.transform);

            f5.transform.SetParent(ff2.transform);

            f6.transform.SetParent(ff2.transform);

            ff2.transform.localPosition = Vector3.zero;
            f3.transform.localPosition = new Vector3(3f, 3f, 0);
            f4.transform.localPosition = new Vector3(3f, -3f, 0);
            f5.transform.localPosition = new Vector3(-3f, 3f, 0);
            f6.transform.localPosition = new Vector3(-3f, -3f, 0);

            ff2.transform.SetParent(null);

            ff2.AddComponent<BuiYun>();
            ff2.GetComponent<BuiYun>().m = ss.gameObject.transform.localScale.x;
            ff2.GetComponent<BuiYun>().Bu = ss.gameObject;
            ff2.GetComponent<BuiYun>().Init();

            ss.gameObject.transform.SetParent(UiManager._Instance.Sroot.transform);
        }
        else if (type == 4)
        {
            // Same as BuildToModel's fallback branch, but here it applies only to type 4 exactly.
            ss.gameObject.transform.SetParent(UiManager._Instance.Troot.transform);
            GameObject ff = Instantiate(Resources.Load("Obj/Effects/fazhen003")) as GameObject;
            ff.transform.SetParent(ss.transform);
            ff.transform.localPosition = Vector3.zero;
            ff.transform.SetParent(null);
            ff.AddComponent<Fazhen>();
            ff.GetComponent<Fazhen>().Init();
        }
    }

    //加载家族成员
    public static void MapFamily()
    {
        // Walks the player's family entries and skips those with state 0 or below. The index i
        // still advances past skipped entries, which shifts the WTime stagger below.
        for (int i = 0; i < UiManager._Instance.playerdata.myfamily.Count; i++)
        {
            if (UiManager._Instance.playerdata.myfamily[i].state > 0)
            {
                // Finds the DataManager family record with the same Id. The break stops at the
                // first match, and an entry with no matching record spawns nothing.
                for (int j = 0; j < DataManager._Instance.family.Count; j++)
                {
                    if (DataManager._Instance.family[j].Id == UiManager._Instance.playerdata.myfamily[i].Id)
                    {
                        // State picks the spawn. 1 uses the stored position with the collider left
                        // on. 2 uses a fixed point with the collider off and Buff001. 3 uses the
                        // stored position with the collider off and a buff chosen by the buff
                        // field. States above 3 find a record but spawn nothing.
                        if (UiManager._Instance.playerdata.myfamily[i].state == 1)
                        {
                            Vector3 Ra = new Vector3(DataManager._Instance.family[j].Px, DataManager._Instance.family[j].Py, DataManager._Instance.family[j].Pz);

                            // Every family spawn passes 200 as the first GenerateTWO argument.
                            // Rotation is yaw only, taken from Tr.
                            GameObject ss = GenerateTWO(200, DataManager._Instance.family[j].NpcID, Ra, 0, DataManager._Instance.family[j].Tr, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
                            ss.AddComponent<FamilyAi>();
                            ss.GetComponent<FamilyAi>().Tr = DataManager._Instance.family[j].Tr;
                            ss.GetComponent<FamilyAi>().FamID = DataManager._Instance.family[j].Id;
                            ss.GetComponent<FamilyAi>().NpcId = DataManager._Instance.family[j].NpcID;
                            // State 1 assigns the FamilyAi fields but never calls Init, unlike
                            // states 2 and 3.
                            ss.GetComponent<FamilyAi>().Sta = 1;
                            // Staggers members by list index: i = 0 gives 10 and i = 2 gives 13.
                            ss.GetComponent<FamilyAi>().WTime = 10f + i * 1.5f;
                            ss.GetComponent<FamilyAi>().WgP = DataManager._Instance.family[j].WgWay;
                            ss.GetComponent<FamilyAi>().WbP = DataManager._Instance.family[j].WbWay;
                            ss.GetComponent<FamilyAi>().RgP = DataManager._Instance.family[j].RgWay;
                            ss.GetComponent<FamilyAi>().RbP = DataManager._Instance.family[j].RbWay;
                            ss.GetComponent<FamilyAi>().SgP = DataManager._Instance.family[j].SgWay;
                            ss.GetComponent<FamilyAi>().SbP = DataManager._Instance.family[j].SbWay;
                        }
                        else if (UiManager._Instance.playerdata.myfamily[i].state == 2)
                        {
                            // State 2 ignores the stored Px/Py/Pz and always spawns at (100, -100,
                            // 100).
                            Vector3 Ra = new Vector3(100, -100, 100);

                            GameObject ss = GenerateTWO(200, DataManager._Instance.family[j].NpcID, Ra, 0, DataManager._Instance.family[j].Tr, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
                            // The capsule collider is disabled in states 2 and 3 only.
                            ss.gameObject.GetComponent<CapsuleCollider>().enabled = false;
                            ss.AddComponent<FamilyAi>();
                            ss.GetComponent<FamilyAi>().Tr = DataManager._Instance.family[j].Tr;
                            ss.GetComponent<FamilyAi>().FamID = DataManager._Instance.family[j].Id;
                            ss.GetComponent<FamilyAi>().NpcId = DataManager._Instance.family[j].NpcID;
                            ss.GetComponent<FamilyAi>().Sta = 2;
                            ss.GetComponent<FamilyAi>().WTime = 10f + i * 1.5f;
                            ss.GetComponent<FamilyAi>().WgP = DataManager._Instance.family[j].WgWay;
                            ss.GetComponent<FamilyAi>().WbP = DataManager._Instance.family[j].WbWay;
                            ss.GetComponent<FamilyAi>().RgP = DataManager._Instance.family[j].RgWay;
                            ss.GetComponent<FamilyAi>().RbP = DataManager._Instance.family[j].RbWay;
                            ss.GetComponent<FamilyAi>().SgP = DataManager._Instance.family[j].SgWay;
                            ss.GetComponent<FamilyAi>().SbP = DataManager._Instance.family[j].SbWay;

                            // Instantiate with a parent puts Buff001 under the member. Its
                            // localPosition is then set to 0.85 units straight up in the member's
                            // local space.
                            GameObject ff = Instantiate(Resources.Load("Obj/Scenery/Buff001"), ss.gameObject.transform) as GameObject;
                            // The fixed name "Buff" replaces the "(Clone)" suffix Unity would
                            // otherwise add.
                            ff.name = "Buff";
                            ff.transform.name = "Buff";
                            ff.transform.localPosition = Vector3.up * 0.85f;
                            // Init(1) runs only after all fields and the buff child are in place.
                            ss.GetComponent<FamilyAi>().Init(1);
                        }
                        else if (UiManager._Instance.playerdata.myfamily[i].state == 3)
                        {
                            Vector3 Ra = new Vector3(DataManager._Instance.family[j].Px, DataManager._Instance.family[j].Py, DataManager._Instance.family[j].Pz);

                            GameObject ss = GenerateTWO(200, DataManager._Instance.family[j].NpcID, Ra, 0, DataManager._Instance.family[j].Tr, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
                            ss.AddComponent<FamilyAi>();
                            ss.GetComponent<FamilyAi>().Tr = DataManager._Instance.family[j].Tr;
                            ss.GetComponent<FamilyAi>().FamID = DataManager._Instance.family[j].Id;
                            ss.GetComponent<FamilyAi>().NpcId = DataManager._Instance.family[j].NpcID;
                            ss.GetComponent<FamilyAi>().Sta = 3;
                            ss.GetComponent<FamilyAi>().WTime = 10f + i * 1.5f;
                            ss.GetComponent<FamilyAi>().WgP = DataManager._Instance.family[j].WgWay;
                            ss.GetComponent<FamilyAi>().WbP = DataManager._Instance.family[j].WbWay;
                            ss.GetComponent<FamilyAi>().RgP = DataManager._Instance.family[j].RgWay;
                            ss.GetComponent<FamilyAi>().RbP = DataManager._Instance.family[j].RbWay;
                            ss.GetComponent<FamilyAi>().SgP = DataManager._Instance.family[j].SgWay;
                            ss.GetComponent<FamilyAi>().SbP = DataManager._Instance.family[j].SbWay;
                            ss.gameObject.GetComponent<CapsuleCollider>().enabled = false;

                            // buff 1 uses Buff001 with Init(3), and buff 2 uses Buff002 with
                            // Init(2). Any other buff value leaves the member with no buff child
                            // and no Init call.
                            if (UiManager._Instance.playerdata.myfamily[i].buff == 1)
                            {
                                GameObject ff = Instantiate(Resources.Load("Obj/Scenery/Buff001"), ss.gameObject.transform) as GameObject;
                                ff.name = "Buff";
                                ff.transform.name = "Buff";
                                ff.transform.localPosition = Vector3.up * 0.85f;
                                ss.GetComponent<FamilyAi>().Init(3);
                            }
                            else if (UiManager._Instance.playerdata.myfamily[i].buff == 2)
                            {
                                GameObject ff = Instantiate(Resources.Load("Obj/Scenery/Buff002"), ss.gameObject.transform) as GameObject;
                                ff.name = "Buff";
                                ff.transform.name = "Buff";
                                ff.transform.localPosition = Vector3.up * 0.85f;
                                ss.GetComponent<FamilyAi>().Init(2);
                            }
                        }
                        break;
                    }
                }
            }
        }
    }



    /// <summary>
    /// Builds the player as two objects: a root tagged Role that carries PlayerMoveAi, and a body
    /// child tagged Player that carries the Animator, PlayerAction and a trigger sphere. The root
    /// is stored in UiManager._Instance.player and returned.
    /// </summary>
    public static GameObject PlayerDz(Vector3 POS)
    {
        
        GameObject PlayerR = (GameObject)Instantiate(Resources.Load("Obj/Player/Player"));
        PlayerR.tag = "Role";
        PlayerR.name = "Player";
        PlayerR.transform.name = "Player";
        PlayerR.transform.position = POS;
        // Every spawn faces 45 degrees around y, whatever POS is.
        PlayerR.transform.rotation = Quaternion.Euler(0, 45, 0);

        // The prefab may already carry PlayerMoveAi. The component is added only when missing, so
        // this call never adds a second copy.
        if (PlayerR.transform.GetComponent<PlayerMoveAi>() == null)
        {
            PlayerR.AddComponent<PlayerMoveAi>();
        }
        // Speed is reset to 5 on every spawn, overriding any value set on the prefab.
        PlayerR.transform.GetComponent<PlayerMoveAi>().speed = 5;

        GameObject Player = (GameObject)Instantiate(Resources.Load("Obj/Player/Player001"));

        if (Player == null)
        {
            Debug.LogError("外装不存在");
        }
        else
        {
            Player.tag = "Player";
            Player.name = "Body";
            Player.transform.name = "Body";
            // The body is parented first and then given the root's world position and rotation, so
            // its local offset and local rotation end at zero.
            Player.transform.SetParent(PlayerR.transform);
            Player.transform.position = PlayerR.transform.position;
            Player.transform.rotation = PlayerR.transform.rotation;
            // The formatted path is "Animator/Player" inside Resources.
            Player.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", "Player"));
            Player.GetComponent<Animator>().SetBool("Ride", false);
            Player.AddComponent<PlayerAction>();
            Player.AddComponent<SphereCollider>();
            // The radius is divided by the body's x scale so the trigger spans 1.5 world units
            // under uniform scale. For example, a scale of 2 gives a local radius of 0.75.
            Player.GetComponent<SphereCollider>().radius = 1.5f / Player.transform.localScale.x;
            Player.GetComponent<SphereCollider>().isTrigger = true;
        }

        // The body is fully configured but left inactive when the method returns.
        Player.gameObject.SetActive(false);
        // Replaces any earlier player reference on UiManager with the new root.
        UiManager._Instance.player = PlayerR;

        return PlayerR;
    }
}
