/*
 * List entry in the pedlar panel that, when clicked, marks itself with its child Image and passes
 * its index to the pedlar controller's Xuanze.
 */
using UnityEngine;
using UnityEngine.UI;

public class PedlarItem : MonoBehaviour
{
    /// <summary>
    /// -1 is the "nothing assigned" value; clicks are ignored until str is set to 0 or more.
    /// </summary>
    public int str = -1;
    public Button end;
    private void Start()
    {
        end = transform.GetComponent<Button>();
        end.onClick.AddListener(OnChick);
    }
    public void OnChick()
    {
        if (str < 0)
        {
            return;
        }
        else
        {
            gameObject.transform.Find("Image").gameObject.SetActive(true);
            UiManager._Instance.PedlarPanelManager.PedlarPanelctrl.Xuanze(str);
        }
    }
}
