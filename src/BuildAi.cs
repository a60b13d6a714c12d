using UnityEngine;

/// <summary>
/// A world building or box spawned from a worldnpc row (types 10 and 11). Category picks the
/// action the main panel offers when the player targets it.
/// </summary>
public class BuildAi : MonoBehaviour
{
    /// <summary>
    /// 标识
    /// </summary>
    public int Id;

    /// <summary>
    /// 类型
    /// </summary>
    public int Type;

    /// <summary>
    /// 种类
    /// </summary>
    public int Category;

    /// <summary>
    /// 名称（文字Id）
    /// </summary>
    public int Name;

    /// <summary>
    /// 重建记录Id，只有Category 12的建筑才有
    /// </summary>
    public int ReBuildId;

    /// <summary>
    /// 是否可以互动
    /// </summary>
    public bool isResponse = true;

    /// <summary>
    /// GenerateTWO sets only Id, Type and Category; the name is the attribute row of that Id.
    /// </summary>
    void Start()
    {
        for (int i = 0; i < DataManager._Instance.attribute.Count; i++)
        {
            if (DataManager._Instance.attribute[i].Id == Id)
            {
                Name = DataManager._Instance.attribute[i].Name;
                break;
            }
        }
    }
}
