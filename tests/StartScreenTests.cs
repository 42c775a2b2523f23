/*
 * Checks the start screen against saved preferences: it shows the saved name and that name's best
 * score. Play shows a loading screen and enables the tank, its gun and the controls only after
 * about two seconds, and Rate reports opening a store page.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartScreenTests : Game
{
    [Fact]
    public void ShowsTheSavedNameAndItsBestScoreThenPlayStartsTheTank()
    {
        PlayerPrefs.SetString("name", "Ann");
        PlayerPrefs.SetInt("Ann", 42);
        Load(1);
        string screen = Do("show");
        Assert.Contains("TextName: Ann", screen);
        Assert.Contains("BestScore: BestScore: 42", screen);

        // Typing no name still starts play, under a default player name.
        Do("type", "click StartPlay Play");
        Assert.Equal("DrateVio", Player.name);
        Assert.True(Find("Loading").activeSelf);
        // The tank is still disabled at 1.9 seconds but is enabled by 2.1.
        Do("wait 1.9");
        Assert.False(Tank.enabled);

        Do("wait 0.2");
        Assert.True(Tank.enabled);
        Assert.True(Player.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(Find("JoystickLeft").activeSelf);
        Assert.True(Find("JoystickRight").activeSelf);
        Assert.True(Find("ListPoint").activeSelf);
        Assert.True(Find("LevelPlayer").activeSelf);
        Assert.False(Find("Loading").activeSelf);
    }

    [Fact]
    public void RateOpensTheStoresAddress()
    {
        Assert.Contains("OpenURL: market://details?id=com.dratevio.tank.io", Do("click StartPlay Rate"));
    }
}
