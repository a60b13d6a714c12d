/*
 * Runs the player's action steps: it ends attack and busy states, harvests a target, fires arrow
 * projectiles, counts attack combos, spawns slash effects, moves through fishing phases and deals
 * melee damage. None of its private, parameterless methods is called inside the class, so each
 * must be invoked from outside, by name. Nearly every step looks up the PlayerMoveAi on
 * UiManager._Instance.player again and reads or writes its switcher, go, GoType and isBusy fields.
 * SubtractHp takes Attack minus the target's Def and caps the result at the target's Hp. On a kill
 * it advances matching kill tasks, and while crouching it also calls SkillAtt.
 */
using UnityEngine;

public class PlayerAction : MonoBehaviour
{
    /// <summary>
    /// Cleared in OutBusy together with PlayerMoveAi.isBusy; nothing in this class sets it to true.
    /// </summary>
    public bool isBusy;
    //攻击范围
    public float Range;
    //攻击防御
    public int Attack;
    /// <summary>
    /// Combo step that is mirrored into the Animator integer "AttNum"; AttUp advances it, while
    /// AttOver and OverFish reset it to 0.
    /// </summary>
    public int attnum;
    public int SubtractPower = 1;
    private void OutAtt()
    {
        // Only the Fight_Attack state is dropped back to NormalIdle, so any other state, such as
        // Crouch, is left as it is.
        if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().switcher== Switch.Fight_Attack)
        {
            UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().switcher = Switch.NormalIdle;
        }
    }
    private void OutBusy()
    {
        // Both busy flags are cleared together, so this component and PlayerMoveAi agree on
        // whether an action is still running.
        isBusy = false;
        UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().isBusy = false;
        // Dj runs only while the main panel's isMove flag is set at the moment the action ends.
        if(UiManager._Instance.MainPanelManager.MainPanelctrl.isMove)
        {
            UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().Dj();
        }
    }
    //劳动工作
    private void PlayerWork()
    {
        // With no current target the work step does nothing.
        if(UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go==null)
        {
            return;
        }
        // The action is chosen by tag: "Res" targets must carry BotanyInteraction and "Prey"
        // targets must carry PreyMoveAi, or GetComponent returns null; targets with any other tag
        // are ignored.
        if(UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.tag == "Res")
        {
            UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<BotanyInteraction>().BotanyOne();
        }
        else if(UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.tag == "Prey")
        {
            UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().BotanyOne();
            // Only the prey branch refreshes the main panel after its BotanyOne call.
            UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
        }
    }
    private void IsBullet()
    {
        // The direction comes from the parent's forward, not this object's, so this object needs a
        // parent.
        Vector3 pos_end = transform.gameObject.transform.parent.transform.forward;//方向
        pos_end = pos_end.normalized * 0.5f;
        // The spawn point is 0.5 units ahead and 1 unit up; e.g. with position (2,0,3) and forward
        // (0,0,1) it is (2,1,3.5).
        Vector3 Pos = new Vector3(transform.position.x+ pos_end.x, transform.position.y + pos_end.y+ 1.0f, transform.position.z + pos_end.z);

        Vector3 pos_end1 = transform.gameObject.transform.parent.transform.forward;//方向
        pos_end1 = pos_end1.normalized * 15.5f;
        // The target point is 15.5 units ahead at the same 1-unit lift, so the shot stays level;
        // with the example above it is (2,1,18.5).
        Vector3 Pos1 = new Vector3(transform.position.x+ pos_end1.x, transform.position.y + pos_end1.y + 1.0f, transform.position.z + pos_end1.z);

        GameObject obj = Instantiate(Resources.Load("Obj/Npc/jian") as GameObject);
        obj.transform.position = Pos;
        obj.AddComponent<Trajectory>();
        // All Trajectory fields are set before Init is called, and iskai is set only after it.
        obj.GetComponent<Trajectory>().harm = Attack;

        obj.GetComponent<Trajectory>().Pos = Pos1;
        obj.GetComponent<Trajectory>().height = 0.5f;
        // Only this shot sets speed; IsArchery leaves speed at whatever value Trajectory already
        // holds.
        obj.GetComponent<Trajectory>().speed = 50.0f;
        obj.GetComponent<Trajectory>().Type = 1;
        obj.GetComponent<Trajectory>().Init();
        obj.GetComponent<Trajectory>().iskai = true;
    }
    private void IsArchery()
    {
        Vector3 pos_end = transform.gameObject.transform.parent.transform.forward;//方向
        pos_end = pos_end.normalized * 0.5f;
        Vector3 Pos = new Vector3(transform.position.x+ pos_end.x, transform.position.y + pos_end.y + 1.0f, transform.position.z + pos_end.z);

        Vector3 pos_end1 = transform.gameObject.transform.parent.transform.forward;//方向
        pos_end1 = pos_end1.normalized * Range;
        // Unlike the spawn point, the target has no 1-unit lift, so the arrow drops 1 unit over
        // its flight; with Range 10 and the example above it goes from (2,1,3.5) to (2,0,13).
        Vector3 Pos1 = new Vector3(transform.position.x+ pos_end1.x, transform.position.y + pos_end1.y, transform.position.z + pos_end1.z);

        GameObject obj = Instantiate(Resources.Load("Obj/Npc/jian") as GameObject);
        obj.transform.position = Pos;
        obj.AddComponent<Trajectory>();

        obj.GetComponent<Trajectory>().harm = Attack;
        obj.GetComponent<Trajectory>().Pos = Pos1;
        obj.GetComponent<Trajectory>().height = 0.5f;
        obj.GetComponent<Trajectory>().Type = 1;
        obj.GetComponent<Trajectory>().Init();
        obj.GetComponent<Trajectory>().iskai = true;
    }
    private void AttUp()
    {
        // attnum runs 0,1,2,3,4: at 3 the test fails and it becomes 4, and the call after that
        // resets it to 0, giving five combo steps.
        if (attnum>3)
        {
            attnum = 0;
        }
        else
        {
            attnum += 1;

        }
        // The Animator on this same object must have an integer parameter named "AttNum".
        transform.gameObject.transform.GetComponent<Animator>().SetInteger("AttNum", attnum);
    }
    //攻击或者技能
    private void AttOver()
    {

        // Resets the combo, so the next AttUp starts again at 1.
        attnum = 0;
        transform.gameObject.transform.GetComponent<Animator>().SetInteger("AttNum", attnum);
    }

    private void IsEffA()
    {
        // The four IsEff methods differ only in the prefab they load from Resources/Obj/Effects.
        GameObject Effects = Instantiate(Resources.Load("Obj/Effects/dg_01")) as GameObject;
        // The effect is parented to the player and snapped to its position and rotation, so it
        // follows the player afterwards.
        Effects.transform.SetParent(UiManager._Instance.player.transform);
        Effects.transform.position = UiManager._Instance.player.transform.position;
        Effects.transform.rotation = UiManager._Instance.player.transform.rotation;
        // The prefab must have a first child with a ParticleSystem; the spawned instance is not
        // removed here.
        Effects.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();
    }
    private void IsEffB()
    {
        GameObject Effects = Instantiate(Resources.Load("Obj/Effects/dg_02")) as GameObject;
        Effects.transform.SetParent(UiManager._Instance.player.transform);
        Effects.transform.position = UiManager._Instance.player.transform.position;
        Effects.transform.rotation = UiManager._Instance.player.transform.rotation;
        Effects.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();
    }
    private void IsEffC()
    {
        GameObject Effects = Instantiate(Resources.Load("Obj/Effects/dg_03")) as GameObject;
        Effects.transform.SetParent(UiManager._Instance.player.transform);
        Effects.transform.position = UiManager._Instance.player.transform.position;
        Effects.transform.rotation = UiManager._Instance.player.transform.rotation;
        Effects.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();
    }
    private void IsEffD()
    {
        GameObject Effects = Instantiate(Resources.Load("Obj/Effects/dg_04")) as GameObject;
        Effects.transform.SetParent(UiManager._Instance.player.transform);
        Effects.transform.position = UiManager._Instance.player.transform.position;
        Effects.transform.rotation = UiManager._Instance.player.transform.rotation;
        Effects.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();
    }
    //钓鱼上钩
    private void IsFish()
    {
        //钓鱼等于1 可以点击
        UiManager._Instance.MainPanelManager.MainPanelctrl.fish = 1;
        // fishok is set to true here, and nothing in this class sets it back to false.
        transform.gameObject.transform.GetComponent<Animator>().SetBool("fishok", true);
        //通知玩家现在可以使用钓鱼技能
        UiManager._Instance.player.GetComponent<PlayerMoveAi>().Fish();
    }
    /// <summary>
    /// Fishing phase values stored in MainPanelctrl.fish are 1 for hooked (IsFish), 2 here, 3 in
    /// OutFish and 0 when fishing ends.
    /// </summary>
    private void InFish()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.fish = 2;
    }
    private void OutFish()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.fish = 3;
    }
    //结束钓鱼
    private void OverFish()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.fish = 0;
        // Ending fishing also clears the attack combo, because fishing and attacks share the
        // "AttNum" parameter.
        attnum = 0;
        transform.gameObject.transform.GetComponent<Animator>().SetInteger("AttNum", attnum);
    }
    /// <summary>
    /// 减血
    /// </summary>
    private void SubtractHp()
    {
        // Four guards run in order (no target, not attacking, out of range, GoType 0), and each
        // exits without damage but still calls SkillAtt while the player is in Crouch.
        if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go == null)
        {
            //暴击效果
            if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().switcher == Switch.Crouch)
            {
                UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().SkillAtt();
            }
            return;
        }
        if(UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().isAttack==false)
        {
            if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().switcher == Switch.Crouch)
            {
                UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().SkillAtt();
            }
            return;
        }

        if(Vector3.Distance(UiManager._Instance.player.transform.position, UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.transform.position)>UiManager._Instance.playerdata.AcctonArchive[0].MaxAttRange)
        {
            if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().switcher == Switch.Crouch)
            {
                UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().SkillAtt();
            }
            return;
        }

        // GoType 1 is handled as an enemy with EnemyMoveAi and 2 as prey with PreyMoveAi; any
        // other non-zero GoType falls through both branches and does not call SkillAtt.
        if(UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().GoType==0)
        {
            if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().switcher == Switch.Crouch)
            {
                UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().SkillAtt();
            }
            return;
        }
        //攻击暴击效果
        if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().GoType==1)
        {
            if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go == null)
            {
                if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().switcher == Switch.Crouch)
                {
                    UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().SkillAtt();
                }
                return;
            }
            // A target already at Hp below 1 takes no further damage, so its kill is counted for
            // tasks only once.
            if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<EnemyMoveAi>().Hp < 1)
            {
                if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().switcher == Switch.Crouch)
                {
                    UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().SkillAtt();
                }
                return;
            }
            // Example: Attack 12, Def 5, Hp 4 gives 7, capped to 4, so Hp drops to exactly 0 and
            // never goes negative.
            int injured =Attack;
            int Def = UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<EnemyMoveAi>().Def;
            int Hp= UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<EnemyMoveAi>().Hp;

            // The test is strict, so Attack equal to Def deals no damage.
            if (Attack > Def)
            {
                injured = Attack - Def;
                if (injured>=Hp)
                {
                    injured = Hp;
                }
                UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<EnemyMoveAi>().Hp -= injured;
                Tools.SubtractHp(UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.transform.position, injured,0);
                // The kill check runs after subtraction, so only the hit that brings Hp below 1
                // updates tasks.
                if(UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<EnemyMoveAi>().Hp<1)
                {
                    // For each active task (State 1), its definition is found by Id; if the
                    // definition's NpcId matches the dead enemy's Id, Number goes up by one and
                    // State becomes 2 once Number reaches NpcNum, e.g. NpcNum 3 with Number 2
                    // completes on this kill.
                    for (int i=0;i<UiManager._Instance.playerdata.PlayrTask.Count;i++)
                    {
                        if (UiManager._Instance.playerdata.PlayrTask[i].State==1)
                        {
                            for (int j=0;j<DataManager._Instance.task.Count;j++)
                            {
                                if (DataManager._Instance.task[j].Id==UiManager._Instance.playerdata.PlayrTask[i].Id)
                                {
                                    if (DataManager._Instance.task[j].NpcId== UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<EnemyMoveAi>().Id)
                                    {
                                        UiManager._Instance.playerdata.PlayrTask[i].Number = UiManager._Instance.playerdata.PlayrTask[i].Number + 1;
                                        if (UiManager._Instance.playerdata.PlayrTask[i].Number>= DataManager._Instance.task[j].NpcNum)
                                        {
                                            UiManager._Instance.playerdata.PlayrTask[i].State = 2;
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
                //暴击效果
                if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().switcher== Switch.Crouch)
                {
                    UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().SkillAtt();
                }
            }
            else
            {
                injured = 0;
                // A blocked hit still calls Tools.SubtractHp, with 0 as the amount.
                Tools.SubtractHp(UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.transform.position, injured,0);
                //暴击效果
                if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().switcher == Switch.Crouch)
                {
                    UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().SkillAtt();
                }
            }

        }
        //是牲口
        else if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().GoType==2)
        {
            if(UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go==null)
            {
                //暴击效果
                if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().switcher == Switch.Crouch)
                {
                    UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().SkillAtt();
                }
                return;
            }
            // The prey branch uses the same damage rule as enemies and also makes the prey react
            // to the player.
            if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().Hp < 1)
            {
                //暴击效果
                if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().switcher == Switch.Crouch)
                {
                    UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().SkillAtt();
                }
                return;
            }
            int injured = Attack;
            int Def = UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().Def;
            int Hp = UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().Hp;

            if (Attack > Def)
            {
                injured = Attack - Def;
                if (injured >= Hp)
                {
                    injured = Hp;
                }
                // Hp is lowered before the prey is retargeted, so FindEnd or FindOBJ sees the new
                // value.
                UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().Hp -= injured;
                //仇恨值增加
                UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().Go = UiManager._Instance.player;
                // Prey with Category 1 run FindEnd and all other categories run FindOBJ.
                if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().Category == 1)
                {
                    UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().FindEnd();
                }
                else
                {
                    UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().FindOBJ();
                }

                // isAtt is set on every hit that gets past the guards, including blocked hits.
                UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().isAtt = true;
                Tools.SubtractHp(UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.transform.position, injured,0);
                // Same kill-task update as the enemy branch, matched on the prey's Id.
                if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().Hp < 1)
                {
                    for (int i = 0; i < UiManager._Instance.playerdata.PlayrTask.Count; i++)
                    {
                        if (UiManager._Instance.playerdata.PlayrTask[i].State == 1)
                        {
                            for (int j = 0; j < DataManager._Instance.task.Count; j++)
                            {
                                if (DataManager._Instance.task[j].Id == UiManager._Instance.playerdata.PlayrTask[i].Id)
                                {
                                    if (DataManager._Instance.task[j].NpcId == UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().Id)
                                    {
                                        UiManager._Instance.playerdata.PlayrTask[i].Number = UiManager._Instance.playerdata.PlayrTask[i].Number + 1;
                                        if (UiManager._Instance.playerdata.PlayrTask[i].Number >= DataManager._Instance.task[j].NpcNum)
                                        {
                                            UiManager._Instance.playerdata.PlayrTask[i].State = 2;
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
                //暴击效果
                if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().switcher == Switch.Crouch)
                {
                    UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().SkillAtt();
                }
            }
            else
            {
                // Even a fully blocked hit sets the player as the prey's Go and triggers its
                // reaction.
                injured = 0;
                //仇恨值增加
                UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().Go = UiManager._Instance.player;
                if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().Category == 1)
                {
                    UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().FindEnd();
                }
                else
                {
                    UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().FindOBJ();
                }
                UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().isAtt = true;
                Tools.SubtractHp(UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.transform.position, injured,0);
                //暴击效果
                if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().switcher == Switch.Crouch)
                {
                    UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().SkillAtt();
                }
            }
        }
    }
}
