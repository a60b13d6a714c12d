using UnityEngine;

public class SubtractHpMove : MonoBehaviour
{
    private Vector3 des;
    // Start is called before the first frame update
    void Start()
    {
        des = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);
    }

    // Update is called once per frame
    void Update()
    {
        // MoveTowards lands exactly on des, so this equality is reached, after about 0.67 s at 1.5
        // units/s.
        if (transform.position == des)
        {
            Destroy(gameObject);
        }
        else
        {
            transform.position = Vector3.MoveTowards(transform.position, des, 1.5f * Time.deltaTime);
        }
    }
}
