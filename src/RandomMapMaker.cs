using UnityEngine;

/// <summary>
/// Builds a random map from a maprandom row: the worldnpc GameObjectId is laid as tiles of
/// _AreaX by _AreaY over a _width by _depth area starting at this object's position (the row's
/// origin), each tile at a random whole height from 0 to _maxHeight. The tiles are children of this
/// object.
/// </summary>
public class RandomMapMaker : MonoBehaviour
{
    //地图尺寸
    public float _width;
    public float _depth;
    public float _maxHeight;

    //地图原点
    public float _originX;
    public float _originY;
    public float _originZ;

    /// <summary>
    /// 选中的地图
    /// </summary>
    public int id;

    /// <summary>
    /// 铺设的物体（worldnpc Id）
    /// </summary>
    public int GameObjectId;

    public int MapId;

    //单块占地
    public float _AreaX;
    public float _AreaY;

    public void Init()
    {
        for (float x = 0; x < _width; x += _AreaX)
        {
            for (float z = 0; z < _depth; z += _AreaY)
            {
                float y = Mathf.Round(Random.Range(0, _maxHeight));
                Vector3 pos = new Vector3(_originX + x, _originY + y, _originZ + z);
                GameObject tile = Tools.GenerateTWO(MapId, GameObjectId, pos, 0, 0, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);

                // GenerateTWO returns null when the prefab is missing.
                if (tile != null)
                {
                    tile.transform.SetParent(this.transform);
                }
            }
        }
    }
}
