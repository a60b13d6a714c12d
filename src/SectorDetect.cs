using UnityEngine;

/// <summary>
/// Cone (sector) test used by the enemies to decide whether a target is in front of them.
/// </summary>
public static class SectorDetect
{
    /// <summary>
    /// True when attacked lies closer than radius to attacker and inside the cone of the given
    /// full angle (degrees) around attacker's forward, e.g. angle 60 allows 30 degrees either side.
    /// </summary>
    public static bool UmbrellaAttact(Transform attacker, Transform attacked, float angle, float radius)
    {
        Vector3 deltaA = attacked.position - attacker.position;
        float tmpAngle = Vector3.Angle(deltaA, attacker.forward);

        if (tmpAngle < angle * 0.5f && deltaA.magnitude < radius)
        {
            return true;
        }

        return false;
    }
}
