using UnityEngine;

/// <summary>
/// The loading scene: loads the scene named in SceneName.
/// </summary>
public class LoadingManager : MonoBehaviour
{
    public static string SceneName;

    void Start()
    {
        Application.LoadLevel(SceneName);
    }
}
