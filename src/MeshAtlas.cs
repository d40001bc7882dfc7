using UnityEngine;

/// <summary>
/// A sprite of the 3D map.
/// </summary>
public class MeshAtlas : MonoBehaviour
{
    public string spriteName;
}
