/*
 * Colours a placement footprint green or red while build mode is on, and records in isOK whether
 * it currently overlaps anything other than a "Role"-tagged collider. The trigger callbacks react
 * only when UiManager's isBuild flag is set and ObjectControl is OptForObject or AtPresentObj. The
 * field end remembers the tag of the last overlapping collider. Object_Up and Object_Down move
 * this object's parent up or down in steps of 2 for the selected object, and OpenColor repaints
 * from isOK.
 */
using UnityEngine;

public class BuildingSize : MonoBehaviour
{
    public GameObject ObjectControl;//对象控制
    /// <summary>
    /// Tag of the most recent non-Role collider that overlapped; only a collider with this tag can
    /// clear the blocked state when it exits.
    /// </summary>
    public string end;
    public GameObject ter;
    public bool isOK;
    private RaycastHit hit;

    private Color isB;
    private Color isR;
    private Vector3 BoxV3;
    void Start()
    {
        // Green marks a free spot and red a blocked one, both at 0.9 alpha.
        isB = new Color(0, 0.7f, 0, 0.9f);
        isR = new Color(0.7f, 0, 0, 0.9f);
        isOK = true;
    }
    void OnTriggerEnter(Collider other)
    {
        if(!UiManager._Instance.isBuild)
            return;
        if (ObjectControl != UiManager._Instance.OptForObject&& ObjectControl != UiManager._Instance.AtPresentObj)
            return;
        if (other != null)
        {
            if (other.tag != "Role")
            {
                this.gameObject.GetComponent<Renderer>().material.color = isR;
                isOK = false;
                end = other.tag;
            }
        }
    }
    /// <summary>
    /// Runs on every physics step during an overlap, so the footprint turns red again even after
    /// another collider's exit has cleared it.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (!UiManager._Instance.isBuild)
            return;
        if (ObjectControl != UiManager._Instance.OptForObject && ObjectControl != UiManager._Instance.AtPresentObj)
            return;
        if (other != null)
        {
            if (other.tag != "Role")
            {
                this.gameObject.GetComponent<Renderer>().material.color = isR;
                isOK = false;
                end = other.tag;
            }
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (!UiManager._Instance.isBuild)
            return;
        if (ObjectControl != UiManager._Instance.OptForObject && ObjectControl != UiManager._Instance.AtPresentObj)
            return;
        // Example: a collider tagged A enters, then one tagged B, so end becomes B. Leaving A
        // changes nothing. Leaving B turns the footprint green and sets isOK, and if A is still
        // inside, OnTriggerStay paints it red again on the next step.
        if (end != null && other.tag == end)
        {
            if (other.tag != "Role")
            {
                this.gameObject.GetComponent<Renderer>().material.color = isB;
                isOK = true;
                end = null;
            }
        }
    }
    public void Object_Up(GameObject other)
    {
        if (UiManager._Instance.OptForObject != null)
        {
            if (ObjectControl != UiManager._Instance.OptForObject)
                return;
            // Ignores objects tagged BeiJiChuan, the selected object itself, and objects tagged
            // Role, Enemy, Source or Player.
            if (other.tag != "BeiJiChuan" && other.gameObject != ObjectControl.gameObject)
            {
                if (other.tag == "Role"|| other.tag == "Enemy"|| other.tag == "Source"|| other.tag == "Player")
                    return;
                float oPos = other.gameObject.transform.parent.localPosition.y;
                float P = this.transform.parent.localPosition.y;
                // Stacks on top: the parent moves to 2 above the other object's parent, either for
                // a Cover or for an object whose ObjectControlManager has type 4 and a Category
                // from 101 to 150.
                if (other.tag == "Cover")
                {
                    transform.parent.position = new Vector3(transform.parent.position.x, other.transform.parent.position.y + 2.0f, transform.parent.position.z);
                }
                else if (other.tag != "Player"&& other.GetComponent<ObjectControlManager>().type==4 && other.GetComponent<ObjectControlManager>().Category <= 150 && other.GetComponent<ObjectControlManager>().Category >= 101)
                {
                    transform.parent.position = new Vector3(transform.parent.position.x, other.transform.parent.position.y + 2.0f, transform.parent.position.z);
                }
            }
        }
    }
    public void Object_Down(GameObject other)
    {
        if (UiManager._Instance.OptForObject != null)
        {
            if (ObjectControl != UiManager._Instance.OptForObject)
                return;
            // Any other object, Cover included, lowers the parent by 2 as long as it stands at 2
            // or higher, so this method never takes it below 0: y 3 becomes 1, while y 1.5 stays.
            if (other.tag != "BeiJiChuan" && other.gameObject != ObjectControl.gameObject && other.tag != "Role" && other.tag != "Enemy" && other.tag != "Source" )
            {
                if (other.tag == "Cover")
                {
                    if (transform.parent.position.y >= 2 )
                    {
                        transform.parent.position = new Vector3(transform.parent.position.x, transform.parent.position.y - 2, transform.parent.position.z);
                    }
                }
                else
                {
                    Debug.Log(other.tag);
                    Debug.Log(other.name);
                    if (transform.parent.position.y >= 2)
                    {
                        transform.parent.position = new Vector3(transform.parent.position.x, transform.parent.position.y - 2, transform.parent.position.z);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets the colour from isOK without waiting for a trigger event.
    /// </summary>
    public void OpenColor()
    {
        if (isOK)
        {
            this.gameObject.GetComponent<Renderer>().material.color = isB;
        }
        else {
            this.gameObject.GetComponent<Renderer>().material.color = isR;
        }
    }
}
