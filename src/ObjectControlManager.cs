using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Sits on the "Build" child of a placed object (building, farm, box, character) made by
/// Tools.Generate. It carries the object's table values and its build-mode state: the footprint
/// (Building / BuildingSize), the saved position BuilPos that identifies it in PlayerArchitecture,
/// and the item it counts as in storage. In build mode a tap selects it and, selected, a finger
/// on the screen carries it to the ground under the finger.
/// </summary>
public class ObjectControlManager : MonoBehaviour, IPointerClickHandler
{
    #region 物体表

    /// <summary>
    /// 类型: 1 玩家 2 NPC 3 生物 4 建筑 5 箱子
    /// </summary>
    public int type;

    /// <summary>
    /// 种类
    /// </summary>
    public int Category;

    /// <summary>
    /// 是否响应操作
    /// </summary>
    public bool Response;

    /// <summary>
    /// 占地
    /// </summary>
    public float AreaX;
    public float AreaY;

    /// <summary>
    /// 格子
    /// </summary>
    public int Grid;

    /// <summary>
    /// 制作组
    /// </summary>
    public int Grod;

    /// <summary>
    /// 模型缩放
    /// </summary>
    public float Scale;

    /// <summary>
    /// 动作Id
    /// </summary>
    public int ActionId;

    #endregion

    #region 属性表

    public int Id;
    public float Nation;
    public int Name;
    public float HP;
    public float Attack;
    public float Defense;
    public float AttackSpeed;
    public float WalkSpeed;
    public float RunSpeed;
    public float MaxAttRange;
    public float MinAttRange;
    public float RebornTime;
    public float Suffer;
    public float WorkRange;
    public int AbilityId;
    public bool RebornType;

    #endregion

    #region 建造

    /// <summary>
    /// 实例标识
    /// </summary>
    public int GetIntId;

    /// <summary>
    /// 碰撞编号
    /// </summary>
    public int CrashNumber;

    /// <summary>
    /// 占地显示（名为BuildingSize的子物体）
    /// </summary>
    public GameObject Building;

    /// <summary>
    /// 带BuildingSize组件的占地，与Building是同一个物体
    /// </summary>
    public GameObject BuildingSize;

    /// <summary>
    /// 本体
    /// </summary>
    public GameObject House;

    /// <summary>
    /// 服饰
    /// </summary>
    public GameObject Materia;

    /// <summary>
    /// 放置的根物体
    /// </summary>
    public GameObject go;

    /// <summary>
    /// 存档里的位置, equal to the PlayerArchitecture x, y, z of this object
    /// </summary>
    public Vector3 BuilPos;

    /// <summary>
    /// 1 新放置尚未付款 0 已在存档中
    /// </summary>
    public int BuilInt;

    /// <summary>
    /// 已付款
    /// </summary>
    public bool isNo;

    /// <summary>
    /// 是否被选中
    /// </summary>
    public bool isTarget;

    /// <summary>
    /// 是否计时
    /// </summary>
    public bool isClock;

    /// <summary>
    /// 计时按钮
    /// </summary>
    public Button CountDownBtn;

    /// <summary>
    /// 对应的物品与物品类型，用于仓库计数
    /// </summary>
    public int ItemId;
    public int ItemType;

    #endregion

    /// <summary>
    /// Runs after Tools.Generate has filled the fields: links the footprint to this object, records
    /// the saved position and looks up the item this object is counted as.
    /// </summary>
    void Start()
    {
        go = this.transform.parent.gameObject;
        BuilPos = this.transform.parent.localPosition;

        BuildingSize = Building;
        if (BuildingSize.GetComponent<BuildingSize>() == null)
        {
            BuildingSize.AddComponent<BuildingSize>();
        }
        BuildingSize.GetComponent<BuildingSize>().ObjectControl = this.gameObject;

        for (int i = 0; i < DataManager._Instance.item.Count; i++)
        {
            if (DataManager._Instance.item[i].ObjectId == Id)
            {
                ItemId = DataManager._Instance.item[i].Id;
                ItemType = DataManager._Instance.item[i].Type;
                break;
            }
        }
        if (isTarget)
        {
            BuildingSize.GetComponent<BuildingSize>().OpenColor();
        }
    }

    void Update()
    {
        if (isTarget && UiManager._Instance.isBuild && Input.GetMouseButton(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (ray.direction.y < 0)
            {
                this.transform.parent.position = ray.GetPoint(-ray.origin.y / ray.direction.y);
            }
        }
    }

    /// <summary>
    /// In build mode, with nothing else chosen, a tap selects this object.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (UiManager._Instance.isBuild && UiManager._Instance.OptForObject == null)
        {
            UiManager._Instance.BuildPanelManager.BuildPanelctrl.ObjBtn(gameObject);
            BuildingSize.GetComponent<BuildingSize>().OpenColor();
        }
    }

    /// <summary>
    /// Called after each 90 degree turn in build mode. Placeholder: what it recomputes is not
    /// known from its callers.
    /// </summary>
    public void AttackPoint()
    {
    }
}
