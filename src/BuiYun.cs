using UnityEngine;

/// <summary>
/// Cloud effect over a newly placed building: Init shrinks the building Bu to nothing, then it
/// grows back to its scale m over one second, and the cloud removes itself.
/// </summary>
public class BuiYun : MonoBehaviour
{
    /// <summary>
    /// 建筑的缩放
    /// </summary>
    public float m;

    /// <summary>
    /// 建筑
    /// </summary>
    public GameObject Bu;

    bool isGrow;
    float s;

    public void Init()
    {
        s = 0;
        Bu.transform.localScale = Vector3.zero;
        isGrow = true;
    }

    void Update()
    {
        if (isGrow)
        {
            s = Mathf.MoveTowards(s, m, m * Time.deltaTime);
            Bu.transform.localScale = new Vector3(s, s, s);

            if (s >= m)
            {
                isGrow = false;
                Destroy(this.gameObject);
            }
        }
    }
}
