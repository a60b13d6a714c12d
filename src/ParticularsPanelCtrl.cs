/*
 * Panel controller that caches the ParticularsPanelManager from its own object in Init and hides
 * itself in Back; Refresh has no effect.
 */
using UnityEngine;
using UnityEngine.UI;


public class ParticularsPanelCtrl : MonoBehaviour
{
    public ParticularsPanelManager ParticularsPanelmanager;

    #region Base
    public void Init()
    {
        ParticularsPanelmanager = gameObject.GetComponent<ParticularsPanelManager>();
    }
    #endregion

    #region ExternalInterface



    public void Back()
    {
        this.gameObject.SetActive(false);
    }
    #endregion

    public void Refresh()
    {

    }
}
