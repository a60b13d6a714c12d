/*
 * Holds static helpers used across the game, shared through one MonoBehaviour: text save and load
 * under the AccountStr folder, MD5 signing strings, a framed byte-packet format, and lookups into
 * DataManager._Instance's tables. Generate walks the Object, structure and Model rows to build a
 * spawned entity. It instantiates a wrapper prefab and the model inside it, then hands the model
 * to crash to copy stats and to Conceal to add MeshConceal parts. The static fields path, ObjTag
 * and Temp carry state between those steps and stay set after the call returns. The account
 * helpers find the current entry by AcctonDataId and edit DataManager's lists in memory; only
 * UpdateAccount writes a file, through Save. DecodePackets reads back exactly the frame
 * EncodePacket builds.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;

public partial class Tools : MonoBehaviour
{
    /// <summary>
    /// Model object most recently built by Generate; the Body, weapon and back attachments below
    /// are parented through this field, and it keeps pointing at that object after Generate
    /// returns.
    /// </summary>
    public static GameObject Temp;
    /// <summary>
    /// Resources folder prefix chosen by Generate from the object's Type; a Type outside 1 to 5
    /// assigns nothing, so the prefix from an earlier call is reused.
    /// </summary>
    public static string path;
    /// <summary>
    /// Tag name chosen by Generate together with path; the tags actually applied to the spawned
    /// objects are set again further down in Generate.
    /// </summary>
    public static string ObjTag;

    // 讀檔
    public static string LoadFile(string infoPath)
    {
        // The local path hides the static path field, so loading never touches Generate's prefix;
        // infoPath is resolved under AccountStr, the same base Save uses, so a Save then LoadFile
        // with the same name round-trips.
        string path = Path.Combine(AccountStr, infoPath);
        // A missing file gives null rather than an empty string, so callers must test for null
        // before parsing.
        if (File.Exists(path))
        {
            // StreamReader detects a UTF-8 byte-order mark and strips it, so text written by
            // either branch of Save reads back identically.
            StreamReader sr = new StreamReader(path);
            string info = sr.ReadToEnd();
            sr.Close();
            return info;
        }
        else
        {
            return null;
        }
    }
    // 存檔
    public static void Save(string infoPath, string informatin)
    {
        string path = Path.Combine(AccountStr, infoPath);
        if (!File.Exists(path))
        {
            // New-file branch: a StreamWriter given Encoding.UTF8 writes a byte-order mark first,
            // while File.CreateText in the other branch writes none; LoadFile reads both the same.
            FileStream fs = new FileStream(path, FileMode.OpenOrCreate);
            StreamWriter streamWriter = new StreamWriter(fs, Encoding.UTF8);
            streamWriter.Write(informatin);
            streamWriter.Flush();
            streamWriter.Close();
            fs.Close();
        }
        else // 同檔名檔案覆寫
        {
            // CreateText truncates the existing file, so a shorter new text leaves no tail of the
            // old content behind.
            StreamWriter information = File.CreateText(path);
            information.Write(informatin);
            information.Flush();
            information.Close();
            information.Dispose();
        }

    }

    /// <summary>更新玩家帳號資料</summary>
    public static void UpdateAccount(AcctonModel ACC)
    {
        // 3.要修改目標轉回Json格式    
        for (int i = 0; i < DataManager._Instance.acc.Count; i++)
        {         
            // Matches on Account; the first match is replaced by the passed object, and when no
            // entry matches nothing is changed and no file is written.
            if (DataManager._Instance.acc[i].Account==ACC.Account)
            {
                DataManager._Instance.acc[i] = ACC;
                // The whole account list is serialized, not just the changed entry, so the file
                // always holds every account currently in memory.
                string jsonStr = JsonConvert.SerializeObject(DataManager._Instance.acc);

                // Resolved by Save under AccountStr, overwriting the previous list file if one
                // exists.
                Save("Accout.txt", jsonStr);
                return;
            }
           
        }
    }
    /// <summary>
    /// 強制?將?物?設為?上
    /// </summary>
    /// <param name="panel">物</param>
    public static void ChangeLayer(GameObject panel)
    {
        // Moves the object to the end of its parent's child list; for Unity UI the last sibling is
        // drawn over the others.
        panel.transform.SetAsLastSibling();
    }

    #region 靜??布
    /// <summary>??hash
    /// 類型:public
    /// 方法: Encryption()
    /// 功能:?密
    /// 參?:
    ///     d:聲明必?hash的字符串信息
    ///     t:聲明?前時?(13位)
    ///     v:聲明?前?本號, 默?"v1"
    ///     p:聲明?前平?(Android,iOS,Windows), 默?"Android"
    ///     k:??算法的key,(由后?提供 每??后都需要更新)
    /// 返回:??hash
    /// </summary>
    public static string Encryption(string d, long t, string v = "v1", string p = "Android", string k = "YOUR_SIGNING_KEY")
    {
        // Hashes the fields in the order p, v, d, t, k with t written as its decimal digits, then
        // lowercases the hex; e.g. p "Android", v "v1", d "abc", t 123 hashes "Androidv1abc123"
        // followed by k, giving 32 lowercase hex characters.
        return GreateMD5(p + v + d + t + k).ToLower();
    }

    /// <summary>??hash
    /// 類型:public
    /// 方法: ReEncryption()
    /// 功能:?密
    /// 參?:
    ///     d:聲明必?hash的字符串信息
    ///     t:聲明?前時?(13位)
    ///     v:聲明?前?本號, 默?"v1"
    ///     k:??算法的key,(由后?提供 每??后都需要更新)
    /// 返回:??hash
    /// </summary>
    public static string ReEncryption(string d, long t, string v = "v1", string k = "YOUR_SIGNING_KEY")
    {
        // Leaves out the platform and does not lowercase, so this returns GreateMD5's uppercase
        // hex and never equals Encryption's output for the same d, t and v.
        return GreateMD5(v + d + t + k);
    }

    /// <summary>獲取時間戳
    /// 類型:public
    /// 方法: GetTimestamp()
    /// 功能:獲取時間戳
    /// 參?:無
    /// 返回:返回時間戳(13位)
    /// </summary>
    public static long GetTimestamp()
    {
        TimeSpan span;
        // Unix epoch in UTC; both ends are UTC, so the difference does not depend on the device's
        // time zone.
        DateTime starTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        DateTime currTime = (DateTime.UtcNow);
        span = currTime - starTime;
        // Whole milliseconds since the epoch, with the cast dropping the fraction; this is the
        // value the t parameter of Encryption and ReEncryption expects.
        return (long)span.TotalMilliseconds;
    }

    /// <summary>生成文件MD5
    /// 類型:public
    /// 方法: GetFileMd5()
    /// 功能:生成文件MD5
    /// 參?:文件路徑
    /// 返回:MD5值
    /// </summary>
    public static string GetFileMd5(string filePath)
    {
        // FileMode.Open throws when the file does not exist; the hash is computed over the stream,
        // so the file is not loaded into one array first.
        FileStream fs = new FileStream(filePath, FileMode.Open);
        byte[] md5bytes = new MD5CryptoServiceProvider().ComputeHash(fs);
        fs.Close();
        StringBuilder md5str = new StringBuilder();
        for (int i = 0; i < md5bytes.Length; i++)
        {
            // Lowercase "x2" gives two hex digits per byte, 32 characters for the 16-byte MD5,
            // unlike GreateMD5 which produces uppercase.
            md5str.Append(md5bytes[i].ToString("x2"));
        }
        return md5str.ToString();
    }

    /// <summary>MD5加密
    /// 類型:public
    /// 方法: GreateMD5()
    /// 功能:MD5加密
    /// 參?:要加密的?符串
    /// 返回: 生成的MD5字符串
    /// </summary>
    public static string GreateMD5(string msg)
    {
        // The using block disposes the MD5 instance on return, including the early return inside
        // it.
        using (MD5 md5 = MD5.Create())
        {
            // UTF-8 is used, so any non-ASCII character is hashed as its multi-byte UTF-8 form,
            // and the other side must encode the same way to get a matching digest.
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(msg);//將String轉換為的字節數組
            byte[] data = md5.ComputeHash(bytes);//使用MD5Shard?希算法計算指定字節數組的???希??
            StringBuilder sBuild = new StringBuilder();//初始化 System.Text.StringBuilder 類的?一個新實例
            for (int i = 0; i < data.Length; i++)//循環計算哈希數據的每一個字節
            {
                // "X2" yields uppercase digits, so 16 hash bytes become a 32-character uppercase
                // string; Encryption lowercases it, ReEncryption does not.
                sBuild.Append(data[i].ToString("X2"));//格式化哈希字符? 
            }
            return sBuild.ToString();
        }
    }
    /// <summary>
    /// 封包．自定?算法(?取一些位?上?密?本．staticHead.length+2=8)
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static byte[] EncodePacket(byte[] data)
    {
        // Frame layout is a 4-byte int 10 as marker, a 4-byte payload length, then the payload,
        // both ints little-endian; e.g. 3 bytes of data give 11 bytes starting 0A 00 00 00 03 00
        // 00 00.
        using (MemoryStream memStream = new MemoryStream())
        using (BinaryWriter bw = new BinaryWriter(memStream))
        {
            bw.Write(10);               //添加靜???
            bw.Write(data.Length);      //添加?度
            bw.Write(data);             //添加?容
            Byte[] ret = new Byte[memStream.Length];
            // GetBuffer can return a backing array larger than what was written, so only the first
            // Length bytes are copied out.
            Buffer.BlockCopy(memStream.GetBuffer(), 0, ret, 0, (int)memStream.Length);
            return ret;
        }
    }
    /// <summary>
    /// 解析封包
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static byte[] DecodePackets(ref List<byte> data)
    {
        // Fewer than 8 bytes cannot hold a marker plus a length, so null is returned and the list
        // is left as it is, still holding the partial data.
        if (data.Count < 8)
        {
            return null;
        }
        else
        {
            // Parsing runs on a copy of the list, so the caller's buffer changes only when a whole
            // packet is taken out.
            using (MemoryStream memStream = new MemoryStream(data.ToArray()))
            using (BinaryReader br = new BinaryReader(memStream))
            {
                //查找頁眉
                int packHead = 0;
                // Scans for the marker one byte at a time: each pass reads four bytes, then steps
                // back three, a net move of one byte; e.g. for 0A 00 00 00 05 00 00 00 the first
                // read gives 10, Position goes 4 then 1, and the loop ends.
                while (true)
                {
                    if (packHead == 0xA)//頁眉
                        break;


                    // Fewer than 4 unread bytes means no marker was found; null is returned and
                    // the list keeps every byte for the next call.
                    if (memStream.Length - memStream.Position < 4)//?前?存的字?小于4  ?明已近?有包了... 
                        return null;
                    else
                        packHead = br.ReadInt32();
                    // After this step Position sits one byte past where the int just read began,
                    // so the next read starts at the following byte.
                    memStream.Position -= 3;//每回移?3位往後找
                }

                //前移3位
                memStream.Position += 3;
                //存在四位 int 表示包長度
                if (memStream.Length - memStream.Position < 4)
                    return null;
                //包尺寸
                Int32 length = br.ReadInt32();

                // Bytes that remain after the length field, covering this payload plus anything
                // that followed it.
                int remnant = (int)(memStream.Length - memStream.Position);//?取完?度信息后,流中剩余的字符串

                // Payload not fully received yet: null is returned and the list is untouched, so
                // the same frame is parsed again once more bytes are appended.
                if (length > remnant) //沒有足?長度的包
                    return null;

                // Takes exactly the payload length; e.g. with 5 as the length and 9 bytes
                // remaining, 5 are returned and 4 stay behind.
                Byte[] packet = br.ReadBytes(length);//??要的封包

                int remLen = remnant - length;//?算剩余的?度
                // Everything after this payload is kept; bytes skipped before the marker are not
                // copied, so they leave the buffer here.
                byte[] remdata = br.ReadBytes(remLen);//??剩余的bytes之後放?list中等待下一次迭代
                // The ref list works as the receive buffer: it is replaced by the leftover bytes,
                // so calling again until null drains every complete frame it holds.
                data.Clear();
                data.AddRange(remdata);
                return packet;
            }
        }
    }

    /// <summary>ByteArray[]轉?十六進制字符串
    /// 類型:public
    /// 方法: ByteArrayToHexString()
    /// 功能:ByteArray[]轉?十六進制字符串
    /// 參?:
    ///     data:需要被?換的數據
    /// 返回:返回? 十六進制字符串
    /// </summary>
    public static string ByteArrayToHexString(byte[] data)
    {
        // Each byte takes three characters, two hex digits and a space, including after the last
        // byte; e.g. {0x0A, 0xFF} becomes "0A FF " after ToUpper.
        StringBuilder sb = new StringBuilder(data.Length * 3);
        foreach (byte b in data)
            sb.Append(Convert.ToString(b, 16).PadLeft(2, '0').PadRight(3, ' '));
        return sb.ToString().ToUpper();
    }
    #endregion

    public static void MaterColor(GameObject go)
    {
    }
    public static void MaterColorEntity(GameObject go)
    {
    }

    // Generator
    public static GameObject Generate(int te, int str, Vector3 initial, float RotX, float RotY, float RotZ, string WeaponRig, string WeaponLeft, string BackObj)
    {
        // Find the corresponding Id object
        for (int i = 0; i < DataManager._Instance.Object.Count; i++)
        {
            // Finds the Object row whose id equals str; an Object whose structure or model cannot
            // be resolved lets the loop go on to later rows with the same id.
            if (DataManager._Instance.Object[i].id == str)
            {
                // Player
                if (DataManager._Instance.Object[i].Type == 1)
                {
                    // Sequential ifs on Type pick the Resources folder and tag; Type 4 with
                    // Category 10 is farmland, other Type 4 rows are buildings.
                    path = "Obj/Player/";
                    ObjTag = "Player";

                }
                // NPC
                if (DataManager._Instance.Object[i].Type == 2)
                {
                    path = "Obj/Npc/";
                    ObjTag = "Role";

                }
                // Creature
                if (DataManager._Instance.Object[i].Type == 3)
                {
                    path = "Obj/Resource/";
                    ObjTag = "Source";

                }
                // Buildings
                if (DataManager._Instance.Object[i].Type == 4)
                {
                    path = "Obj/StaticObj/";
                    // Farmland
                    if (DataManager._Instance.Object[i].Category == 10)
                    {
                        ObjTag = "Farm";
                    }
                    else
                    {
                        ObjTag = "BuildD";
                    }

                }
                // Box
                if (DataManager._Instance.Object[i].Type == 5)
                {
                    path = "Obj/StaticObj/";
                    ObjTag = "Box";

                }

                // Find the corresponding object via the object Id in structure
                for (int f = 0; f < DataManager._Instance.structure.Count; f++)
                {

                    // Joins the Object row to its structure through StructureId, then the
                    // structure to its model through SubjectId.
                    if (DataManager._Instance.Object[i].StructureId == DataManager._Instance.structure[f].Id)
                    {

                        // Traverse the models
                        for (int j = 0; j < DataManager._Instance.Model.Count; j++)
                        {
                            // If found, set the info
                            if (DataManager._Instance.structure[f].SubjectId == DataManager._Instance.Model[j].Id)
                            {
                                // Instantiate parent object                                
                                GameObject temp = (GameObject)GameObject.Instantiate(Resources.Load("Obj/StaticObj/Architecture") as GameObject);
                                temp.name = "BuildD";
                                temp.transform.name = "BuildD";
                                temp.layer = 16;
                                // The wrapper has no parent here, so its local position is also
                                // its world position.
                                temp.transform.localPosition = initial;
                                temp.transform.rotation = Quaternion.Euler(RotX, RotY, RotZ);

                                // Build building size
                                GameObject building = temp.transform.Find("BuildingSize").gameObject;
                                building.name = "BuildingSize";
                                building.transform.name = "BuildingSize";
                                building.transform.localPosition = new Vector3(0, 0.025f, 0);
                                // Footprint scaled to the object's area with zero depth; e.g.
                                // AreaX 3 and AreaY 2 give scale (3, 2, 0), so the 1.98-unit
                                // collider below spans 5.94 by 3.96 units.
                                building.transform.localScale = new Vector3(DataManager._Instance.Object[i].AreaX, DataManager._Instance.Object[i].AreaY, 0);
                                building.AddComponent<BoxCollider>();
                                building.GetComponent<BoxCollider>().isTrigger = true;
                                building.GetComponent<BoxCollider>().size = new Vector3(1.98f, 1.98f, 0f);
                                // Texture tiling follows the same area so the texture repeats once
                                // per unit of footprint when the renderer is shown; the renderer
                                // is switched off on the next line, leaving only the trigger.
                                building.GetComponent<Renderer>().material.mainTextureScale = new Vector2(DataManager._Instance.Object[i].AreaX, DataManager._Instance.Object[i].AreaY);
                                building.GetComponent<MeshRenderer>().enabled = false;

                                // Instantiate child object, which is the real object
                                GameObject temp2 = (GameObject)GameObject.Instantiate(Resources.Load(path + DataManager._Instance.Model[j].Model), temp.transform) as GameObject;
                                temp2.transform.localPosition = new Vector3(0, 0.05f, 0);
                                temp2.transform.localRotation = Quaternion.Euler(0, 0, 0);
                                temp2.name = "Build";
                                temp2.transform.name = "Build";
                                // Added here because every GetComponent<ObjectControlManager> call
                                // below, and in crash, depends on it.
                                temp2.AddComponent<ObjectControlManager>();
                                // Both the model and its wrapper get the same tag, following the
                                // same Type and Category rules as ObjTag; Unity throws if a tag is
                                // not defined in the project.
                                if (DataManager._Instance.Object[i].Type == 1)//Player
                                {
                                    temp2.tag = "Player";
                                    temp2.transform.parent.tag = "Player";
                                }
                                if (DataManager._Instance.Object[i].Type == 2)// NPC
                                {
                                    temp2.tag = "Role";
                                    temp2.transform.parent.tag = "Role";
                                }
                                if (DataManager._Instance.Object[i].Type == 3)// Creature
                                {
                                    temp2.tag = "Source";
                                    temp2.transform.parent.tag = "Source";
                                }
                                if (DataManager._Instance.Object[i].Type == 4 && DataManager._Instance.Object[i].Category != 10)// Building
                                {
                                    temp2.tag = "BuildD";
                                    temp2.transform.parent.tag = "BuildD";
                                }
                                if (DataManager._Instance.Object[i].Type == 4 && DataManager._Instance.Object[i].Category == 10)// Farmland
                                {
                                    temp2.tag = "Farm";
                                    temp2.transform.parent.tag = "Farm";
                                }
                                if (DataManager._Instance.Object[i].Type == 5)// Box
                                {
                                    temp2.tag = "Box";
                                    temp2.transform.parent.tag = "Box";
                                }
                                // Copies per-object settings from the Object row and the Model
                                // row's scale onto the model's component.
                                temp2.GetComponent<ObjectControlManager>().type = DataManager._Instance.Object[i].Type;
                                temp2.GetComponent<ObjectControlManager>().Scale = DataManager._Instance.Model[j].Scale;

                                temp2.GetComponent<ObjectControlManager>().Category = DataManager._Instance.Object[i].Category;
                                temp2.GetComponent<ObjectControlManager>().Response = DataManager._Instance.Object[i].Response;
                                temp2.GetComponent<ObjectControlManager>().AreaX = DataManager._Instance.Object[i].AreaX;
                                temp2.GetComponent<ObjectControlManager>().AreaY = DataManager._Instance.Object[i].AreaY;
                                temp2.GetComponent<ObjectControlManager>().Grid = DataManager._Instance.Object[i].Grid;
                                temp2.GetComponent<ObjectControlManager>().Grod = DataManager._Instance.Object[i].MakeGroup;

                                // A te of 0 takes the wrapper's instance ID and publishes it to
                                // UiManager; any other value of te is stored unchanged.
                                if (te == 0)
                                {
                                    temp2.GetComponent<ObjectControlManager>().GetIntId = temp.GetInstanceID();
                                    UiManager._Instance.GetIntId = temp2.GetComponent<ObjectControlManager>().GetIntId;

                                }
                                else
                                {
                                    temp2.GetComponent<ObjectControlManager>().GetIntId = te;
                                }
                                // Multiplies the prefab's own scale evenly by Model.Scale; e.g. a
                                // prefab at (1, 1, 1) with Scale 1.5 ends at (1.5, 1.5, 1.5).
                                temp2.transform.localScale = new Vector3(temp2.transform.localScale.x * DataManager._Instance.Model[j].Scale, temp2.transform.localScale.y * DataManager._Instance.Model[j].Scale, temp2.transform.localScale.z * DataManager._Instance.Model[j].Scale);
                                // Set before the attachment steps because they parent onto Temp.
                                Temp = temp2;

                                // The model prefab must carry a Rigidbody; freezing all position
                                // and rotation keeps physics from moving it.
                                temp2.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

                                temp2.GetComponent<ObjectControlManager>().Building = building;
                                temp2.GetComponent<ObjectControlManager>().House = temp2;

                                // A null Motion keeps the prefab's own controller; otherwise the
                                // controller is loaded from Animator/ plus Motion, and the prefab
                                // must have an Animator.
                                if (DataManager._Instance.Model[j].Motion != null)
                                {
                                    temp2.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", DataManager._Instance.Model[j].Motion));

                                }
                                // crash receives the row index, wrapper, model and the current
                                // tad; tad is reset to 0 right after, so a value set before this
                                // call applies to this spawn only.
                                crash(i, temp, temp2, tad);
                                // Conceal the models of buildings in categories 101-150
                                Conceal(temp2, DataManager._Instance.Object[i].Type, DataManager._Instance.Object[i].Category);
                                tad = 0;

                                // Structure Type 2 adds a body part from MaterialId; every Model
                                // row with that Id is spawned, and Materia ends up holding the
                                // last one.
                                if (DataManager._Instance.structure[f].Type == 2)
                                {// Body

                                    if (DataManager._Instance.structure[f].MaterialId != 0)
                                    {

                                        for (int m = 0; m < DataManager._Instance.Model.Count; m++)
                                        {
                                            if (DataManager._Instance.structure[f].MaterialId == DataManager._Instance.Model[m].Id)
                                            {

                                                GameObject temp3 = (GameObject)GameObject.Instantiate(Resources.Load(path + DataManager._Instance.Model[m].Model), Temp.transform) as GameObject;
                                                temp3.transform.localPosition = Vector3.zero;
                                                // Copying Temp's world rotation leaves the part with
                                                // no local rotation relative to the model.
                                                temp3.transform.rotation = Temp.transform.rotation;
                                                temp3.transform.localScale = temp3.transform.localScale * DataManager._Instance.Model[m].Scale;
                                                Temp.GetComponent<ObjectControlManager>().Materia = temp3;
                                                if (DataManager._Instance.Model[m].Motion != null)
                                                {
                                                    temp3.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", DataManager._Instance.Model[m].Motion));
                                                }
                                            }
                                        }
                                    }

                                }
                                else if (DataManager._Instance.structure[f].Type == 3)
                                {
                                    // Structure Type 3 adds a left weapon, right weapon and back
                                    // piece; each is parented to the child of Temp found by the
                                    // name passed in WeaponLeft, WeaponRig or BackObj, and a zero
                                    // Id skips that piece.
                                    if (DataManager._Instance.structure[f].LWeaponId != 0) // Left weapon
                                    {
                                        for (int s = 0; s < DataManager._Instance.Model.Count; s++)
                                        {
                                            if (DataManager._Instance.structure[f].LWeaponId == DataManager._Instance.Model[s].Id)
                                            {
                                                GameObject temp5 = (GameObject)Instantiate(Resources.Load("Obj/Weapon/" + DataManager._Instance.Model[s].Model)) as GameObject;
                                                // Assigning parent keeps the world position, so the
                                                // position is then snapped to the anchor; the
                                                // rotation is the spawn rotation, not the anchor's.
                                                temp5.transform.localPosition = Vector3.zero;
                                                temp5.transform.parent = Temp.transform.Find(WeaponLeft);
                                                temp5.transform.position = Temp.transform.Find(WeaponLeft).transform.position;
                                                temp5.transform.rotation = Quaternion.Euler(RotX, RotY, RotZ);
                                                temp5.transform.localScale = new Vector3(temp5.transform.localScale.x * DataManager._Instance.Model[s].Scale, temp5.transform.localScale.y * DataManager._Instance.Model[s].Scale, temp5.transform.localScale.z * DataManager._Instance.Model[s].Scale);

                                                if (DataManager._Instance.Model[s].Motion != null)
                                                {
                                                    temp5.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", DataManager._Instance.Model[s].Motion));
                                                }
                                            }
                                        }
                                    }
                                    if (DataManager._Instance.structure[f].RWeaponId != 0)// Right weapon
                                    {
                                        for (int c = 0; c < DataManager._Instance.Model.Count; c++)
                                        {
                                            if (DataManager._Instance.structure[f].RWeaponId == DataManager._Instance.Model[c].Id)
                                            {
                                                // Same steps as the left weapon, with the anchor
                                                // named by WeaponRig.
                                                GameObject temp4 = (GameObject)Instantiate(Resources.Load("Obj/Weapon/" + DataManager._Instance.Model[c].Model)) as GameObject;
                                                temp4.transform.localPosition = Vector3.zero;
                                                temp4.transform.parent = Temp.transform.Find(WeaponRig);
                                                temp4.transform.position = Temp.transform.Find(WeaponRig).transform.position;
                                                temp4.transform.rotation = Quaternion.Euler(RotX, RotY, RotZ);
                                                temp4.transform.localScale = new Vector3(temp4.transform.localScale.x * DataManager._Instance.Model[c].Scale, temp4.transform.localScale.y * DataManager._Instance.Model[c].Scale, temp4.transform.localScale.z * DataManager._Instance.Model[c].Scale);


                                                if (DataManager._Instance.Model[c].Motion != null)
                                                {
                                                    temp4.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", DataManager._Instance.Model[c].Motion));
                                                }

                                            }
                                        }
                                    }
                                    if (DataManager._Instance.structure[f].OrnamentId != 0)// Back
                                    {
                                        for (int g = 0; g < DataManager._Instance.Model.Count; g++)
                                        {
                                            if (DataManager._Instance.structure[f].OrnamentId == DataManager._Instance.Model[g].Id)
                                            {
                                                // Loaded from Obj/Back; there is no local-position
                                                // reset here, but the snap to the anchor on the next
                                                // lines sets the final position.
                                                GameObject temp6 = (GameObject)Instantiate(Resources.Load("Obj/Back/" + DataManager._Instance.Model[g].Model)) as GameObject;
                                                temp6.transform.parent = Temp.transform.Find(BackObj);
                                                temp6.transform.position = Temp.transform.Find(BackObj).transform.position;
                                                temp6.transform.rotation = Quaternion.Euler(RotX, RotY, RotZ);
                                                temp6.transform.localScale = new Vector3(temp6.transform.localScale.x * DataManager._Instance.Model[g].Scale, temp6.transform.localScale.y * DataManager._Instance.Model[g].Scale, temp6.transform.localScale.z * DataManager._Instance.Model[g].Scale);

                                                if (DataManager._Instance.Model[g].Motion != null)
                                                {
                                                    temp6.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", DataManager._Instance.Model[g].Motion));
                                                }
                                            }
                                        }
                                    }
                                }
                                // Returns the model, not the wrapper; callers reach the wrapper
                                // through transform.parent, as AccoutRot does.
                                return temp2;
                            }
                        }
                    }
                }
            }
        }
        // Reached when no Object with id str leads to both a structure and a model; nothing is
        // instantiated in that case.
        return null;
    }

    public static void crash(int i, GameObject end, GameObject temp, int tad)
    {

        // Each call points UiManager.GeneratePlayer at the newly built model, whatever its Type.
        UiManager._Instance.GeneratePlayer = temp;
        temp.GetComponent<ObjectControlManager>().CrashNumber = tad;
        // Copies stats from the attribute row matching the Object's AttributeId; if none matches,
        // the component keeps its defaults, and if several match the last one wins.
        for (int c = 0; c < DataManager._Instance.attribute.Count; c++)
        {
            if (DataManager._Instance.Object[i].AttributeId == DataManager._Instance.attribute[c].Id)
            {
                temp.GetComponent<ObjectControlManager>().Id = DataManager._Instance.attribute[c].Id;
                temp.GetComponent<ObjectControlManager>().Nation = DataManager._Instance.attribute[c].Nation;
                temp.GetComponent<ObjectControlManager>().Name = DataManager._Instance.attribute[c].Name;
                temp.GetComponent<ObjectControlManager>().HP = DataManager._Instance.attribute[c].HP;
                temp.GetComponent<ObjectControlManager>().Attack = DataManager._Instance.attribute[c].Attack;
                temp.GetComponent<ObjectControlManager>().Defense = DataManager._Instance.attribute[c].Defense;
                temp.GetComponent<ObjectControlManager>().AttackSpeed = DataManager._Instance.attribute[c].AttackSpeed;
                temp.GetComponent<ObjectControlManager>().WalkSpeed = DataManager._Instance.attribute[c].WalkSpeed;
                temp.GetComponent<ObjectControlManager>().RunSpeed = DataManager._Instance.attribute[c].RunSpeed;

                temp.GetComponent<ObjectControlManager>().MaxAttRange = DataManager._Instance.attribute[c].MaxAttRange;
                temp.GetComponent<ObjectControlManager>().MinAttRange = DataManager._Instance.attribute[c].MinAttRange;
                temp.GetComponent<ObjectControlManager>().RebornTime = DataManager._Instance.attribute[c].RebornTime;

                temp.GetComponent<ObjectControlManager>().Suffer = DataManager._Instance.attribute[c].Suffer;
                temp.GetComponent<ObjectControlManager>().WorkRange = DataManager._Instance.attribute[c].WorkRange;
                // ActionId comes from the Object row, unlike the other fields, which come from the
                // attribute row.
                temp.GetComponent<ObjectControlManager>().ActionId = DataManager._Instance.Object[i].ActionId;
                temp.GetComponent<ObjectControlManager>().AbilityId = DataManager._Instance.attribute[c].AbilityId;
                temp.GetComponent<ObjectControlManager>().RebornType = DataManager._Instance.attribute[c].RebornType;
            }
        }       

    }
    //倉庫地圖更新
    public static void AccoutRot(int type, int str)
    {

        // Works only on the account entry whose Id equals AcctonDataId; the changes stay in memory
        // and are not written to a file here.
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
          
           
            if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
            {

                for (int a = 0; a < DataManager._Instance.Curret.AcctonData[i].PlayerArchitecture.Count; a++)
                {
                    if (DataManager._Instance.Curret.AcctonData[i].PlayerArchitecture[a].ID == str)
                    {
                        // An entry matches when its ID is str and its stored x, y, z equal the
                        // selected object's BuilPos exactly, compared as floats.
                        if (DataManager._Instance.Curret.AcctonData[i].PlayerArchitecture[a].x == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.x && DataManager._Instance.Curret.AcctonData[i].PlayerArchitecture[a].y == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.y && DataManager._Instance.Curret.AcctonData[i].PlayerArchitecture[a].z == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.z)
                        {
                            // A type of 1 deletes the matched record; any other type stores the
                            // object's current placement.
                            if (type == 1)
                            {
                                DataManager._Instance.Curret.AcctonData[i].PlayerArchitecture.Remove(DataManager._Instance.Curret.AcctonData[i].PlayerArchitecture[a]);
                            }
                            else
                            {
                                // The parent is the wrapper built by Generate, so the saved
                                // position and Euler angles are the wrapper's world values.
                                DataManager._Instance.Curret.AcctonData[i].PlayerArchitecture[a].x = UiManager._Instance.OptForObject.transform.parent.transform.position.x;
                                DataManager._Instance.Curret.AcctonData[i].PlayerArchitecture[a].y = UiManager._Instance.OptForObject.transform.parent.transform.position.y;
                                DataManager._Instance.Curret.AcctonData[i].PlayerArchitecture[a].z = UiManager._Instance.OptForObject.transform.parent.transform.position.z;
                                DataManager._Instance.Curret.AcctonData[i].PlayerArchitecture[a].Rotx = UiManager._Instance.OptForObject.transform.parent.transform.eulerAngles.x;
                                DataManager._Instance.Curret.AcctonData[i].PlayerArchitecture[a].Roty = UiManager._Instance.OptForObject.transform.parent.transform.eulerAngles.y;
                                DataManager._Instance.Curret.AcctonData[i].PlayerArchitecture[a].Rotz = UiManager._Instance.OptForObject.transform.parent.transform.eulerAngles.z;
                            }
                        }
                    } 
                }
            }
        }
    }
    // Shop for map data
    public static void AccoutBuy(MapProp map, int str)
    {
        // Here str is an index into AcctonData, not an Id as in the other helpers; an out-of-range
        // value throws.
        DataManager._Instance.Curret.AcctonData[str].AcctonCurretMap.Add(map);
    }

    /// <summary>
    /// 獲取組件中任意Field與property對應許靜態和實例變量值?法
    /// </summary>
    /// <param name="transform"></param>
    /// <returns></returns>
    public static Vector3 GetInspectorRotationValueMethod(Transform transform)
    {
        //通?反射獲取Transform組件中Rotation Drop-Down屬性
        System.Type transformType = transform.GetType();
        // Reads non-public Transform members by reflection; if the running Unity has no member
        // with these names the lookups return null and the following calls throw.
        PropertyInfo m_propertyInfo_rotationOrder = transformType.GetProperty("rotationOrder", BindingFlags.Instance | BindingFlags.NonPublic);
        object m_OldRotationOrder = m_propertyInfo_rotationOrder.GetValue(transform, null);
        //通?反射獲取Transform組件中私有方法GetLocalEulerAngles?法
        MethodInfo methodInfo = transformType.GetMethod("GetLocalEulerAngles", BindingFlags.Instance | BindingFlags.NonPublic);
        //?取真正的欧拉角
        Vector3 temp = transform.localEulerAngles;
        // Vector3.ToString gives text like "(10.0, 20.0, 30.0)"; dropping the first and last
        // characters and splitting on commas gives three parts, so the result carries only the
        // digits that ToString printed.
        string tempStr = (methodInfo.Invoke(transform, new object[] { m_OldRotationOrder }).ToString()).Remove(0, 1);
        string[] tempVector3 = tempStr.Remove(tempStr.Length - 1, 1).Split(',');

        // float.Parse accepts the leading space left after each comma because its default style
        // allows leading whitespace.
        temp = new Vector3(float.Parse(tempVector3[0]), float.Parse(tempVector3[1]), float.Parse(tempVector3[2]));
        return temp;
    }
    public static void Allocation()
    {
        // Copies audio and light settings from the current account's first archive into UiManager;
        // with no archive it returns and UiManager keeps its values.
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            // Find the corresponding ID
            if (DataManager._Instance.Curret.AcctonDataId == DataManager._Instance.Curret.AcctonData[i].Id)
            {
                // If no save file
                if (DataManager._Instance.Curret.AcctonData[i].AcctonArchive.Count == 0)
                {
                    // Return
                    return;
                }
                else
                {
                    // Only archive index 0 is read, whatever the count.
                    UiManager._Instance.Music = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Music;
                    UiManager._Instance.Sound = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Sound;
                    UiManager._Instance.Light = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Light;
                }

            }
        }


    }

    public static void PlayerSound()
    {

        // The clip is loaded on every press and played through PlayAudioClip, so it uses the
        // shared source and the Sound volume.
        Tools.PlayAudioClip(Resources.Load<AudioClip>("Audio/Gse_button_001"));
    }
    /// <summary>
    /// 播放音效
    /// </summary>
    /// <param name="clip"></param>
    public static void PlayAudioClip(AudioClip clip)
    {


        // A null clip, such as a failed Resources.Load, is ignored without playing anything.
        if (clip == null)
        {
            return;
        }
        // One AudioSource on UiManager's object is created once and reused, so a new clip replaces
        // whatever it was playing.
        AudioSource source = UiManager._Instance.gameObject.GetComponent<AudioSource>();
        if (source == null)
        {

            source = UiManager._Instance.gameObject.AddComponent<AudioSource>();

        }
        source.clip = clip;
        // Volume follows UiManager.Sound, which Allocation loads from the archive; AudioSource
        // clamps volume to 0 to 1.
        source.volume = UiManager._Instance.Sound;
        source.Play();

    }
    /// <summary>
    /// ?物仿射
    /// </summary>
    public static void Conceal(GameObject temp, int type, int str)
    {

        // Only Type 4 with Category 101 to 150 inclusive is affected, and only direct children of
        // the model get MeshConceal, not deeper descendants.
        if (type == 4)
        {
            if (str >= 101 && str <= 150)
            {
                for (int i = 0; i < temp.transform.childCount; i++)
                {

                    temp.transform.GetChild(i).gameObject.AddComponent<MeshConceal>();


                }
            }

        }

    }

    public static void PlayLight()
    {
        for (int j = 0; j < DataManager._Instance.Curret.AcctonData.Count; j++)
        {
            // 有找到對應的ID
            if (DataManager._Instance.Curret.AcctonDataId == DataManager._Instance.Curret.AcctonData[j].Id)
            {
                return;
            }

        }

    }

    /// <summary>
    /// 播放?牌中精橙顏色分?
    /// </summary>
    /// <param name="Number"></param>
    /// <returns></returns>
    public static int PlayerAccoutCar(int Number)
    {

        // Linear search by Id returning the row's IconId; 0 comes back when no row matches, so
        // callers can pass the result on to PlayerAccoutIcon.
        for (int i = 0; i < DataManager._Instance.car.Count; i++)
        {
            if (Number == DataManager._Instance.car[i].Id)
            {
                return DataManager._Instance.car[i].IconId;
            }
        }
        return 0;
    }
    /// <summary>
    /// 播放?牌中精橙衣服
    /// </summary>
    /// <param name="Number"></param>
    /// <returns></returns>
    public static int PlayerAccoutSuit(int Number)
    {

        // Same lookup over the suit table, with 0 when no Id matches.
        for (int i = 0; i < DataManager._Instance.suit.Count; i++)
        {
            if (Number == DataManager._Instance.suit[i].Id)
            {
                return DataManager._Instance.suit[i].IconId;
            }
        }
        return 0;
    }
    /// <summary>
    /// 播放宠物中精橙衣服
    /// </summary>
    /// <param name="Number"></param>
    /// <returns></returns>
    public static int PlayerAccoutPet(int Number)
    {

        // Same lookup over the pet table.
        for (int i = 0; i < DataManager._Instance.pet.Count; i++)
        {
            if (Number == DataManager._Instance.pet[i].Id)
            {
                return DataManager._Instance.pet[i].IconId;
            }
        }
        return 0;
    }
    /// <summary>
    /// 播放中精橙背饰
    /// </summary>
    /// <param name="Number"></param>
    /// <returns></returns>
    public static int PlayerAccoutBack(int Number)
    {

        // Same lookup over the back table.
        for (int i = 0; i < DataManager._Instance.back.Count; i++)
        {
            if (Number == DataManager._Instance.back[i].Id)
            {
                return DataManager._Instance.back[i].IconId;
            }
        }
        return 0;
    }

    /// <summary>
    /// 播放中精橙武器
    /// </summary>
    /// <param name="Number"></param>
    /// <returns></returns>
    public static int PlayerAccoutWepon(int Number)
    {

        // Same lookup over the weapon table.
        for (int i = 0; i < DataManager._Instance.weapon.Count; i++)
        {
            if (Number == DataManager._Instance.weapon[i].Id)
            {
                return DataManager._Instance.weapon[i].IconId;
            }
        }
        return 0;
    }

    /// <summary>
    /// 播放中精橙神器
    /// </summary>
    /// <param name="Number"></param>
    /// <returns></returns>
    public static int PlayerAccoutTool(int Number)
    {

        // Same lookup over the tool table.
        for (int i = 0; i < DataManager._Instance.tool.Count; i++)
        {
            if (Number == DataManager._Instance.tool[i].Id)
            {
                return DataManager._Instance.tool[i].IconId;
            }
        }
        return 0;
    }
    public static Sprite ToIcon(int N)
    {
        // N is a position in the icon list, not an Id; every sprite at Picture is loaded and the
        // one whose name equals the row's Name is returned, or null if none does.
        foreach (Sprite sources in Resources.LoadAll<Sprite>(DataManager._Instance.icon[N].Picture))
        {
            if (sources.name == DataManager._Instance.icon[N].Name.ToString())
            {
                return sources;
            }

        }
        return null;
    }
    public static Sprite PlayerAccoutIcon(int Number)
    {

        // Unlike ToIcon, this matches the icon row by Id; the first matching row is the only one
        // tried, and if its sprite is not found the result is null.
        for (int i = 0; i < DataManager._Instance.icon.Count; i++)
        {
            if (DataManager._Instance.icon[i].Id == Number)
            {
                foreach (Sprite sources in Resources.LoadAll<Sprite>(DataManager._Instance.icon[i].Picture))
                {
                    if (sources.name == DataManager._Instance.icon[i].Name.ToString())
                    {
                        return sources;
                    }

                }
                break;
            }
        }
        return null;
    }
    /// <summary>
    /// ?生器?物越，???物，索?生物
    /// </summary>
    public static Product DropOut(int str)
    {
        // Follows Object id to attribute, attribute DropId to drop row, then drop ProductId to
        // product, rolling twice before returning a product.
        for (int a = 0; a < DataManager._Instance.Object.Count; a++)
        {

            if (DataManager._Instance.Object[a].id == str)
            {

                for (int b = 0; b < DataManager._Instance.attribute.Count; b++)
                {
                    if (DataManager._Instance.Object[a].AttributeId == DataManager._Instance.attribute[b].Id)
                    {
                        for (int d = 0; d < DataManager._Instance.drop.Count; d++)
                        {
                            if (DataManager._Instance.attribute[b].DropId == DataManager._Instance.drop[d].Id)
                            {

                                // Random.Range with ints excludes the maximum, so the roll is 0 to
                                // 9999 and passes when it is at most Ratio; e.g. Ratio 2500 passes
                                // 2501 times in 10000.
                                if (UnityEngine.Random.Range(0, 10000) <= DataManager._Instance.drop[d].Ratio)
                                {
                                    for (int c = 0; c < DataManager._Instance.product.Count; c++)
                                    {
                                        if (DataManager._Instance.product[c].Id == DataManager._Instance.drop[d].ProductId)
                                        {
                                            // The second roll is 1 to 9999 and passes when product
                                            // Ratio is at least the roll; e.g. Ratio 5000 passes
                                            // 5000 times in 9999. A failed roll lets the loops go
                                            // on to later matching rows.
                                            int low = UnityEngine.Random.Range(1, 10000);
                                            if (DataManager._Instance.product[c].Ratio >= low)
                                            {
                                                return DataManager._Instance.product[c];
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // The first matching drop row whose roll fails ends the search
                                    // with null, without trying any other drop rows.
                                    return null;
                                }
                            }
                        }

                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// ?生的物品
    /// </summary>
    public static Product DropOutTWO(int Key)
    {
        // Key is a position in the drop list; it uses the same two rolls as DropOut.
        if (UnityEngine.Random.Range(0, 10000) <= DataManager._Instance.drop[Key].Ratio)
        {
            for (int c = 0; c < DataManager._Instance.product.Count; c++)
            {
                if (DataManager._Instance.product[c].Id == DataManager._Instance.drop[Key].ProductId)
                {
                    int low = UnityEngine.Random.Range(1, 10000);
                    if (DataManager._Instance.product[c].Ratio >= low)
                    {
                        return DataManager._Instance.product[c];
                    }
                    // Only the first product with the drop's ProductId is rolled; a failed roll
                    // breaks out and the method returns null.
                    break;
                }
            }
        }
        else
        {
            return null;
        }
        return null;
    }



    public static void CancelPetPlayer(int str)
    {
        // Removes the first pet slot whose Number equals str from the current account's in-memory
        // list and stops; if none matches, nothing changes.
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
            {
                for(int j=0;j< DataManager._Instance.Curret.AcctonData[i].petGrid.Count;j++)
                {
                    if(DataManager._Instance.Curret.AcctonData[i].petGrid[j].Number==str)
                    {
                        DataManager._Instance.Curret.AcctonData[i].petGrid.Remove(DataManager._Instance.Curret.AcctonData[i].petGrid[j]);
                        return;
                    }
                }
            }
        }
    }
}
