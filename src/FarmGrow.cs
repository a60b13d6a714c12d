using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;


/// <summary>
/// Crop growth timer: it runs while isCountDown is false, and each expiry raises CountFrequency,
/// the growth stage.
/// </summary>
public class FarmGrow : MonoBehaviour
{
    /// <summary>
    /// 成长倒计时
    /// </summary>
    public float CountDownNumber;

    /// <summary>
    /// 倒计时是否开启
    /// </summary>
    public bool isCountDown = true;

    /// <summary>
    /// 计时频次
    /// </summary>
    public int CountFrequency;

    /// <summary>
    /// 采集ID
    /// </summary>
    public int AcquisitionID;

    /// <summary>
    /// 采集种类
    /// </summary>
    public bool PlantKind = true;
    // Start is called before the first frame update
    void Start()
    {
    }

    void FixedUpdate()
    {
        if (!isCountDown)
        {
            CountDownNumber -= Time.fixedDeltaTime;

            if (CountDownNumber <= 0)
            {
                // A harvested plant becomes collectable again when the timer ends.
                if (!PlantKind)
                {
                    PlantKind = true;
                }

                // Stops after one expiry; something must set isCountDown false and CountDownNumber
                // again for the next stage.
                isCountDown = true;
                CountFrequency += 1;
                // BotanyInteraction and the animator are both given the new stage so interaction
                // and visuals agree.
                this.gameObject.GetComponent<BotanyInteraction>().CountFrequency = CountFrequency;
                this.gameObject.GetComponent<Animator>().SetInteger("CountFrequency", CountFrequency);
            }
        }
    }
}
