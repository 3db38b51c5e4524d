/*
 * Builds levels at saved tutorial steps and checks how TutorialManager2 restores its index, which
 * overlay it shows, how far it lifts the depth of highlighted controls, and when it closes itself.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
    /// <summary>
    /// A saved step rolls back to the first step of its group, for example 12 to 9, 7 to 5 and 15
    /// to 13.
    /// </summary>
    [Theory]
    [InlineData(12, 9)]
    [InlineData(4, 3)]
    [InlineData(7, 5)]
    [InlineData(15, 13)]
    public void AwakeRollsSavedStepBackToItsGroup(int saved, int restored)
    {
        Level.Build(saved);
        Assert.Equal(restored, TutorialManager2.TutorialIndex);
    }

    [Fact]
    public void StepZeroShowsItsOverlayAndLiftsTheModeSelector()
    {
        var l = Level.Build();
        Level.Run(0.1f);
        Assert.True(l.overlays[0].activeSelf);
        // Step 0 lifts the mode selector sprite to depth 55 and its label one above, to 56.
        Assert.Equal(55, l.selectMode.GetComponent<UISprite>().depth);
        Assert.Equal(56, l.selectMode.GetComponentInChildren<UILabel>().depth);
    }

    [Fact]
    public void StepFiveWaitsForTheGamePanels()
    {
        // Built at saved step 6, overlay 5 stays hidden while gameBegin is up and shows once
        // gameInUI and the simple tutorial are active.
        var l = Level.Build(6);
        l.mapUI.SetActive(false);
        l.gameBegin.SetActive(true);
        Level.Run(0.1f);
        Assert.False(l.overlays[5].activeSelf);
        l.gameBegin.SetActive(false);
        l.gameInUI.SetActive(true);
        l.simpleTutorial.SetActive(true);
        Level.Run(0.1f);
        Assert.True(l.overlays[5].activeSelf);
    }

    [Fact]
    public void ClosesOnGameOverAndOnDeathWhileAStepIsShown()
    {
        var l = Level.Build();
        l.mapUI.SetActive(false);
        // The game-over panel closes the tutorial; in game at step 6, a life value of 0 closes it
        // too while the overlay shows.
        l.gameOverUI.SetActive(true);
        Level.Run(0.1f);
        Assert.False(l.tutorial.gameObject.activeSelf);

        l = Level.Build().InGame(6);
        Level.Run(0.1f);
        Assert.True(l.overlays[6].activeSelf);
        Player.CurLifeValue = 0;
        Level.Run(0.1f);
        Assert.False(l.tutorial.gameObject.activeSelf);
    }

    [Fact]
    public void DepthUpLiftsRootSpriteWithinTenOfTarget()
    {
        var l = Level.Build().InGame(6);
        Level.Run(0.1f);
        Assert.True(l.overlays[6].activeSelf);
        // With a sprite on the button root, the lifted depth lands from 50 to 60, within ten of
        // the target.
        Assert.InRange(l.fireBtn.GetComponent<UISprite>().depth, 50, 60);
    }

    [Fact]
    public void DepthUpPutsFirstChildSpriteOnTargetWithoutRootSprite()
    {
        var l = Level.Build().InGame(6);
        // With no root sprite, the first child sprite is set to exactly 50, up from 7.
        Object.Destroy(l.fireBtn.GetComponent<UISprite>());
        var icon = new GameObject("Icon");
        icon.transform.parent = l.fireBtn.transform;
        icon.AddComponent<UISprite>().depth = 7;
        Level.Run(0.1f);
        Assert.Equal(50, icon.GetComponent<UISprite>().depth);
    }
}
