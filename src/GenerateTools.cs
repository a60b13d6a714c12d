/*
 * Adds an editor context-menu command to a component that holds a prefab directory path.
 */
using System;
using UnityEngine;
using UnityEngine.U2D;

public class GenerateTools : MonoBehaviour
{

    [ContextMenu("Generte Prefad")]
    [Obsolete]
    public void generatePrefad()
    {

    }


    public string prefabDirectory = "";
}
