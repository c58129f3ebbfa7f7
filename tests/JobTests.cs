using UnityEngine;
using Xunit;

// The engine is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>Loads a scene for a new player and runs its first frame.</summary>
    static void Open(string scene)
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Engine.Load(scene);
        Run(1);
    }

    static void Run(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Frame();
    }

    static T Find<T>() => UnityEngine.Object.FindObjectOfType<T>();

    static bool Shows(string name) => GameObject.Find(name) != null;

    [Fact]
    public void LevelSelectionUnlocksTheFirstLevelAndPlaysOnlyUnlockedOnes()
    {
        Open("LevelSelection");
        var levels = GameObject.Find("Levels").transform;
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevels"));
        Assert.False(levels.GetChild(0).GetChild(0).gameObject.activeSelf);
        Assert.True(levels.GetChild(1).GetChild(0).gameObject.activeSelf);
        Find<LevelController>().OnLevelSelect(2);
        Run(1);
        Assert.Equal("LevelSelection", Engine.scene);
        Find<LevelController>().OnLevelSelect(1);
        Assert.Equal("hover1", levels.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite.name);
        Run(1);
        Assert.Equal("GamePlay", Engine.scene);
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
        Assert.Equal(0, PlayerPrefs.GetInt("vehicleNo"));
    }
}
