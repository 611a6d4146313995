/*
 * Runs the logo, map-select and level-gate scenes on the shared GameTest clock and checks sounds,
 * animation names, the loaded level and control mode at set moments. Each test builds its scene
 * through Scenes, advances time only with Run and counts sounds with Played. Waits are split just
 * either side of each expected change, so a test fixes when the change happens as well as that it
 * happens.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void LogoPlaysItsSoundsAndTweenThenLoadsTitle()
    {
        Logo logo = Scenes.Logo();
        // At 10.1 seconds every logo sound has played and the tween is back at the origin, but no
        // level is loaded yet. The next 2.5 seconds bring Title, so the load falls between 10.1
        // and 12.6 seconds.
        Run(10.1f);
        Assert.Equal(10, Played("dino_steps_1"));
        Assert.Equal(1, Played("tyrannosaurus_roar_2"));
        Assert.Equal(1, Played("fenrivex_brand"));
        Assert.Equal(Vector3.zero, logo.logo.transform.localPosition);
        Assert.Equal("", Application.loadedLevelName);
        Run(2.5f);
        Assert.Equal("Title", Application.loadedLevelName);
    }

    [Fact]
    public void LogoLoadsTitleAtOnceOnAKey()
    {
        Scenes.Logo();
        Run(0.5f);
        // A key pressed at 0.5 seconds, long before the timed load, must bring Title within 0.06
        // seconds.
        Input.anyKeyDown = true;
        Run(0.06f);
        Assert.Equal("Title", Application.loadedLevelName);
    }

    /// <summary>
    /// Keeps the InlineData index order, so index 0 is passOne and E_01, and index 3 is passFour
    /// and E_04.
    /// </summary>
    static GameObject[] Passes(SelectMap map) { return new[] { map.passOne, map.passTwo, map.passThree, map.passFour }; }

    [Theory]
    [InlineData(0, "E_01")]
    [InlineData(1, "E_02")]
    [InlineData(2, "E_03")]
    [InlineData(3, "E_04")]
    public void AClickOnAMapPressesItAndLoadsItsLevel(int index, string level)
    {
        // The store is owned here so that no pass is locked. The lock test below shows that
        // without it only passThree stays open.
        AppStore.owned = true;
        SelectMap map = Scenes.SelectMap();
        Run(0.1f);
        HeadFlag flag = Passes(map)[index].GetComponent<HeadFlag>();
        Assert.True(flag.headAnim.enabled);
        Assert.Equal("show", flag.headAnim.AnimationName);
        Passes(map)[index].SendMessage("OnClick");
        // The click turns off the collider on every pass, not just on the one clicked.
        Assert.All(Passes(map), p => Assert.False(p.collider2D.enabled));
        Assert.Equal("animation3", flag.buttonAnim.AnimationName);
        Assert.False(flag.buttonAnim.state.GetCurrent(0).Loop);
        Assert.Equal(1, Played("stage_click"));
        Run(0.06f);
        Assert.NotEqual(Vector3.zero, flag.headAnim.transform.localPosition);
        // At 0.06 seconds the head is off the origin, and by 1.1 seconds it is back. The level
        // loads only between 1.1 and 1.3 seconds.
        Run(1.04f);
        Assert.Equal(Vector3.zero, flag.headAnim.transform.localPosition);
        Assert.Equal("", Application.loadedLevelName);
        Run(0.2f);
        Assert.Equal(level, Application.loadedLevelName);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void MapsOneTwoAndFourAreLockedUnlessPaid(bool paid)
    {
        AppStore.owned = paid;
        SelectMap map = Scenes.SelectMap();
        Run(0.1f);
        Assert.All(map.m_Lock, l => Assert.Equal(!paid, l.activeSelf));
        Assert.Equal(!paid, map.m_Mask.activeSelf);
        foreach (GameObject pass in Passes(map))
        {
            // With paid false, passThree still gets headAnim while the other three get
            // lockHeadAnim.
            bool locked = !paid && pass != map.passThree;
            Assert.Equal(locked, pass.GetComponent<HeadFlag>().lockHeadAnim.enabled);
            Assert.Equal(!locked, pass.GetComponent<HeadFlag>().headAnim.enabled);
        }
    }

    [Theory]
    [InlineData(true, false, T_RexControl.ControlMode.PlayerControl)]
    [InlineData(false, false, T_RexControl.ControlMode.LoseControl)]
    [InlineData(false, true, T_RexControl.ControlMode.PlayerControl)]
    public void TheLevelGateTakesControlFromAnUnpaidPlayer(bool free, bool paid, T_RexControl.ControlMode expected)
    {
        AppStore.owned = paid;
        T_RexControl rex = Scenes.TRex(0);
        // The gate object is built with isFree set per case. Either a free gate or an owned store
        // leaves control with the player.
        Make("MS_EXP").AddComponent<MS_EXP>().isFree = free;
        Hold(900);
        Run(2.9f);
        // Control is still the player's at 2.9 seconds and has changed by 3.1, so the gate acts
        // between the two.
        Assert.Equal(T_RexControl.ControlMode.PlayerControl, rex._controlMode);
        Run(0.2f);
        Assert.Equal(expected, rex._controlMode);
        float x = rex.transform.position.x;
        Run(0.5f);
        bool stands = expected == T_RexControl.ControlMode.LoseControl;
        // The pointer is still held here. Under LoseControl, x must not change for 0.5 seconds and
        // the animation is huxi. Otherwise the T-Rex keeps moving with pao.
        Assert.Equal(stands, x == rex.transform.position.x);
        Assert.Equal(stands ? "huxi" : "pao", rex._sA.AnimationName);
    }
}
