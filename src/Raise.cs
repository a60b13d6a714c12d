using UnityEngine;

/// <summary>
/// Marks a raised animal ("Dw" tag); speak is the text id it says when the player targets it.
/// </summary>
public class Raise : MonoBehaviour
{
    /// <summary>
    /// 说话内容
    /// </summary>
    public int speak;
}
