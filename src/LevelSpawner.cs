using UnityEngine;

/// <summary>
/// Shows the level to play: the one Retry asked for, else the one saved as reached.
/// </summary>
public class LevelSpawner : MonoBehaviour
{
    public static int currentLevel;
    public GameObject[] levels;

    void Start()
    {
        if (Constant.ReplayLevel > 0)
        {
            currentLevel = Constant.ReplayLevel;
            Constant.ReplayLevel = 0;
        }
        else
        {
            currentLevel = PreferenceManager.getCurrentLevel();
        }
        Constant.CurrLevel = currentLevel;
        // Past the last level the levels come round again.
        levels[(currentLevel - 1) % levels.Length].SetActive(true);
    }
}
