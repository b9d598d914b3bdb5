using System.Collections;

/// <summary>
/// The current scene and level, and the level data loaded so far.
/// </summary>
public class ScenceData
{
    public static ScenceData instance = new ScenceData();
    // From 0; scene art and music count from 1.
    public int currentScenceIndex = 0;
    // From 1.
    public int currentLevelIndex = 1;
    private Hashtable levelDatas = new Hashtable();

    /// <summary>
    /// The cached data of the level, or null when it has not been loaded.
    /// </summary>
    public LevelData getLeveldata(int idx)
    {
        return levelDatas[idx] as LevelData;
    }

    public void addLevelData(int idx, LevelData data)
    {
        levelDatas[idx] = data;
    }
}
