/*
 * Places the player camera relative to the player, using the current map's size to set the limits
 * it can move within. Awake records half the screen size. Init looks up the map, places the camera
 * by its object name, and records the camera-to-player offset in pos.
 */
using UnityEngine;

//玩家摄像头移动
public class MainCameraNove : MonoBehaviour
{
    //是否移动相机
    private bool isCameraMove = true;
    //移动速度
    private float Speed = -15;
    //玩家
    public GameObject Player;
    //相机与玩家的距离
    public Vector3 pos;
    //是否转角
    private bool isPolat = true;
    private float MapZ = 80;
    private float MapX = 80;
    private float Loz = 11.5f;
    private float Lpz = 15.5f;
    private float Lox = 11.5f;
    private float Lpx = 15.5f;
    private int m;
    private float x, y;
    private Transform pw;
    private Vector3 position;
    float width, height;
    void Awake()
    {
        //选择取屏幕宽度的 1/2 
        width = Screen.width / 2f;

        //选择取屏幕高度的 1/2 
        height = Screen.height / 2f;

        position = new Vector3(0, 0, 0);
    }

    //初始化玩家相机位置
    public void Init()
    {
        // The map is matched on Id against the player's MapId. If no row matches, MapX and MapZ
        // keep their default of 80.
        for (int i = 0; i < DataManager._Instance.map.Count; i++)
        {
            if (DataManager._Instance.map[i].Id == UiManager._Instance.playerdata.MapId)
            {
                MapX = DataManager._Instance.map[i].MapX;
                MapZ = DataManager._Instance.map[i].MapZ;
                break;
            }
        }
        // An object named "Camera" sits straight above the player at height 30 looking down. Any
        // other camera is tilted 55° and offset 13.863 on both x and z, so its yaw of 225° faces
        // the player.
        if (name == "Camera")
        {
            gameObject.transform.position = new Vector3(UiManager._Instance.player.transform.position.x, 30, UiManager._Instance.player.transform.position.z);
            gameObject.transform.localRotation = Quaternion.Euler(90, 225, 0);
        }
        else
        {
            gameObject.transform.localRotation = Quaternion.Euler(55, 225, 0);
            gameObject.transform.position = new Vector3(UiManager._Instance.player.transform.position.x + 13.863f, UiManager._Instance.player.transform.position.y + 30, UiManager._Instance.player.transform.position.z + 13.863f);
        }
        pos = gameObject.transform.position - UiManager._Instance.player.transform.position;
        fanwei();
    }
    /// <summary>
    /// Turns the margins into far limits, for example MapZ 80 gives Loz 68.5. It changes Loz and
    /// Lox in place, so a second Init would compute from the already changed values (80 - 68.5 =
    /// 11.5).
    /// </summary>
    private void fanwei()
    {
        Loz = MapZ - Loz;
        Lox = MapX - Lox;
    }
}
