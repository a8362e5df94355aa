using UnityEngine;

/// <summary>
/// Per-level data set by the scene, indexed by level - 1.
/// </summary>
public class LevelDetailsManager : MonoBehaviour
{
    public static LevelDetailsManager myScript;

    /// <summary>
    /// x is the medals and y the cash a level pays.
    /// </summary>
    public Vector2[] LevelReward;
    /// <summary>
    /// 1 is an assault level; any other value a sniper level.
    /// </summary>
    public int[] LevelType;

    void Awake()
    {
        myScript = this;
    }
}
