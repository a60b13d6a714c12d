using UnityEngine;

/// <summary>
/// Put on a creature dropped by a dying enemy. The creature's box collider stays off while the
/// enemy body (go) is still in the scene, and is turned back on once that body is gone.
/// </summary>
public class DropEnemy : MonoBehaviour
{
    /// <summary>
    /// 掉落它的敌人
    /// </summary>
    public GameObject go;

    private void FixedUpdate()
    {
        if (go == null)
        {
            this.gameObject.GetComponent<BoxCollider>().enabled = true;
            Destroy(this);
        }
    }
}
