using UnityEngine;

/// <summary>
/// Scripted camera moves for build mode and plots. While istrue, the camera eases toward
/// destination at speedplot units per second as long as isPlot is set, and turns toward the Euler
/// angles Rotdestination by Rotspeedplot degrees per step as long as RotisPlot is set. Each flag
/// clears itself on arrival.
/// </summary>
public class ScaleAndMove : MonoBehaviour
{
    /// <summary>
    /// 是否由脚本控制镜头
    /// </summary>
    public bool istrue;

    //剧情移动
    public bool isPlot;
    public float speedplot;
    public Vector3 destination;

    //剧情旋转
    public bool RotisPlot;
    public float Rotspeedplot;
    public Vector3 Rotdestination;

    void LateUpdate()
    {
        if (!istrue)
        {
            return;
        }

        if (isPlot)
        {
            this.transform.position = Vector3.MoveTowards(this.transform.position, destination, speedplot * Time.deltaTime);

            if (Vector3.Distance(this.transform.position, destination) < 0.1f)
            {
                this.transform.position = destination;
                isPlot = false;
            }
        }

        if (RotisPlot)
        {
            Quaternion end = Quaternion.Euler(Rotdestination.x, Rotdestination.y, Rotdestination.z);
            this.transform.rotation = Quaternion.RotateTowards(this.transform.rotation, end, Rotspeedplot);

            if (this.transform.rotation == end)
            {
                RotisPlot = false;
            }
        }
    }
}
