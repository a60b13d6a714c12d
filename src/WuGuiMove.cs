/*
 * Moves a Rigidbody back and forth along the world z axis, between a point 10 units behind and a
 * point 10 units ahead of where it started. It turns to face the far point only on the forward
 * leg.
 */
using UnityEngine;

public class WuGuiMove : MonoBehaviour
{
    Vector3 Op, End;
    float Speed;
    Rigidbody mmRigidbody;
    bool Fx;
    void Start()
    {
        // Both end points are fixed at Start from the starting position, so the path does not
        // follow the object if it is moved later.
        Op = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - 10f);
        End = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z + 10f);
        Speed = 0.5f;
        mmRigidbody = gameObject.GetComponent<Rigidbody>();
        Fx = true;
    }

    void FixedUpdate()
    {
        if (Fx)
        {
           gameObject.transform.LookAt(End);
            Vector3 dir = End - gameObject.transform.position;
            dir = dir.normalized;
            // At Speed 0.5 and the default 0.02 s physics step, each tick moves 0.01 units, so a
            // full 20 unit leg takes about 40 seconds.
            mmRigidbody.MovePosition(mmRigidbody.position + dir * Speed * Time.fixedDeltaTime);
            if (gameObject.transform.position.z > End.z)
            {

                Fx = false;
            }
        }
        else
        {
            Vector3 dir = Op - gameObject.transform.position;
            dir = dir.normalized;
            mmRigidbody.MovePosition(mmRigidbody.position + dir * Speed * Time.fixedDeltaTime);
            if (gameObject.transform.position.z < Op.z)
            {
                Fx = true;
            }
        }

    }
}
