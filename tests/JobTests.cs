using UnityEngine;
using Xunit;

// The scripts share one engine, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job of the game, played through the scenes as the example builds them.</summary>
public class JobTests
{
    static GControler gc;

    // A fresh player: no save, the given scene loaded and one frame run.
    static void Begin(int scene)
    {
        PlayerPrefs.DeleteAll();
        Game.Start(scene);
        Game.Run("wait 0.05");
        gc = Object.FindObjectOfType<GControler>();
    }

    [Fact]
    public void FirstStartFromMenuPausesWithTutorialAnd900()
    {
        Begin(0);
        Game.Run("click Menu START");
        gc = Object.FindObjectOfType<GControler>();
        Assert.Equal(900, gc.money);
        Assert.Equal(0, Time.timeScale);
        Assert.True(gc.startCanvas.activeSelf && gc.tutor.activeSelf && gc.controlScreen.activeSelf);
        Assert.False(gc.loadGameButton.interactable);
    }
}
