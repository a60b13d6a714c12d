using UnityEngine;

/// <summary>
/// Day and night cycle: sky is the sun's angle in degrees, 0 to 360, advanced over game time and
/// applied as the sun's pitch. LiMove lights the lamps while sky is between 216 and 336.
/// </summary>
public class sunMove : MonoBehaviour
{
    /// <summary>
    /// 太阳角度
    /// </summary>
    public float sky;

    /// <summary>
    /// Degrees per second; 0.5 makes a 12 minute day.
    /// </summary>
    float speed = 0.5f;

    /// <summary>
    /// The sun's yaw, kept from the scene so only the pitch turns.
    /// </summary>
    float yaw;

    void Start()
    {
        yaw = this.transform.localEulerAngles.y;
    }

    void Update()
    {
        sky += speed * Time.deltaTime;

        if (sky >= 360)
        {
            sky -= 360;
        }

        this.transform.localRotation = Quaternion.Euler(sky, yaw, 0);
    }
}
