/*
 * Keeps a camera at a fixed offset from UiManager's player while holding its view inside the
 * current map. Start and Init place the camera above the player and store that offset in pos. Init
 * also reads MapX and MapZ for the player's MapId and turns them into upper bounds. LateUpdate
 * clamps the player's x and z into the allowed rectangle before adding the offset, so near a map
 * edge the camera stops while the player keeps moving.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Vector3 pos;
    private void Start()
    {
        gameObject.transform.position = new Vector3(UiManager._Instance.player.transform.position.x, UiManager._Instance.player.transform.position.y + 30, UiManager._Instance.player.transform.position.z);
        gameObject.transform.localRotation = Quaternion.Euler(90, 225, 0);
        pos = gameObject.transform.position - UiManager._Instance.player.transform.position;
    }
    /// <summary>
    /// Defaults used when no map row matches the player's MapId.
    /// </summary>
    float MapZ = 80;
    float MapX = 80;

    /// <summary>
    /// Loz and Lox start as margins from the far edges and become upper limits after fanwei; Lpz
    /// and Lpx are fixed lower limits.
    /// </summary>
    float Loz = 10.5f;
    float Lpz = 12.5f;
    float Lox = 10.5f;
    float Lpx = 12.5f;
    public void Init()
    {
        for (int i = 0; i < DataManager._Instance.map.Count; i++) {
            if (DataManager._Instance.map[i].Id == UiManager._Instance.playerdata.MapId) {
                MapX = DataManager._Instance.map[i].MapX;
                MapZ = DataManager._Instance.map[i].MapZ;
                break;
            }
        }
        
        
        // A camera named Camera looks straight down from y 30. Any other camera sits 14.851
        // further along x and z with a 55-degree pitch, and both are turned 225 degrees.
        if (this.gameObject.name == "Camera")
        {
            gameObject.transform.position = new Vector3(UiManager._Instance.player.transform.position.x, 30, UiManager._Instance.player.transform.position.z);
            gameObject.transform.localRotation = Quaternion.Euler(90, 225, 0);
        }
        else
        {
            gameObject.transform.localRotation = Quaternion.Euler(55, 225, 0);
            gameObject.transform.position = new Vector3(UiManager._Instance.player.transform.position.x + 14.851f,
                30, UiManager._Instance.player.transform.position.z + 14.851f);
        }
        pos = gameObject.transform.position - UiManager._Instance.player.transform.position;
        fanwei();
    }
    /// <summary>
    /// With an 80 by 80 map, the limits become 69.5 on both x and z. fanwei subtracts from the
    /// current values, so a second Init computes 80 − 69.5 = 10.5 instead.
    /// </summary>
    private void fanwei() {
        Loz = MapZ - Loz;
        Lox = MapX - Lox;
    }
    private void LateUpdate()
    {
        if (UiManager._Instance.player != null)
        {
            Vector3 p= UiManager._Instance.player.transform.position;
            // The nine branches cover every combination of x below, inside or above its range with
            // z below, inside or above its range. For example, a player at x 5, z 40 on an 80 map
            // has x clamped to 12.5 and z kept, so the camera stops sliding while the player goes
            // on.
            if(p.x>=Lpx&& p.x <= Lox && p.z >= Lpz && p.z <= Loz)
            {
                gameObject.transform.position = p + pos;

            }
            else if (p.x < Lpx && p.z >= Lpz && p.z <= Loz)
            {
                p.x = Lpx;
                gameObject.transform.position = p + pos;
            }
            else if (p.x > Lox && p.z >= Lpz && p.z <= Loz)
            {
                p.x = Lox;
                gameObject.transform.position = p + pos;
            }
            else if (p.x>= Lpx && p.x <= Lox && p.z < Lpz )
            {
                p.z = Lpz ;
                gameObject.transform.position = p + pos;
            }
            else if (p.x >= Lpx && p.x <= Lox && p.z > Loz)
            {
                p.z = Loz;
                gameObject.transform.position = p + pos;
            }
            else if (p.x > Lox && p.z > Loz)
            {
                p.x = Lox;
                p.z = Loz;
                gameObject.transform.position = p + pos;
            }
            else if (p.x < Lpx && p.z > Loz)
            {
                p.x = Lpx;
                p.z = Loz;
                gameObject.transform.position = p + pos;
            }
            else if (p.x < Lpx && p.z < Lpz )
            {
                p.x = Lpx;
                p.z = Lpz;
                gameObject.transform.position = p + pos;
            }
            else if (p.x > Lox && p.z < Lpz)
            {
                p.x = Lox;
                p.z = Lpz;
                gameObject.transform.position = p + pos;
            }
        }
    }
    
}
