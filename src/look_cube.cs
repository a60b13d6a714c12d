/*
 * Orbits the camera around target. Dragging with the left mouse button changes yaw and pitch, and
 * the scroll wheel changes distance. Each frame the position is rebuilt from those three values
 * and turned to face target.
 */
using UnityEngine;
using UnityEngine.UI;

public class look_cube : MonoBehaviour
{
    //玩家目标
    public Transform target;

    //水平旋转度数
    private float r;

    //竖直旋转度数
    private float z;

    //摄像机与玩家之间的间距
    private float deep;

    void Start()
    {
    }
    
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            //根据鼠标X轴滑动的量改变摄像机水平旋转角度
            float mouseX = Input.GetAxis("Mouse X");
            r += mouseX * 5;

            //根据鼠标Y轴滑动的量改变摄像机垂直方向旋转角度
            float mouseY = Input.GetAxis("Mouse Y");
            Debug.Log(mouseY);
            z += mouseY * 5;

            //限制摄像机垂直方向旋转的角度
            z = Mathf.Clamp(z, -85, 85);
        }

        //根据滑轮滑动的量摄像机与玩家的间距
        float w = Input.GetAxis("Mouse ScrollWheel");
        // deep starts at 0, and the clamp lifts it to 2 on the first frame.
        deep += 5 * w;
        //限制摄像机与玩家的间距
        deep = Mathf.Clamp(deep, 2, 10);

        //根据更改后的旋转角度和间距计算摄像机的最终位置
        Vector3 p = target.position + Quaternion.Euler(-z, r, 0) * new Vector3(0, 0, -deep);

        // With r and z at 0 and deep at 2, the camera sits 2 units from target along the world
        // negative z axis.
        transform.position = p;

        //让摄像机看向玩家
        Vector3 dir = target.position - transform.position;
        transform.rotation = Quaternion.LookRotation(dir);
    }
}
