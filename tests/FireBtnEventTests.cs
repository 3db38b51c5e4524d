/*
 * Presses and taps the fire button in different magazine and tutorial states, checking the showMsg
 * broadcast, Player.isPressedFire, the static tutorial index and the saved TUTORIAL pref.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FireBtnEventTests
{
    [Fact]
    public void PressWithAnEmptyMagazineWarnsAndHoldsFire()
    {
        var l = Level.Build();
        var shown = new List<string>();
        Messenger<string>.AddListener("showMsg", shown.Add);
        // Weapon 3 with an empty magazine shows exactly one message, yet fire is still marked as
        // pressed.
        Data.ShiYongQiang = 3;
        Data.DanHeShangXian[3] = 0;
        l.fireBtn.SendMessage("OnPress", true);
        Assert.Single(shown);
        Assert.True(Player.isPressedFire);
    }

    [Fact]
    public void ClickAtStep12MovesOnAndSaves()
    {
        // At step 12 a tap releases fire, moves the step to 13 and saves 13 under TUTORIAL.
        var l = Level.Build().InGame(12);
        Level.Tap(l.fireBtn);
        Assert.False(Player.isPressedFire);
        Assert.Equal(13, TutorialManager2.TutorialIndex);
        Assert.Equal(13, PlayerPrefs.GetInt("TUTORIAL"));
    }

    [Fact]
    public void ClickAtStep6MovesOnOnlyWhileSimpleTutorialShows()
    {
        var l = Level.Build().InGame(6);
        // At step 6 the tap moves on only while the simple tutorial object is active; with it
        // hidden the index stays at 6.
        l.simpleTutorial.SetActive(false);
        Level.Tap(l.fireBtn);
        Assert.Equal(6, TutorialManager2.TutorialIndex);
        l.simpleTutorial.SetActive(true);
        Level.Tap(l.fireBtn);
        Assert.Equal(7, PlayerPrefs.GetInt("TUTORIAL"));
    }
}
