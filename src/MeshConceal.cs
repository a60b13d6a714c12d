using UnityEngine;

/// <summary>
/// Put on each child of a stacked building part (type 4, Category 101 to 150). Its renderer is
/// hidden while the player stands under it, so the player stays visible, and shown otherwise.
/// </summary>
public class MeshConceal : MonoBehaviour
{
    Renderer Mesh;

    void Start()
    {
        Mesh = this.gameObject.GetComponent<Renderer>();
    }

    void LateUpdate()
    {
        if (Mesh == null || UiManager._Instance.player == null)
        {
            return;
        }

        Vector3 p = UiManager._Instance.player.transform.position;
        Bounds b = Mesh.bounds;
        bool under = p.y < b.min.y && p.x >= b.min.x && p.x <= b.max.x && p.z >= b.min.z && p.z <= b.max.z;
        Mesh.enabled = !under;
    }
}
