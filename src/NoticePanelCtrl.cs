/*
 * Panel controller whose Init caches the NoticePanelManager on the same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class NoticePanelCtrl : MonoBehaviour {
    public NoticePanelManager NoticePanelmanager;

    public void Init (){
        NoticePanelmanager = gameObject.GetComponent<NoticePanelManager> ();
    }
}
