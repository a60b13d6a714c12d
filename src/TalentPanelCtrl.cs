/*
 * Builds a talent list panel. Refresh destroys the previous rows, then clones a template item once
 * per entry in the talent data table, filling in its icon, localized name and index. It also sets
 * three star images from the player's level for that talent. Init must be called first, since
 * every other method reaches the view through the cached manager component. BackBtn clears the
 * rows before hiding the panel, so a reopened panel holds only what the next Refresh creates.
 */
using UnityEngine;
using UnityEngine.UI;

public class TalentPanelCtrl : MonoBehaviour
{
    public TalentPanelManager TalentPanelmanager;
    public int NowType = 1;
    /// <summary>
    /// Caches the sibling manager. BackBtn, Refresh and CancelProp all dereference it, so calling
    /// them before Init throws a null reference.
    /// </summary>
    public void Init() {
        TalentPanelmanager = gameObject.GetComponent<TalentPanelManager>();
    }
    public void BackBtn() {
        CancelProp();
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Rebuilds the rows from scratch. The talent table and the player's Talentdata list are both
    /// read at index i, so Talentdata needs at least as many entries as the table or the level
    /// lookup throws.
    /// </summary>
    public void Refresh() {
        CancelProp();
        for (int i = 0; i < DataManager._Instance.talent.Count; i++) {
            GameObject cloneModel = Instantiate (TalentPanelmanager.TalentPanelview.TItem.gameObject,
                TalentPanelmanager.TalentPanelview.Talent.transform);

            cloneModel.transform.Find("Icon").GetComponent<Image>().sprite = Tools.ToIcon(DataManager._Instance.talent[i].Icon);
            cloneModel.transform.Find("Text").GetComponent<Text>().text = DataManager._Instance.language[DataManager._Instance.talent[i].NameTX].StrShow;
            
            // The row's ID is its list position, not any id field of the talent row, so it pairs
            // the row with index i of both the talent table and Talentdata.
            cloneModel.GetComponent<TalentItem>().ID = i;
            
            int votes = UiManager._Instance.playerdata.Talentdata[i].Lv;
            
            // At level 1 or below, the stars keep whatever state the template has; above 1, all
            // three are shown. Levels 2 through 19 step the three sprites one icon index at a
            // time: star A is raised first, then B, then C, and every third level moves the whole
            // set up by one. For example, level 2 gives 4,3,3, level 3 gives 4,4,3, level 4 gives
            // 4,4,4 and level 5 gives 5,4,4. Levels above 19 show the stars with the template's
            // sprites.
            if (votes > 1) {
                cloneModel.transform.Find("StarA").gameObject.SetActive(true);
                cloneModel.transform.Find("StarB").gameObject.SetActive(true);
                cloneModel.transform.Find("StarC").gameObject.SetActive(true);
                GameObject StarA = cloneModel.transform.Find("StarA").gameObject;
                GameObject StarB = cloneModel.transform.Find("StarB").gameObject;
                GameObject StarC = cloneModel.transform.Find("StarC").gameObject;
                if (votes == 2) {
                    StarA.GetComponent<Image>().sprite = Tools.ToIcon(4); StarB.GetComponent<Image>().sprite = Tools.ToIcon(3); StarC.GetComponent<Image>().sprite = StarB.GetComponent<Image>().sprite;
                }else if (votes == 3) {
                    StarA.GetComponent<Image>().sprite = Tools.ToIcon(4);   StarB.GetComponent<Image>().sprite = StarA.GetComponent<Image>().sprite;  StarC.GetComponent<Image>().sprite = Tools.ToIcon(3);           
                }    else if (votes == 4) {
                    StarA.GetComponent<Image>().sprite = Tools.ToIcon(4);  StarB.GetComponent<Image>().sprite = StarA.GetComponent<Image>().sprite;  StarC.GetComponent<Image>().sprite = StarA.GetComponent<Image>().sprite;           
                }else if (votes == 5) {
                    StarA.GetComponent<Image>().sprite =Tools.ToIcon(5);StarB.GetComponent<Image>().sprite = Tools.ToIcon(4);StarC.GetComponent<Image>().sprite =StarB.GetComponent<Image>().sprite;
                }else if (votes == 6) {
                    StarA.GetComponent<Image>().sprite =Tools.ToIcon(5); StarB.GetComponent<Image>().sprite = StarA.GetComponent<Image>().sprite;StarC.GetComponent<Image>().sprite =Tools.ToIcon(4);
                }  else if (votes == 7) {
                    StarA.GetComponent<Image>().sprite = Tools.ToIcon(5);StarB.GetComponent<Image>().sprite = StarA.GetComponent<Image>().sprite;StarC.GetComponent<Image>().sprite =StarA.GetComponent<Image>().sprite;
                }else if(votes == 8){
                         StarA.GetComponent<Image>().sprite = Tools.ToIcon(6); StarB.GetComponent<Image>().sprite =Tools.ToIcon(5); StarC.GetComponent<Image>().sprite =StarB.GetComponent<Image>().sprite;
                  
                }else if(votes == 9){
                        StarA.GetComponent<Image>().sprite = Tools.ToIcon(6);StarB.GetComponent<Image>().sprite = StarA.GetComponent<Image>().sprite; StarC.GetComponent<Image>().sprite =Tools.ToIcon(5);
                   
                }else if(votes == 10){
                         StarA.GetComponent<Image>().sprite = Tools.ToIcon(6);StarB.GetComponent<Image>().sprite = StarA.GetComponent<Image>().sprite;  StarC.GetComponent<Image>().sprite =StarA.GetComponent<Image>().sprite;
                   
                }else if(votes == 11){ 
                         StarA.GetComponent<Image>().sprite = Tools.ToIcon(7); StarB.GetComponent<Image>().sprite =Tools.ToIcon(6);  StarC.GetComponent<Image>().sprite =StarB.GetComponent<Image>().sprite;
                   
                }else if(votes == 12){
                         StarA.GetComponent<Image>().sprite = Tools.ToIcon(7); StarB.GetComponent<Image>().sprite = StarA.GetComponent<Image>().sprite;StarC.GetComponent<Image>().sprite =Tools.ToIcon(6);
                   
                }else if(votes == 13){
                         StarA.GetComponent<Image>().sprite = Tools.ToIcon(7);  StarB.GetComponent<Image>().sprite = StarA.GetComponent<Image>().sprite;StarC.GetComponent<Image>().sprite =StarA.GetComponent<Image>().sprite;
                    
                }else if(votes == 14){
                    StarA.GetComponent<Image>().sprite =Tools.ToIcon(8);StarB.GetComponent<Image>().sprite = Tools.ToIcon(7);StarC.GetComponent<Image>().sprite =StarB.GetComponent<Image>().sprite;
                }else if(votes == 15){
                         StarA.GetComponent<Image>().sprite =Tools.ToIcon(8);StarB.GetComponent<Image>().sprite =StarA.GetComponent<Image>().sprite;

                    StarC.GetComponent<Image>().sprite =Tools.ToIcon(7);
                    
                }else if(votes == 16){
                         StarA.GetComponent<Image>().sprite = Tools.ToIcon(8);
                    StarB.GetComponent<Image>().sprite =StarA.GetComponent<Image>().sprite;
                     StarC.GetComponent<Image>().sprite =StarA.GetComponent<Image>().sprite;
                   
                }else if(votes == 17){
                    StarA.GetComponent<Image>().sprite = Tools.ToIcon(9);
                     StarB.GetComponent<Image>().sprite =Tools.ToIcon(8);
                     StarC.GetComponent<Image>().sprite =StarB.GetComponent<Image>().sprite;
                   
                }else if(votes == 18){
                     StarA.GetComponent<Image>().sprite = Tools.ToIcon(9);
                
                     StarB.GetComponent<Image>().sprite =StarA.GetComponent<Image>().sprite;  StarC.GetComponent<Image>().sprite = Tools.ToIcon(8);
                    
                }else if(votes == 19){
                      StarA.GetComponent<Image>().sprite =Tools.ToIcon(9);StarB.GetComponent<Image>().sprite = StarA.GetComponent<Image>().sprite;StarC.GetComponent<Image>().sprite = StarA.GetComponent<Image>().sprite;
                }
                

            }
            
        }
    }
    /// <summary>
    /// Unity's Destroy is deferred to the end of the frame, so the children stay in place while
    /// this loop runs, and GetChild(i) up to childCount visits each old row once. The same deferral
    /// means that right after Refresh the container briefly holds both the old rows and the new
    /// clones until the frame ends.
    /// </summary>
    public void CancelProp() {
        for (int i=0;i< TalentPanelmanager.TalentPanelview.Talent.transform.childCount;i++){
            Destroy(TalentPanelmanager.TalentPanelview.Talent.transform.GetChild(i).gameObject);
        }
    }
}
