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
        Data.ShiYongQiang = 3;
        Data.DanHeShangXian[3] = 0;
        l.fireBtn.SendMessage("OnPress", true);
        Assert.Single(shown);
        Assert.True(Player.isPressedFire);
    }
}
