using UnityEngine;

/// <summary>
/// Shows its object on the map while active.
/// </summary>
public class MapMarker : MonoBehaviour
{
    public bool isActive = true;
}
