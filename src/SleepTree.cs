/*
 * Toggles a sleeping look. Sleep(1) sets the Animator's isSleep flag and shows a nested child
 * found by path. Any other value clears the flag and hides that child.
 */
using UnityEngine;

public class SleepTree : MonoBehaviour
{
    public void Sleep(int i)
    {
        if (i == 1)
        {
            gameObject.GetComponent<Animator>().SetBool("isSleep", true);
            gameObject.transform.Find("Bone_diaoqiao01/Bone_diaoqiao02/Bone_diaoqiao03/Bulk_025_03").gameObject.SetActive(true);           
        }
        else
        {
            gameObject.GetComponent<Animator>().SetBool("isSleep", false);
            gameObject.transform.Find("Bone_diaoqiao01/Bone_diaoqiao02/Bone_diaoqiao03/Bulk_025_03").gameObject.SetActive(false);          
        }
    }
}
