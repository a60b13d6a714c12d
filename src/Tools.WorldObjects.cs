/*
 * Spawns world objects from DataManager's tables: a worldnpc row points through StructureId to a
 * structure row, whose SubjectId points to a Model row naming the prefab, its scale and an
 * optional animator controller. GenerateTWO loads that prefab from a folder chosen by the npc Type
 * and places and scales it. It then tags it, sets its layer and adds the behaviour component for
 * its Type, and dresses it with clothing, weapons or a back ornament from the structure row.
 * GenerateS builds only shop npcs and shop cars, and finds every row by matching Id fields instead
 * of by list position. The smaller helpers look up toil rows, turn stored experience into player
 * levels, and swap what the player holds after clearing both hand anchors.
 */
using UnityEngine;
using Newtonsoft.Json;
using System;


public partial class Tools : MonoBehaviour
{
    /// <summary>
    /// Returns the new object, or null when the body prefab can't be loaded. NpcId, StructureId,
    /// SubjectId, MaterialId and the weapon and ornament ids are all used directly as list
    /// positions. Each table must therefore keep a row's Id equal to its index for this method to
    /// pick the same rows GenerateS finds by Id. WeaponRig, WeaponLeft and BackObj name transforms
    /// inside the prefab that attachments hang from.
    /// </summary>
    public static GameObject GenerateTWO(int MapId, int NpcId, Vector3 initial, float RotX, float RotY, float RotZ, string WeaponRig, string WeaponLeft, string BackObj, int ReBuildId = 0)
    {
        //以地图/NpcId，动画编号来确定加载什么资源包
        int a = NpcId;

        // b is the structure row position and c the Model row position for the body; c supplies
        // the prefab name, scale and controller below.
        int b = DataManager._Instance.worldnpc[a].StructureId;

        int c = DataManager._Instance.structure[b].SubjectId;

        // path is a member of Tools rather than a local, so the folder chosen here stays set after
        // the call. Types below 9 load from Obj/Npc/, Type 9 from Obj/Resource/, and Types above 9
        // from Obj/StaticObj/; e.g. Type 11 loads Obj/StaticObj/<Model name>.
        if (DataManager._Instance.worldnpc[a].Type < 9)
        {
            path = "Obj/Npc/";
        }
        else if (DataManager._Instance.worldnpc[a].Type == 9)
        {
            path = "Obj/Resource/";
        }
        else
        {
            path = "Obj/StaticObj/";
        }

        // The as cast gives null both when nothing exists at the path and when the asset is not a
        // GameObject. Nothing has been instantiated yet at that point, so the early return leaves
        // the scene unchanged.
        GameObject go = Resources.Load(path + DataManager._Instance.Model[c].Model) as GameObject;
        if (go == null)
        {
            return null;
        }

        // Instantiated with no parent, so local and world position, rotation and scale coincide
        // for obj.
        GameObject obj = GameObject.Instantiate(go);



        obj.transform.localPosition = initial;
        obj.transform.localRotation = Quaternion.Euler(RotX, RotY, RotZ);
        // Multiplies the prefab's own scale by the Model row's Scale, e.g. a prefab at (1,1,1)
        // with Scale 1.5 becomes (1.5,1.5,1.5). The ring offsets for enemies divide by this
        // result.
        obj.transform.localScale = new Vector3(obj.transform.localScale.x * DataManager._Instance.Model[c].Scale,
            obj.transform.localScale.y * DataManager._Instance.Model[c].Scale,
            obj.transform.localScale.z * DataManager._Instance.Model[c].Scale);


        //npc
        if (DataManager._Instance.worldnpc[a].Type == 6)
        {
            // Ordinary npcs (any Category except 7) get NpcMoveAi with Id, Type and Category
            // copied in before Init, so Init runs with them already set.
            if (DataManager._Instance.worldnpc[a].Category != 7)
            {
                obj.tag = "Npc";
                obj.layer = 22;
                obj.AddComponent<NpcMoveAi>();
                obj.GetComponent<NpcMoveAi>().Id = DataManager._Instance.worldnpc[a].Id;
                obj.GetComponent<NpcMoveAi>().Type = DataManager._Instance.worldnpc[a].Type;
                obj.GetComponent<NpcMoveAi>().Category = DataManager._Instance.worldnpc[a].Category;
                obj.GetComponent<NpcMoveAi>().Init();
            }
            else
            {
                // Category 7 is a shop npc: it gets a BoxCollider whose center is raised 0.5 on
                // local y and no movement component.
                obj.tag = "ShopNpc";
                obj.layer = 22;

                obj.AddComponent<BoxCollider>();
                obj.GetComponent<BoxCollider>().center = new Vector3(0.0f, 0.5f, 0.0f);

                obj.transform.position = initial;
            }

        }

        //scence1 敌人
        if (DataManager._Instance.worldnpc[a].Type == 7)
        {
            // Enemies and prey use layer 21; npcs, plant resources, boxes, buildings and fish use
            // layer 22.
            obj.tag = "Enemy";
            obj.layer = 21;
            obj.AddComponent<EnemyMoveAi>();
            obj.GetComponent<EnemyMoveAi>().Id = DataManager._Instance.worldnpc[a].Id;
            obj.GetComponent<EnemyMoveAi>().Type = DataManager._Instance.worldnpc[a].Type;
            obj.GetComponent<EnemyMoveAi>().Category = DataManager._Instance.worldnpc[a].Category;
            obj.GetComponent<EnemyMoveAi>().Init();
            // The JingJie prefab is created with obj.transform as parent, so the ring follows the
            // enemy's movement and turning.
            GameObject o = GameObject.Instantiate(Resources.Load("Obj/Npc/JingJie"), obj.transform) as GameObject;
            o.name = "Jsy";
            o.transform.name = "Jsy";

            // Offsets and x/z scale are divided by the enemy's scale so the ring keeps a fixed
            // world size. With scale 2, a local z of 0.75 puts it 1.5 world units out along the
            // enemy's z axis, and a local x of 1 gives a world width of 2. The y scale stays 1, so
            // height still grows with the enemy.
            if (obj.GetComponent<EnemyMoveAi>().Category == 2)
            {
                o.transform.localPosition = new Vector3(0.0f, 0.1f, 1.5f / obj.transform.localScale.z);
                o.transform.localScale = new Vector3(2 / obj.transform.localScale.x, 1f, 2.5f / obj.transform.localScale.z);
            }
            else
            {
                o.transform.localPosition = new Vector3(0.0f, 0.1f, 0.7f / obj.transform.localScale.z);
                o.transform.localScale = new Vector3(1.5f / obj.transform.localScale.x, 1f, 1.5f / obj.transform.localScale.z);
            }

            // Turned 180 degrees about y relative to the enemy.
            o.transform.localRotation = Quaternion.Euler(0, 180, 0);
            // The red tint has alpha 0.2. Renderer.material hands this ring its own material
            // instance, so setting _TintColor does not change other objects that share the
            // material asset.
            Color color = new Color(1, 0, 0, 0.2f);
            o.gameObject.GetComponent<Renderer>().material.SetColor("_TintColor", color);

        }

        //猎物
        if (DataManager._Instance.worldnpc[a].Type == 8)
        {
            obj.tag = "Prey";
            obj.layer = 21;

            // toil is the first toil row whose NpcId equals this npc's Id. toil.Id is read below,
            // so every Type 8, 9 and 12 npc needs such a row; with none the lookup returns null
            // and that read throws.
            Toil toil = PlayerToolsInteraction(DataManager._Instance.worldnpc[a].Id);
            obj.AddComponent<PreyMoveAi>();
            obj.GetComponent<PreyMoveAi>().Id = DataManager._Instance.worldnpc[a].Id;
            obj.GetComponent<PreyMoveAi>().Type = DataManager._Instance.worldnpc[a].Type;
            obj.GetComponent<PreyMoveAi>().Category = DataManager._Instance.worldnpc[a].Category;
            obj.GetComponent<PreyMoveAi>().PlantKind = true;
            obj.GetComponent<PreyMoveAi>().ToilId = toil.Id;
            obj.GetComponent<PreyMoveAi>().Init();
            GameObject o = GameObject.Instantiate(Resources.Load("Obj/Npc/JingJie"), obj.transform) as GameObject;
            o.name = "Jsy";
            o.transform.name = "Jsy";
            // This z offset of 0.7 is not divided by scale, so it grows with the prey: at scale 2
            // the ring sits 1.4 world units out, while its x/z size stays at 1.5 world units.
            o.transform.localPosition = new Vector3(0.0f, 0.1f, 0.7f);
            o.transform.localScale = new Vector3(1.5f / obj.transform.localScale.x, 1f, 1.5f / obj.transform.localScale.z);

            o.transform.localRotation = Quaternion.Euler(0, 180, 0);
            // Category 2 prey gets opaque blue (Color.blue has alpha 1); other prey get the same
            // translucent red as enemies.
            if (obj.GetComponent<PreyMoveAi>().Category == 2)
            {
                o.gameObject.GetComponent<Renderer>().material.SetColor("_TintColor", Color.blue);//敌对
            }
            else
            {
                Color color = new Color(1, 0, 0, 0.2f);     //猎物
                o.gameObject.GetComponent<Renderer>().material.SetColor("_TintColor", color);
            }
        }

        //植物资源
        if (DataManager._Instance.worldnpc[a].Type == 9)
        {
            obj.tag = "Res";
            obj.layer = 22;
            // Same toil lookup as for prey; a plant resource with no toil row throws at toil.Id.
            Toil toil = PlayerToolsInteraction(DataManager._Instance.worldnpc[a].Id);

            obj.AddComponent<BotanyInteraction>();
            obj.GetComponent<BotanyInteraction>().PlantKind = true;
            obj.GetComponent<BotanyInteraction>().Id = DataManager._Instance.worldnpc[a].Id;
            obj.GetComponent<BotanyInteraction>().Type = DataManager._Instance.worldnpc[a].Type;
            obj.GetComponent<BotanyInteraction>().Category = DataManager._Instance.worldnpc[a].Category;
            obj.GetComponent<BotanyInteraction>().ToilId = toil.Id;
            // ReBuildId reaches only plant resources here and Category 12 buildings below; fish
            // never receive it.
            obj.GetComponent<BotanyInteraction>().getintid = ReBuildId;
            obj.GetComponent<BotanyInteraction>().Init();
        }

        //盒子
        if (DataManager._Instance.worldnpc[a].Type == 10)
        {
            // Boxes and buildings both use BuildAi with Id, Type and Category copied in; no Init
            // call is made for them here.
            obj.tag = "Box";
            obj.layer = 22;

            obj.AddComponent<BuildAi>();
            obj.GetComponent<BuildAi>().Id = DataManager._Instance.worldnpc[a].Id;
            obj.GetComponent<BuildAi>().Type = DataManager._Instance.worldnpc[a].Type;
            obj.GetComponent<BuildAi>().Category = DataManager._Instance.worldnpc[a].Category;
        }

        //建筑物
        if (DataManager._Instance.worldnpc[a].Type == 11)
        {
            obj.tag = "Build";
            obj.layer = 22;

            obj.AddComponent<BuildAi>();
            obj.GetComponent<BuildAi>().Id = DataManager._Instance.worldnpc[a].Id;
            obj.GetComponent<BuildAi>().Type = DataManager._Instance.worldnpc[a].Type;
            obj.GetComponent<BuildAi>().Category = DataManager._Instance.worldnpc[a].Category;
            if (DataManager._Instance.worldnpc[a].Category == 12)
            {
                obj.GetComponent<BuildAi>().ReBuildId = ReBuildId;
            }

            // Category 19 relies on a MetroUD component already present on the prefab;
            // GetComponent returns null otherwise and the Init call throws.
            if (obj.GetComponent<BuildAi>().Category == 19)//地铁门
            {
                obj.GetComponent<MetroUD>().Init();
            }
        }


        //鱼
        if (DataManager._Instance.worldnpc[a].Type == 12)
        {
            obj.tag = "Fish";
            obj.layer = 22;
            Toil toil = PlayerToolsInteraction(DataManager._Instance.worldnpc[a].Id);

            obj.AddComponent<BotanyInteraction>();
            obj.GetComponent<BotanyInteraction>().PlantKind = true;
            obj.GetComponent<BotanyInteraction>().Id = DataManager._Instance.worldnpc[a].Id;
            obj.GetComponent<BotanyInteraction>().Type = DataManager._Instance.worldnpc[a].Type;
            obj.GetComponent<BotanyInteraction>().Category = DataManager._Instance.worldnpc[a].Category;
            obj.GetComponent<BotanyInteraction>().ToilId = toil.Id;

            obj.GetComponent<BotanyInteraction>().Init();
        }

        // Every spawned object, whatever its Type, must carry a Rigidbody. Making it kinematic
        // with all axes frozen keeps physics from moving or rotating it.
        obj.GetComponent<Rigidbody>().isKinematic = true;
        obj.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        // Motion names a controller under Resources/Animator/. A Model row whose Motion is null
        // keeps the prefab's own controller; when Motion is set, the prefab needs an Animator.
        if (DataManager._Instance.Model[c].Motion != null)
        {
            obj.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", DataManager._Instance.Model[c].Motion));
        }

        // The structure's Type picks the extra parts: 2 adds one clothing model from MaterialId,
        // and 3 adds up to three attachments (left weapon, right weapon, back ornament). An id of
        // 0 means that part is skipped.
        if (DataManager._Instance.structure[b].Type == 2)                   //服饰
        {

            if (DataManager._Instance.structure[b].MaterialId != 0)//材质
            {
                // Instantiated straight under obj at its origin with obj's world rotation. Its
                // local scale is the prefab scale times the Model Scale, and that is applied on
                // top of obj's already scaled transform.
                GameObject objs = GameObject.Instantiate(Resources.Load("Obj/Resource/" + DataManager._Instance.Model[DataManager._Instance.structure[b].MaterialId].Model), obj.transform) as GameObject;
                objs.transform.localPosition = Vector3.zero;
                objs.transform.rotation = obj.transform.rotation;
                objs.transform.localScale = objs.transform.localScale * DataManager._Instance.Model[DataManager._Instance.structure[b].MaterialId].Scale;
                if (DataManager._Instance.Model[DataManager._Instance.structure[b].MaterialId].Motion != null)
                {
                    objs.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", DataManager._Instance.Model[DataManager._Instance.structure[b].MaterialId].Motion));
                }
            }


        }
        else if (DataManager._Instance.structure[b].Type == 3)              //身体装备
        {
            if (DataManager._Instance.structure[b].LWeaponId != 0)
            {
                // Instantiated without a parent and then hung on the WeaponLeft transform.
                // Assigning transform.parent keeps the current world position, so the placement
                // that counts is the snap to the anchor's world position two lines down.
                GameObject objs = GameObject.Instantiate(Resources.Load("Obj/Weapon/" + DataManager._Instance.Model[DataManager._Instance.structure[b].LWeaponId].Model)) as GameObject;
                objs.transform.localPosition = Vector3.zero;
                // transform.Find matches a child name or a slash-separated path below obj. A
                // WeaponLeft that matches nothing returns null, and the next line throws.
                objs.transform.parent = obj.transform.Find(WeaponLeft);
                objs.transform.position = obj.transform.Find(WeaponLeft).transform.position;
                // Rotation is set in world space to the body's Euler angles, not relative to the
                // hand anchor.
                objs.transform.rotation = Quaternion.Euler(RotX, RotY, RotZ);
                // After parenting, the weapon keeps its world scale, so localScale already
                // compensates for the scale above the anchor. For example, a body at scale 2 and a
                // weapon prefab at 1 give a local 0.5; times Scale 1.5 that is 0.75 local, or 1.5
                // in the world.
                objs.transform.localScale = new Vector3(objs.transform.localScale.x * DataManager._Instance.Model[DataManager._Instance.structure[b].LWeaponId].Scale,
                                                           objs.transform.localScale.y * DataManager._Instance.Model[DataManager._Instance.structure[b].LWeaponId].Scale,
                                                           objs.transform.localScale.z * DataManager._Instance.Model[DataManager._Instance.structure[b].LWeaponId].Scale);
                if (DataManager._Instance.Model[DataManager._Instance.structure[b].LWeaponId].Motion != null)
                {
                    objs.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", DataManager._Instance.Model[DataManager._Instance.structure[b].LWeaponId].Motion));
                }
            }

            if (DataManager._Instance.structure[b].RWeaponId != 0)  //身体装配右武器
            {
                // Same steps as the left weapon, hung on the WeaponRig transform.
                GameObject objs = GameObject.Instantiate(Resources.Load("Obj/Weapon/" + DataManager._Instance.Model[DataManager._Instance.structure[b].RWeaponId].Model)) as GameObject;
                objs.transform.localPosition = Vector3.zero;
                objs.transform.parent = obj.transform.Find(WeaponRig);
                objs.transform.position = obj.transform.Find(WeaponRig).transform.position;
                objs.transform.rotation = Quaternion.Euler(RotX, RotY, RotZ);
                objs.transform.localScale = new Vector3(objs.transform.localScale.x * DataManager._Instance.Model[DataManager._Instance.structure[b].RWeaponId].Scale,
                                                         objs.transform.localScale.y * DataManager._Instance.Model[DataManager._Instance.structure[b].RWeaponId].Scale,
                                                         objs.transform.localScale.z * DataManager._Instance.Model[DataManager._Instance.structure[b].RWeaponId].Scale);
                if (DataManager._Instance.Model[DataManager._Instance.structure[b].RWeaponId].Motion != null)
                {
                    objs.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", DataManager._Instance.Model[DataManager._Instance.structure[b].RWeaponId].Motion));
                }
            }

            if (DataManager._Instance.structure[b].OrnamentId != 0) //身体装配后背物
            {
                // The back ornament loads from Obj/Back/ and is hung on the BackObj transform the
                // same way, with its world position snapped to that anchor.
                GameObject objs = GameObject.Instantiate(Resources.Load("Obj/Back/" + DataManager._Instance.Model[DataManager._Instance.structure[b].OrnamentId].Model)) as GameObject;
                objs.transform.parent = obj.transform.Find(BackObj);
                objs.transform.position = obj.transform.Find(BackObj).transform.position;
                objs.transform.rotation = Quaternion.Euler(RotX, RotY, RotZ);
                objs.transform.localScale = new Vector3(objs.transform.localScale.x * DataManager._Instance.Model[DataManager._Instance.structure[b].OrnamentId].Scale,
                                                        objs.transform.localScale.y * DataManager._Instance.Model[DataManager._Instance.structure[b].OrnamentId].Scale,
                                                        objs.transform.localScale.z * DataManager._Instance.Model[DataManager._Instance.structure[b].OrnamentId].Scale);
                if (DataManager._Instance.Model[DataManager._Instance.structure[b].OrnamentId].Motion != null)
                {
                    objs.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", DataManager._Instance.Model[DataManager._Instance.structure[b].OrnamentId].Motion));
                }
            }
        }
        // obj is returned even when its Type matched none of the branches above; such an object
        // has only its transform, Rigidbody and controller set.
        return obj;
    }
    /// <summary>
    /// Builds a shop npc (Category 7) or a shop car (Category 8) for the first worldnpc row whose
    /// Id equals NpcId. It finds the structure and Model rows by comparing Id fields, not by
    /// position. It returns null when no row has that Id, when the Category is neither 7 nor 8,
    /// when no structure or Model row matches, or when the prefab fails to load.
    /// </summary>
    public static GameObject GenerateS(int MapId, int NpcId, Vector3 initial, float RotX, float RotY, float RotZ, string WeaponRig, string WeaponLeft, string BackObj, int ReBuildId)
    {
        //以地图/NpcId，动画编号来确定加载什么资源包
        for (int s = 0; s < DataManager._Instance.worldnpc.Count; s++)
        {
            if (DataManager._Instance.worldnpc[s].Id == NpcId)
            {
                // ObjTag is a member of Tools, so it becomes "Npc" as soon as a row with this Id
                // is found, even if the call later returns null.
                ObjTag = "Npc";
                if (DataManager._Instance.worldnpc[s].Category == 7)
                {
                    string path = "Obj/Npc/";

                    // Only the first structure row with the matching Id is used. The inner Model
                    // loop either returns the built object or returns null, so later structure
                    // rows are never examined.
                    for (int g = 0; g < DataManager._Instance.structure.Count; g++)
                    {
                        if (DataManager._Instance.worldnpc[s].StructureId == DataManager._Instance.structure[g].Id)
                        {
                            for (int h = 0; h < DataManager._Instance.Model.Count; h++)
                            {
                                if (DataManager._Instance.structure[g].SubjectId == DataManager._Instance.Model[h].Id)
                                {
                                    GameObject go = Resources.Load(path + DataManager._Instance.Model[h].Model) as GameObject;
                                    if (go == null)
                                    {
                                        return null;
                                    }

                                    GameObject obj = GameObject.Instantiate(go);
                                    obj.transform.localPosition = initial;
                                    obj.transform.localRotation = Quaternion.Euler(RotX, RotY, RotZ);
                                    obj.transform.localScale = new Vector3(obj.transform.localScale.x * DataManager._Instance.Model[h].Scale,
                                        obj.transform.localScale.y * DataManager._Instance.Model[h].Scale,
                                        obj.transform.localScale.z * DataManager._Instance.Model[h].Scale);
                                    // Shop npcs get the ShopNpc tag, layer 22 and a ShopNpcMove
                                    // component, and no collider is added here.
                                    obj.tag = "ShopNpc";
                                    obj.layer = 22;

                                    obj.AddComponent<ShopNpcMove>();


                                    obj.transform.position = initial;
                                    obj.GetComponent<Rigidbody>().isKinematic = true;
                                    obj.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                                    if (DataManager._Instance.Model[h].Motion != null)
                                    {
                                        obj.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", DataManager._Instance.Model[h].Motion));
                                    }

                                    // Each attachment scans the whole Model list without breaking,
                                    // so every Model row whose Id equals LWeaponId is instantiated
                                    // and attached.
                                    if (DataManager._Instance.structure[g].LWeaponId != 0)
                                    {

                                        for (int w = 0; w < DataManager._Instance.Model.Count; w++)
                                        {
                                            if (DataManager._Instance.structure[g].LWeaponId == DataManager._Instance.Model[w].Id)
                                            {
                                                GameObject objs = GameObject.Instantiate(Resources.Load("Obj/Weapon/" + DataManager._Instance.Model[w].Model)) as GameObject;
                                                objs.transform.localPosition = Vector3.zero;
                                                // Same parent-then-snap placement as in GenerateTWO:
                                                // the parent assignment keeps world values, then the
                                                // position is moved onto the anchor and the world
                                                // rotation is set to the body's angles.
                                                objs.transform.parent = obj.transform.Find(WeaponLeft);
                                                objs.transform.position = obj.transform.Find(WeaponLeft).transform.position;
                                                objs.transform.rotation = Quaternion.Euler(RotX, RotY, RotZ);
                                                objs.transform.localScale = new Vector3(objs.transform.localScale.x * DataManager._Instance.Model[w].Scale,
                                                                                           objs.transform.localScale.y * DataManager._Instance.Model[w].Scale,
                                                                                           objs.transform.localScale.z * DataManager._Instance.Model[w].Scale);
                                                if (DataManager._Instance.Model[w].Motion != null)
                                                {
                                                    objs.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", DataManager._Instance.Model[w].Motion));
                                                }
                                            }
                                        }
                                    }

                                    if (DataManager._Instance.structure[g].RWeaponId != 0)  //身体装配右武器
                                    {

                                        for (int d = 0; d < DataManager._Instance.Model.Count; d++)
                                        {
                                            if (DataManager._Instance.structure[g].RWeaponId == DataManager._Instance.Model[d].Id)
                                            {
                                                GameObject objs = GameObject.Instantiate(Resources.Load("Obj/Weapon/" + DataManager._Instance.Model[d].Model)) as GameObject;
                                                objs.transform.localPosition = Vector3.zero;
                                                objs.transform.parent = obj.transform.Find(WeaponRig);
                                                objs.transform.position = obj.transform.Find(WeaponRig).transform.position;
                                                objs.transform.rotation = Quaternion.Euler(RotX, RotY, RotZ);
                                                objs.transform.localScale = new Vector3(objs.transform.localScale.x * DataManager._Instance.Model[d].Scale,
                                                                                         objs.transform.localScale.y * DataManager._Instance.Model[d].Scale,
                                                                                         objs.transform.localScale.z * DataManager._Instance.Model[d].Scale);
                                                if (DataManager._Instance.Model[d].Motion != null)
                                                {
                                                    objs.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", DataManager._Instance.Model[d].Motion));
                                                }
                                            }
                                        }

                                    }

                                    if (DataManager._Instance.structure[g].OrnamentId != 0) //身体装配后背物
                                    {
                                        // This loop variable c is a fresh local for the ornament
                                        // scan; the search again attaches every Model row whose Id
                                        // matches OrnamentId.
                                        for (int c = 0; c < DataManager._Instance.Model.Count; c++)
                                        {
                                            if (DataManager._Instance.structure[g].OrnamentId == DataManager._Instance.Model[c].Id)
                                            {
                                                GameObject objs = GameObject.Instantiate(Resources.Load("Obj/Back/" + DataManager._Instance.Model[c].Model)) as GameObject;
                                                objs.transform.parent = obj.transform.Find(BackObj);
                                                objs.transform.position = obj.transform.Find(BackObj).transform.position;
                                                objs.transform.rotation = Quaternion.Euler(RotX, RotY, RotZ);
                                                objs.transform.localScale = new Vector3(objs.transform.localScale.x * DataManager._Instance.Model[c].Scale,
                                                                                        objs.transform.localScale.y * DataManager._Instance.Model[c].Scale,
                                                                                        objs.transform.localScale.z * DataManager._Instance.Model[c].Scale);
                                                if (DataManager._Instance.Model[c].Motion != null)
                                                {
                                                    objs.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", DataManager._Instance.Model[c].Motion));
                                                }
                                            }
                                        }
                                    }


                                    // Returns after the first Model row whose Id equals SubjectId.
                                    return obj;
                                }

                            }
                            // Reached when no Model row's Id equals the structure's SubjectId.
                            return null;

                        }
                    }
                }


                // Category 8 follows the same lookup, but loads the prefab from Obj/Car/ and gives
                // it a ShopCar instead of ShopNpcMove.
                if (DataManager._Instance.worldnpc[s].Category == 8)
                {
                    string path = "Obj/Car/";

                    for (int g = 0; g < DataManager._Instance.structure.Count; g++)
                    {
                        if (DataManager._Instance.worldnpc[s].StructureId == DataManager._Instance.structure[g].Id)
                        {
                            for (int h = 0; h < DataManager._Instance.Model.Count; h++)
                            {
                                if (DataManager._Instance.structure[g].SubjectId == DataManager._Instance.Model[h].Id)
                                {
                                    GameObject go = Resources.Load(path + DataManager._Instance.Model[h].Model) as GameObject;
                                    if (go == null)
                                    {
                                        return null;
                                    }

                                    GameObject obj = GameObject.Instantiate(go);
                                    obj.transform.localPosition = initial;
                                    obj.transform.localRotation = Quaternion.Euler(RotX, RotY, RotZ);
                                    obj.transform.localScale = new Vector3(obj.transform.localScale.x * DataManager._Instance.Model[h].Scale,
                                        obj.transform.localScale.y * DataManager._Instance.Model[h].Scale,
                                        obj.transform.localScale.z * DataManager._Instance.Model[h].Scale);
                                    obj.tag = "ShopNpc";
                                    obj.layer = 22;

                                    obj.AddComponent<ShopCar>();
                                    // ShopCar.NpcID takes the structure's LWeaponId, and Init runs
                                    // immediately after.
                                    obj.GetComponent<ShopCar>().NpcID = DataManager._Instance.structure[g].LWeaponId;
                                    obj.GetComponent<ShopCar>().Init();

                                    obj.transform.position = initial;
                                    obj.GetComponent<Rigidbody>().isKinematic = true;
                                    obj.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                                    if (DataManager._Instance.Model[h].Motion != null)
                                    {
                                        obj.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", DataManager._Instance.Model[h].Motion));
                                    }
                                    // A rider is added only when RWeaponId is set and the car
                                    // table gives a non-empty Hang name for the structure's Car
                                    // id. Hang names the car child the rider is parented to; with
                                    // no matching car row, str stays empty and the car is returned
                                    // without a rider.
                                    if (DataManager._Instance.structure[g].RWeaponId != 0)
                                    {

                                        string str = "";

                                        for (int c = 0; c < DataManager._Instance.car.Count; c++)
                                        {
                                            if (DataManager._Instance.car[c].Id == DataManager._Instance.structure[g].Car)
                                            {
                                                str = DataManager._Instance.car[c].Hang;
                                                break;
                                            }
                                        }

                                        if (str != "")
                                        {
                                            for (int d = 0; d < DataManager._Instance.Model.Count; d++)
                                            {
                                                if (DataManager._Instance.structure[g].RWeaponId == DataManager._Instance.Model[d].Id)
                                                {
                                                    // The rider model loads from Obj/Npc/ and must carry
                                                    // a Rigidbody and an Animator. It is frozen like the
                                                    // car, so it moves only through its parent.
                                                    GameObject objs = GameObject.Instantiate(Resources.Load("Obj/Npc/" + DataManager._Instance.Model[d].Model)) as GameObject;
                                                    objs.GetComponent<Rigidbody>().isKinematic = true;
                                                    objs.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                                                    // SetParent keeps the world transform by default.
                                                    // The following lines then snap the rider onto the
                                                    // Hang child's position and the car's rotation.
                                                    objs.transform.SetParent(obj.transform.Find(str).gameObject.transform);
                                                    objs.transform.position = obj.transform.Find(str).gameObject.transform.position;
                                                    objs.transform.rotation = obj.transform.rotation;
                                                    objs.AddComponent<CarNpc>();


                                                    objs.transform.localScale = new Vector3(objs.transform.localScale.x * DataManager._Instance.Model[d].Scale,
                                                                                             objs.transform.localScale.y * DataManager._Instance.Model[d].Scale,
                                                                                             objs.transform.localScale.z * DataManager._Instance.Model[d].Scale);
                                                    if (DataManager._Instance.Model[d].Motion != null)
                                                    {
                                                        objs.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", DataManager._Instance.Model[d].Motion));
                                                    }
                                                    // Ride is a bool parameter expected on the rider's
                                                    // controller, set once when the rider is made.
                                                    objs.GetComponent<Animator>().SetBool("Ride", true);

                                                    // In this branch the back ornament goes on the
                                                    // rider, found under the rider's own BackObj
                                                    // transform, not under the car.
                                                    if (DataManager._Instance.structure[g].OrnamentId != 0) //身体装配后背物
                                                    {
                                                        for (int c = 0; c < DataManager._Instance.Model.Count; c++)
                                                        {
                                                            if (DataManager._Instance.structure[g].OrnamentId == DataManager._Instance.Model[c].Id)
                                                            {
                                                                GameObject objss = GameObject.Instantiate(Resources.Load("Obj/Back/" + DataManager._Instance.Model[c].Model)) as GameObject;
                                                                objss.transform.parent = objs.transform.Find(BackObj);
                                                                objss.transform.position = objs.transform.Find(BackObj).transform.position;
                                                                objss.transform.rotation = Quaternion.Euler(RotX, RotY, RotZ);
                                                                objss.transform.localScale = new Vector3(objss.transform.localScale.x * DataManager._Instance.Model[c].Scale,
                                                                                                        objss.transform.localScale.y * DataManager._Instance.Model[c].Scale,
                                                                                                        objss.transform.localScale.z * DataManager._Instance.Model[c].Scale);
                                                                if (DataManager._Instance.Model[c].Motion != null)
                                                                {
                                                                    objss.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", DataManager._Instance.Model[c].Motion));
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // ShopCar.Npc keeps a reference to the rider. The
                                                    // break stops the scan at the first Model row
                                                    // matching RWeaponId, so at most one rider is
                                                    // created.
                                                    obj.GetComponent<ShopCar>().Npc = objs;

                                                    break;
                                                }
                                            }

                                        }

                                    }
                                    // The car is returned whether or not a rider was attached.
                                    return obj;
                                }

                            }
                            return null;

                        }
                    }
                }

                // Ends the search at the first row with this Id, so later rows sharing the Id are
                // never tried. Also reached when that row's Category is neither 7 nor 8, or when
                // no structure row matched; the method then returns null.
                break;
            }
        }

        return null;
    }

    /// <summary>
    /// Linear scan of the toil table that returns the first row whose NpcId equals the given value,
    /// or null when none does.
    /// </summary>
    public static Toil PlayerToolsInteraction(int str)//根据ID查找互动表
    {
        for (int i = 0; i < DataManager._Instance.toil.Count; i++)
        {
            if (DataManager._Instance.toil[i].NpcId == (str))
            {
                return DataManager._Instance.toil[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Same linear scan as PlayerToolsInteraction, but matched against the toil row's own Id.
    /// </summary>
    public static Toil PlayerToil(int ID)                       //根据ID查找互动表
    {
        for (int i = 0; i < DataManager._Instance.toil.Count; i++)
        {
            if (DataManager._Instance.toil[i].Id == ID)
            {
                return DataManager._Instance.toil[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Turns the experience already stored in AcctonArchive[0] into levels; no other archive entry
    /// is touched. For example, Exp 130, MaxExp 100 and LV 3 become Exp 30 and LV 4. If the level 4
    /// row has Exp 150, z becomes 30 - 150 = -120 and the loop stops.
    /// </summary>
    public static void PlayerIncreaseExp()
    {

        // At or above MaxLV the method returns before UpdateAccount, so nothing is saved.
        if (UiManager._Instance.playerdata.AcctonArchive[0].LV >= UiManager._Instance.playerdata.AcctonArchive[0].MaxLV)
        {
            return;
        }

        int z = UiManager._Instance.playerdata.AcctonArchive[0].Exp - UiManager._Instance.playerdata.AcctonArchive[0].MaxExp;

        // z is the surplus over the current threshold. While it is 0 or more another level is
        // earned, so a large Exp can cross several levels in one call.
        while (z >= 0)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].Exp -= UiManager._Instance.playerdata.AcctonArchive[0].MaxExp;

            UiManager._Instance.playerdata.AcctonArchive[0].LV++;
            // UpLv runs after LV is raised but before the new maximums are loaded, so it sees the
            // new level with the old MaxExp, MaxHp and MaxPlayerPower.
            UpLv();
            //提升人物属性

            Level LV = PlayerLvMaxExp(UiManager._Instance.playerdata.AcctonArchive[0].LV);

            UiManager._Instance.playerdata.AcctonArchive[0].MaxExp = LV.Exp;
            UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower = LV.Ep;
            UiManager._Instance.playerdata.AcctonArchive[0].MaxHp = LV.Hp;
            UiManager._Instance.playerdata.AcctonArchive[0].MaxExp = LV.Exp;
            // Hp is refilled to the new MaxHp for each level gained.
            UiManager._Instance.playerdata.AcctonArchive[0].Hp = UiManager._Instance.playerdata.AcctonArchive[0].MaxHp;
            // Reaching MaxLV drops any leftover experience, e.g. a surplus of 40 becomes 0, and z
            // = -1 ends the loop.
            if (UiManager._Instance.playerdata.AcctonArchive[0].LV >= UiManager._Instance.playerdata.AcctonArchive[0].MaxLV)
            {
                UiManager._Instance.playerdata.AcctonArchive[0].Exp = 0;
                z = -1;
            }
            else
            {
                z = UiManager._Instance.playerdata.AcctonArchive[0].Exp - UiManager._Instance.playerdata.AcctonArchive[0].MaxExp;
            }

        }

        // UpdateAccount runs once with DataManager._Instance.Curret after all levels are applied,
        // and also when no level was gained.
        UpdateAccount(DataManager._Instance.Curret);





    }

    /// <summary>
    /// Rebuilds what the player holds from AcctonArchive[0]. Unless isplayerMount is 1, which
    /// leaves everything as it is, every branch first clears both hand anchors through PutDownHold
    /// and then attaches a weapon or a tool if one is selected.
    /// </summary>
    public static void PlayerHold()
    {
        if (UiManager._Instance.isplayerMount == 1) { return; }
        if (UiManager._Instance.playerdata.AcctonArchive[0].Tool == 0) //装备兵器
        {

            // With Tool 0, a Weapon value of 1 leaves the hands empty; any other Weapon value is
            // passed to HoldWeapon.
            if (UiManager._Instance.playerdata.AcctonArchive[0].Weapon == 1)
            {
                PutDownHold();

            }
            else
            {
                PutDownHold();
                HoldWeapon(UiManager._Instance.playerdata.AcctonArchive[0].Weapon);
                //拿出对应的武器，之前拿的放下;                
            }

        }
        else if (UiManager._Instance.playerdata.AcctonArchive[0].Tool == 1)   //装备双手
        {
            // Tool 1 leaves both hands empty.
            PutDownHold();
        }
        else
        {
            // Any Tool value other than 0 or 1 is passed to HoldTool after the hands are cleared.
            PutDownHold();
            HoldTool(UiManager._Instance.playerdata.AcctonArchive[0].Tool);
        }
    }

    /// <summary>
    /// Destroys every child of the player's Body/WeaponLeft and Body/WeaponRig transforms.
    /// Object.Destroy takes effect only at the end of the frame, so childCount stays the same
    /// during each loop and the index reaches every child.
    /// </summary>
    public static void PutDownHold()
    {
        // WeaponLeft and WeaponRig come from UiManager and must name transforms under the player's
        // Body child; if either Find returns null, the loop throws.
        for (int i = 0; i < UiManager._Instance.player.transform.Find("Body").transform.Find(UiManager._Instance.WeaponLeft).childCount; i++)
        {
            Destroy(UiManager._Instance.player.transform.Find("Body").transform.Find(UiManager._Instance.WeaponLeft).GetChild(i).gameObject);
        }

        for (int i = 0; i < UiManager._Instance.player.transform.Find("Body").transform.Find(UiManager._Instance.WeaponRig).childCount; i++)
        {
            Destroy(UiManager._Instance.player.transform.Find("Body").transform.Find(UiManager._Instance.WeaponRig).GetChild(i).gameObject);
        }
    }
}
