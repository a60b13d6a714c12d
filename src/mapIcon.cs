/*
 * Holds map data. MapIcon ties an image and position to a grid key and lists the nodes that
 * contain it. MapNode records the icon keys of a 2×2 block.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MapIcon
{
    public Image image;
    public bool isShow;
    public int spIndex;
    public Vector3 pos = new Vector3();
    public Vector2 key;
    public List<MapNode> parentNodes = new List<MapNode>();
}

public class MapNode
{
    public Vector2 key;
    public Vector2 pos;
    public bool isShow = false;
    public List<Vector2> iconKeys = new List<Vector2>();
    /// <summary>
    /// Init(3, 5) adds (3,5), (4,5), (3,6) and (4,6). A second call appends duplicates.
    /// </summary>
    public void Init(int x, int y)
    {
        iconKeys.Add(new Vector2(x, y));
        iconKeys.Add(new Vector2(x + 1, y));
        iconKeys.Add(new Vector2(x, y + 1));
        iconKeys.Add(new Vector2(x + 1, y + 1));
    }
}
