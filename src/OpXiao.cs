/*
 * Plays an intro animation for a UI object that flies from the PlaBtn button back to its own
 * position. Init records the current position as the target, shrinks the object to zero and shows
 * a hint. Update moves it at 500 units per second while its scale grows linearly to full size over
 * one second. Within 0.1 units it snaps to the target at full scale and disables itself.
 */
using UnityEngine;

public class OpXiao : MonoBehaviour
{
    Vector3 Po;
    bool IsGo;
    float m;   
    public void Init()
    {
        Po = gameObject.transform.position;
        gameObject.transform.localScale = Vector3.zero;
        gameObject.transform.position = UiManager._Instance.MainPanelManager.MainPanelview.PlaBtn.transform.position;
        Tools.HinPanel(DataManager._Instance.language[341].StrShow);
        m = 0;
        IsGo = true;
    }
    void Update()
    {
        if (IsGo)
        {
            transform.position = Vector3.MoveTowards(transform.position, Po, Time.deltaTime * 500);
            m += Time.deltaTime;
            if (m > 1)
            {
                m = 1;
            }
            transform.localScale = Vector3.one * m;
            if (Vector3.Distance(Po, transform.position) < 0.1f)
            {
                IsGo = false;
                transform.position = Po;
                transform.GetComponent<OpXiao>().enabled = false;
                transform.localScale = Vector3.one;
            }
        }
    }
}
