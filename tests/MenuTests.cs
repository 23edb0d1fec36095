/*
 * Sends handler names to Scenes.Buttons and checks the panels, quitting and the next scene, which
 * needs one more frame.
 */
using UnityEngine;
using Xunit;

public class MenuTests : World
{
    [Fact]
    public void MenuSwitchesPanelsQuitsAndStartsTheGame()
    {
        // Scene 0 is loaded here instead of the game scene.
        Play(0);
        Engine.Send(Scenes.Buttons, "OnCredits");
        Assert.False(Scenes.Panels[0].activeSelf);
        Assert.True(Scenes.Panels[1].activeSelf);
        Engine.Send(Scenes.Buttons, "OnBack");
        Assert.True(Scenes.Panels[0].activeSelf);
        Assert.False(Scenes.Panels[1].activeSelf);
        Engine.Send(Scenes.Buttons, "GameOver");
        Assert.True(Engine.Quit);
        Engine.Send(Scenes.Buttons, "StartGame");
        Engine.Frame();
        Assert.Equal(1, Engine.Scene);
    }

    [Fact]
    public void RetryLoadsTheMenu()
    {
        Play(2);
        Engine.Send(Scenes.Buttons, "Retry");
        Engine.Frame();
        Assert.Equal(0, Engine.Scene);
    }
}
