/*
 * Brings out a pet child on a timer: FixedUpdate counts Tim down while IsOK is true, and when it
 * runs out it shows the Pet child and enables and initializes its PetMove. KOver hides the pet
 * again and restarts the countdown.
 */
using UnityEngine;

public class TipPet : MonoBehaviour
{
    private bool IsOK;                            //是否有倒计时
    private GameObject Pet;
    private float Tim;

    // Start is called before the first frame update
    void Start()
    {
        IsOK = true;
        Pet = this.transform.Find("Pet").gameObject;
        Tim = 120;

    }

    void FixedUpdate()
    {
        if (IsOK == true)
        {
            Tim -= Time.fixedDeltaTime;
            if (Tim < 0)
            {
                IsOK = false;
                // Only the first wait, set in Start, is 120 seconds; every later wait is 180.
                Tim = 180;
                Qian();
            }
        }
    }
    public void KOver()
    {
        Pet.gameObject.transform.GetComponent<PetMove>().enabled = false;
        Pet.gameObject.SetActive(false);
        Tim = 180;
        IsOK = true;
    }
    private void Qian()
    {
        Pet.SetActive(true);
        Pet.GetComponent<PetMove>().enabled = true;
        Pet.GetComponent<PetMove>().Init();

    }

}
