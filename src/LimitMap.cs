using UnityEngine;

/// <summary>
/// A map-edge zone (tag "CheckLimited"). FireTank bends a bullet that enters it along
/// SpeedFireCollider.
/// </summary>
public class LimitMap : MonoBehaviour
{
    public Vector2 SpeedFireCollider;
}
