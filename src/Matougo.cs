using UnityEngine;

/// <summary>
/// Dock: the boat child (with ChGo) starts by sailing back from the stop, then calls at the dock
/// every 100 seconds. ChGo calls Gv when it is back at its start and Mk when it has left again.
/// </summary>
public class Matougo : MonoBehaviour
{
    Vector3 Fcp;
    GameObject Ch;
    bool yc;

    private void Start()
    {
        Ch = this.gameObject.GetComponentInChildren<ChGo>(true).gameObject;
        Fcp = Ch.gameObject.transform.position;
        Chus();
        InvokeRepeating("Chuan", 100, 100);
        yc = false;
    }

    /// <summary>
    /// 船回到起点
    /// </summary>
    public void Gv()
    {
        Ch.gameObject.transform.position = Fcp;
        Ch.gameObject.GetComponent<ChGo>().enabled = false;
        Ch.gameObject.SetActive(false);
    }

    private void Chus()
    {
        Ch.gameObject.SetActive(true);
        Ch.gameObject.GetComponent<ChGo>().enabled = true;
        Ch.gameObject.GetComponent<ChGo>().Bnit();
    }

    void Chuan()
    {
        // yc blocks a new call until Overc runs.
        if (!yc)
        {
            yc = true;
            Ch.gameObject.SetActive(true);
            Ch.gameObject.GetComponent<ChGo>().enabled = true;
            Ch.gameObject.GetComponent<ChGo>().Init();
        }
    }

    /// <summary>
    /// 船离开码头
    /// </summary>
    public void Mk()
    {
        Invoke("Overc", 1f);
    }

    private void Overc()
    {
        Ch.gameObject.GetComponent<ChGo>().enabled = false;
        Ch.gameObject.SetActive(false);
        Ch.gameObject.transform.position = Fcp;
        yc = false;
    }
}
