// Ad and games-service stand-ins: plain, they log what they are asked and do nothing else.
using System;
using UnityEngine;

public enum ReachedPage { InGame, LevelFail, LevelComplete }

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;
    void Awake() { Instance = this; }
    public void SetStatus(ReachedPage page, int level) => Debug.Log("Ads: " + page + " at level " + level);
    public void ShowRateDialog(int level) => Debug.Log("Ads: rate dialog at level " + level);
    public void ShowShareDialog(int level) => Debug.Log("Ads: share dialog at level " + level);
}

public class PlayGameServicesHandler : MonoBehaviour
{
    public static PlayGameServicesHandler Instance;
    void Awake() { Instance = this; }
    public void PushScoreToLeaderBoard(long score, Action<bool> callback) => Debug.Log("Games service: score " + score);
}

public class AchievementUnlocker : MonoBehaviour
{
    public static AchievementUnlocker myScript;
    void Awake() { myScript = this; }
    public void CheckAch_Unlock() => Debug.Log("Games service: achievements checked");
}
