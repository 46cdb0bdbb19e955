/*
 * Checks how a tap on TapToStart leads to the home page, both after the loading screen has
 * finished and while it is still running.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void TapAfterLoadingStartsTheHomePage_TapBeforeLetsTheLoadingStartIt()
    {
        World.Home();
        Assert.NotNull(DalneroClass_HomePageMenu.instance);
        Assert.Null(DalneroClass_FakeLoadingMenu.instance);
        Assert.Null(GameObject.Find("BeginMenu"));

        World.Load("menu");
        Host.Wait(1);
        // A tap after 1 second shows no home page on the next frame. The page appears only once
        // loading finishes, about 1.1 seconds later, which also sets ISWaitFake_LoadingOver.
        UICamera.Click(GameObject.Find("TapToStart"));
        Host.Frame();
        Assert.Null(DalneroClass_HomePageMenu.instance);
        Host.Wait(1.1f);
        Assert.NotNull(DalneroClass_HomePageMenu.instance);
        Assert.True(DalneroClass_Terrace.ISWaitFake_LoadingOver);
    }
}
