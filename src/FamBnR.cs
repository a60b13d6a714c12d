/*
 * Seats one family member NPC on this building when they touch its trigger. Start searches the
 * family records for the one that uses this building's id as its bed or relax spot. It stores that
 * record's NPC id, which kind of spot it is (BnR) and an animation resource id. For a few specific
 * building ids it also sets BnR or YuType. When the matching NPC enters or stays in the trigger,
 * it is parented to the child "Pd", snapped to its origin, and the "PBuff" child is shown.
 * Depending on BnR, animator parameters are set or the NPC is pushed below the anchor.
 */
using UnityEngine;

public class FamBnR : MonoBehaviour
{
    int NpcID;//家族建筑物NpcID
    int FamNpc;//家族NpcID
    int BnR;//1是床2是硬座椅
    int RebID;//动作资源ID
    int YuType;//0新1旧2宫斗3仙侠4A5A
    void Start()
    {
        // The BuildAi Id is the key compared against each family record's Bed and Relax fields.
        NpcID = gameObject.GetComponent<BuildAi>().Id;
        for (int i = 0; i < DataManager._Instance.family.Count; i++)
        {
            // Within a record Bed is checked before Relax, and the first record matching either
            // one wins through break, so later records are never examined.
            if (DataManager._Instance.family[i].Bed == NpcID)
            {
                FamNpc = DataManager._Instance.family[i].NpcID;
                BnR = 1;
                RebID= DataManager._Instance.family[i].BedReB;
                break;
            }
            else if (DataManager._Instance.family[i].Relax == NpcID)
            {
                BnR = 2;
                FamNpc = DataManager._Instance.family[i].NpcID;
                RebID = DataManager._Instance.family[i].RelaxReB;
                break;
            }

        }

        // This chain runs after the search and can override its result: 5133 forces BnR to 3 even
        // if no record matched, in which case FamNpc stays at its default 0.
        if (NpcID == 5133)//情人床
        {
            BnR = 3;
            YuType = 0;
        }
        else if (NpcID == 5134)//老虎椅
        {
            YuType = 5;
        }
        else if (NpcID == 5135)//伐木机
        {
            YuType = 3;
        }
        else if (NpcID == 5136)//骑羊椅
        {
            YuType =1;
        }
        else if (NpcID == 5137)//赛车椅
        {
            YuType = 2;
        }
        else if (NpcID == 5138)//骑马椅
        {
            YuType = 4;
        }
    }
    private void OnTriggerStay(Collider other)
    {
        // && short-circuits, so only Npc-tagged colliders are asked for FamilyAi, and each of
        // those must carry one.
        if (other.tag == "Npc"&&other.gameObject.transform.GetComponent<FamilyAi>().NpcId==FamNpc)
        {
            if (BnR == 1)
            {
                // Stay repeats the seating done on enter, and for BnR 1 it also starts the
                // animation looked up from mapreb.
                other.gameObject.transform.SetParent(gameObject.transform.Find("Pd").gameObject.transform);
                other.gameObject.transform.localPosition = Vector3.zero;
                other.gameObject.transform.localRotation = Quaternion.Euler(0, 0, 0);
                gameObject.transform.Find("PBuff").gameObject.SetActive(true);
                other.gameObject.GetComponent<CapsuleCollider>().enabled = false;
                // Linear search of mapreb for the entry whose Id equals RebID; its ShopA string
                // names the Animator bool set to true, and if no entry matches no parameter is
                // set.
                for(int i = 0; i < DataManager._Instance.mapreb.Count; i++)
                {
                    if (DataManager._Instance.mapreb[i].Id== RebID)
                    {
                        other.gameObject.GetComponent<Animator>().SetBool(DataManager._Instance.mapreb[i].ShopA, true);
                        break;
                    }
                }
            }
            // For relax spots, enter sets Yule/YLtype while stay additionally sets the mapreb
            // bool, so both parameter sets can end up true.
            if (BnR == 2)
            {           
                other.gameObject.transform.SetParent(gameObject.transform.Find("Pd").gameObject.transform);
                other.gameObject.transform.localPosition = Vector3.zero;
                other.gameObject.transform.localRotation = Quaternion.Euler(0, 0, 0);
                gameObject.transform.Find("PBuff").gameObject.SetActive(true);
                other.gameObject.GetComponent<CapsuleCollider>().enabled = false;
                for (int i = 0; i < DataManager._Instance.mapreb.Count; i++)
                {
                    if (DataManager._Instance.mapreb[i].Id == RebID)
                    {
                        other.gameObject.GetComponent<Animator>().SetBool(DataManager._Instance.mapreb[i].ShopA, true);
                        break;
                    }
                }
            }
            // Unlike the enter handler, this branch leaves the NPC's CapsuleCollider enabled.
            if (BnR == 3)
            {
                other.gameObject.transform.SetParent(gameObject.transform.Find("Pd").gameObject.transform);
                other.gameObject.transform.localPosition = Vector3.zero;
                other.gameObject.transform.localRotation = Quaternion.Euler(0, 0, 0);
                gameObject.transform.Find("PBuff").gameObject.SetActive(true);

                // Overrides the zero position just set, placing the NPC 100 units below Pd in Pd's
                // local space while it stays parented.
                other.gameObject.transform.localPosition = Vector3.up * -100;
            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Npc" )
        {
            Debug.Log(FamNpc);
            // Every Npc-tagged entry is logged above, whether or not its NpcId matches.
            if (other.gameObject.transform.GetComponent<FamilyAi>().NpcId == FamNpc)
            {
                if (BnR == 1)
                {
                    other.gameObject.transform.SetParent(gameObject.transform.Find("Pd").gameObject.transform);
                    other.gameObject.transform.localPosition = Vector3.zero;
                    other.gameObject.transform.localRotation = Quaternion.Euler(0, 0, 0);
                    gameObject.transform.Find("PBuff").gameObject.SetActive(true);
                    // Disabling the capsule stops the seated NPC from taking part in further
                    // physics contacts.
                    other.gameObject.GetComponent<CapsuleCollider>().enabled = false;
                }
                if (BnR == 2)
                {
                    other.gameObject.transform.SetParent(gameObject.transform.Find("Pd").gameObject.transform);
                    other.gameObject.transform.localPosition = Vector3.zero;
                    other.gameObject.transform.localRotation = Quaternion.Euler(0, 0, 0);
                    gameObject.transform.Find("PBuff").gameObject.SetActive(true);
                    other.gameObject.GetComponent<CapsuleCollider>().enabled = false;
                    // Yule enables the leisure animation and YLtype picks it from YuType, which is
                    // 0 for any building id not listed in Start.
                    other.gameObject.GetComponent<Animator>().SetBool("Yule", true);
                    other.gameObject.GetComponent<Animator>().SetInteger("YLtype", YuType);
                }
                if (BnR == 3)
                {
                    other.gameObject.transform.SetParent(gameObject.transform.Find("Pd").gameObject.transform);
                    other.gameObject.transform.localPosition = Vector3.zero;
                    other.gameObject.transform.localRotation = Quaternion.Euler(0, 0, 0);
                    gameObject.transform.Find("PBuff").gameObject.SetActive(true);
                    other.gameObject.GetComponent<CapsuleCollider>().enabled = false;
                    other.gameObject.transform.localPosition = Vector3.up * -100;
                }
            }
        }
    }
}
