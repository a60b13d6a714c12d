using UnityEngine;

/// <summary>
/// Appearing effect for a newly placed room: Init shrinks the building to nothing, then it grows
/// back to its own scale over one second and this component removes itself.
/// </summary>
public class BuiChu : MonoBehaviour
{
    Vector3 Scale;
    float s;
    bool isGrow;

    public void Init()
    {
        Scale = this.transform.localScale;
        s = 0;
        this.transform.localScale = Vector3.zero;
        isGrow = true;
    }

    void Update()
    {
        if (isGrow)
        {
            s = Mathf.MoveTowards(s, 1, Time.deltaTime);
            this.transform.localScale = Scale * s;

            if (s >= 1)
            {
                isGrow = false;
                Destroy(this);
            }
        }
    }
}
