/*
 * Makes a world-space label face the camera and removes it after a countdown. isTime starts at 2
 * seconds. When it falls below 1, the NBack and DBack backgrounds and their texts fade out. When
 * it reaches 0 or below, the object destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class UPCanvasRota : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// The lifetime in seconds is public, so it can be changed before the countdown starts.
    /// </summary>
    public float isTime = 2;
    void LateUpdate()
    {
        // Copying the camera's rotation in LateUpdate, after the camera has moved, keeps the label
        // flat to the view every frame.
        this.gameObject.transform.rotation = Camera.main.transform.rotation;
        if (isTime > 0)
        {
            isTime -= Time.deltaTime;
            // In the last second the alpha follows isTime. At isTime 0.5 the backgrounds are black
            // at alpha 0.25 and the text is white at alpha 0.5.
            if (isTime < 1)
            {
                Color color = new Color(0, 0, 0, isTime / 2);
                Color colorT = new Color(1, 1, 1, isTime);
                // The four Find calls run every frame of the fade, so each child has to exist at
                // these exact paths.
                this.gameObject.transform.Find("NBack").GetComponent<Image>().color =color;
                this.gameObject.transform.Find("DBack").GetComponent<Image>().color = color;
                this.gameObject.transform.Find("NBack/NameShow").GetComponent<Text>().color = colorT;
                this.gameObject.transform.Find("DBack/Dialogue").GetComponent<Text>().color= colorT;
            }
            else if (isTime < 1.85f)
            {
                this.gameObject.transform.Find("NBack/NameShow").GetComponent<Text>().color = Color.white;
                this.gameObject.transform.Find("DBack/Dialogue").GetComponent<Text>().color = Color.white;
            }
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
}
