/*
 * Sets up the rename panel: Init fetches the RenamePanelManager, caches the two buttons, two texts
 * and the name input, binds Back and Enter to RenamePanelctrl, then writes the initial input text,
 * title, tips and button caption.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 打开修改名称面板
/// </summary>
///*****************视图层******************
public class RenamePanelView : MonoBehaviour
{
        public RenamePanelManager RenamePanelmanager;          //控制层
        public Button Back;                                    //返回按钮
        public Button Enter;                                   //确定按钮
        public Text Title;                                     //标题
        public Text Tips;                                      //提示文本
        public InputField NameInputField;                      //输入名称


     public void Init()
     {
          RenamePanelmanager = gameObject.GetComponent<RenamePanelManager>();
          FindUI();
          EventBind();
          // Filling text rather than the placeholder means the field starts with this string as
          // real content, which the player edits or replaces.
          NameInputField.text = Tools.StrHin(657);
          Title.text = Tools.StrHin(658);
          // Tips joins three pieces: StrHin(659), the literal 100 turned into the string 100, then
          // StrHin(106).
          Tips.text = Tools.StrHin(659) + 100.ToString() + Tools.StrHin(106);
          Enter.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(603);
     }

     /// <summary>
     /// 查找组件
     /// </summary>
     public void FindUI()
     {
          Back = transform.Find("Bg/Back").GetComponent<Button>();
          Enter = transform.Find("Bg/Enter").GetComponent<Button>();
          Title = transform.Find("Bg/Image/Text").GetComponent<Text>();
          Tips = transform.Find("Bg/Text").GetComponent<Text>();
          NameInputField = transform.Find("Bg/NameInputField").GetComponent<InputField>();
          
     }

     /// <summary>
     /// 绑定事件
     /// </summary>
     public void EventBind()
     {
          Back.onClick.AddListener(RenamePanelmanager.RenamePanelctrl.Back);
          Enter.onClick.AddListener(RenamePanelmanager.RenamePanelctrl.Confirm);
     }
}
