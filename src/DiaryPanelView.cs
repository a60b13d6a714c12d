/*
 * Sets up the diary panel: it finds the back and ad buttons, binds them to DiaryPanelctrl and then
 * asks the controller to refresh its content.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiaryPanelView : MonoBehaviour
    {
        public DiaryPanelManager DiaryPanelmanager;
        public Button BackBtn;
        public GameObject Diary;
        public GameObject Content;
        public Button Ad;
        public void Init()
        {
            DiaryPanelmanager = gameObject.GetComponent<DiaryPanelManager>();
            FindUI();
            EventBind();
            // Refresh runs after the buttons are bound, so the controller works with a fully set
            // up view.
            DiaryPanelmanager.DiaryPanelctrl.Refresh();
        }

        public void FindUI()
        {
            BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
            Ad = transform.Find("Bg/AdBtn").GetComponent<Button>();
        }

        public void EventBind()
        {
            BackBtn.onClick.AddListener(DiaryPanelmanager.DiaryPanelctrl.Back);
        Ad.onClick.AddListener(DiaryPanelmanager.DiaryPanelctrl.AdBtn);


        }
    }
