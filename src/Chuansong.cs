using UnityEngine;

public class Chuansong : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The first visitor comes after 2 s, then one every 10 s while enabled.
        InvokeRepeating("Chuans", 2f, 10.0f);
    }

    private void Chuans() {
        ShopDeal.ZhenNpc();
    }
}
