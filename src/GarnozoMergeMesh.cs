/*
 * At start, merges the meshes of all child renderers into one mesh on this object, keeping each
 * child as its own sub-mesh, and hides the originals.
 */
using UnityEngine;

public class GarnozoMergeMesh : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        MeshRenderer[] meshRenderer = GetComponentsInChildren<MeshRenderer>();
        Material[] mat = new Material[meshRenderer.Length];
        for (int i = 0; i < meshRenderer.Length; i++)
        {
            // Materials pair with sub-meshes by index, so the renderer and filter lists must come
            // back in the same order and count.
            mat[i] = meshRenderer[i].sharedMaterial;
        }

        MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();
        CombineInstance[] combine = new CombineInstance[meshFilters.Length];

        for (int i = 0; i < meshFilters.Length; i++)
        {
            combine[i].mesh = meshFilters[i].sharedMesh;
            // Vertices are baked in world space, so the merged mesh lines up only while this
            // object has an identity transform.
            combine[i].transform = meshFilters[i].transform.localToWorldMatrix;
            meshFilters[i].gameObject.SetActive(false);
        }


        MeshRenderer currentMeshRenderer = gameObject.AddComponent<MeshRenderer>();
        MeshFilter currentMeshFilter = gameObject.AddComponent<MeshFilter>();
        currentMeshFilter.mesh = new Mesh();

        //通过closet开关属性，确定是否合并子集的mesh
        currentMeshFilter.mesh.CombineMeshes(combine, false);
        //通过设置active值，选择性渲染指定Mesh
        gameObject.SetActive(true);

        currentMeshRenderer.sharedMaterials = mat;
    }
}
