/// <summary>
/// The PlayerPrefs keys the scripts share.
/// </summary>
public static class MyGamePrefs
{
    public static string SelectedLevel = "SelectedLevel";
    public static string UnlockedLevels = "UnlockedLevels";
    public static string TotalCash = "TotalCash";
    public static string TotalBadge = "TotalBadge";
    public static string TotalGrenades = "TotalGrenades";
    public static string TotalFireBottles = "TotalFireBottles";
    public static string EnergyTime = "EnergyTime";
    public static string PlayerEnergy = "PlayerEnergy";
    public static string SelectedGunType = "SelectedGunType";
    public static string SelectedGun = "SelectedGun";

    /// <summary>
    /// One star string per level, 50 in all: the second scene's levels use index level + 25 - 1.
    /// </summary>
    public static string[] StarCount = MakeStarKeys();

    static string[] MakeStarKeys()
    {
        string[] keys = new string[50];
        for (int i = 0; i < keys.Length; i++)
        {
            keys[i] = "StarCount" + (i + 1);
        }
        return keys;
    }
}
