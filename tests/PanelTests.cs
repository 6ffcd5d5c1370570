/*
 * Checks each panel puzzle through StationTest's clicks and touches. Controls answer only once the
 * door is open, and the combination dials, button matrix, levers, touch pad and wire plugs each
 * light their LED or meter step when their pattern is met and then lock; the last test traces
 * where a lifted wire may go.
 */
using UnityEngine;
using Xunit;

public class PanelTests : StationTest {
    [Fact]
    public void ClicksReachEachControlByItsTagOnceTheDoorIsOpen() {
        Play("wait 0.1");
        Click("Dial1");
        // Before the door opens, a click leaves the dial at 0.
        Assert.Equal(0, Get<PanelDial>("Dial1").number);

        OpenDoor();
        Click("Dial1");
        Click("Matrix1");
        Click("Lever1");
        Click("Plug1");
        Assert.Equal(1, Get<PanelDial>("Dial1").number);
        Assert.True(Get<PanelButton>("Matrix1").IsPressed());
        Assert.True(Get<PanelLever>("Lever1").GetLeverOn());
        Assert.Null(Get<PanelWire>("Wire1").GetCurrentPlug());
        Assert.Contains("opens: https://twitter.com/", Click("Twitter"));

        // Across both touches the panelTouch sound appears once, as Split yields one piece more
        // than there are matches.
        string printed = Play("touch TouchPad 0.1 0.1", "touch TouchPad 0.2 0.2");
        Assert.Equal(2, printed.Split("plays panelTouch").Length);
        // The readouts fit a factor of 50: the touch at 0.2 gives 10, and below, 0.58 gives 29 and
        // 0.28 gives 14.
        Assert.Equal("X 10 Y 10", Get<TextMesh>("TouchReadout").text);
        Assert.True(Source("panelSFX").isPlaying);
        Play("wait 0.1");
        Assert.False(Source("panelSFX").isPlaying);
    }

    [Fact]
    public void TheComboOpensAt7636AndLocksItsDials() {
        OpenDoor();
        // Dials start at 0 and count up one per click, so 13 clicks wrap Dial3 round to 3, and
        // Dial4 reaches 6 only with the extra click below, giving 7636.
        Click("Dial1", 7);
        Click("Dial2", 6);
        Click("Dial3", 13);
        Click("Dial4", 5);
        Assert.Equal("ledOff", MaterialOf("ComboLED").name);

        Click("Dial4");
        Assert.Equal("ledOn", MaterialOf("ComboLED").name);
        Assert.Equal("stepOn", MaterialOf("AimMeterStep1").name);
        Click("Dial1");
        // Once the combination is taken, the dial ignores further clicks.
        Assert.Equal(7, Get<PanelDial>("Dial1").number);
    }

    [Fact]
    public void TheMatrixTakesExactlyItsPatternThenLocksOn() {
        OpenDoor();
        Click("Matrix1");
        Click("Matrix5");
        Click("Matrix8");
        Click("Matrix2");
        Click("Matrix9");
        Assert.Equal("stepOff", MaterialOf("AimMeterStep1").name);

        Click("Matrix2");
        Assert.Equal("stepOn", MaterialOf("AimMeterStep1").name);
        Click("Matrix3");
        Assert.True(Get<PanelButton>("Matrix3").IsPressed());
        // Matrix6 was never clicked, yet it shows the on material once the pattern is taken.
        Assert.Equal("panelButtonOn", MaterialOf("Matrix6").name);
    }

    [Fact]
    public void TheSwitchesTakeTheirPatternThenLock() {
        OpenDoor();
        Click("Lever3");
        Click("Lever4");
        Click("Lever1");
        Click("Lever6");
        Assert.Equal("ledOff", MaterialOf("SwitchLED").name);

        Click("Lever1");
        Assert.Equal("ledOn", MaterialOf("SwitchLED").name);
        Assert.Equal("stepOn", MaterialOf("ArmMeterStep1").name);
        Click("Lever2");
        // The levers are locked, so Lever2 stays off.
        Assert.False(Get<PanelLever>("Lever2").GetLeverOn());
    }

    [Fact]
    public void TheTouchPadLocksAt29And14() {
        OpenDoor();
        // At 0.3 the y reading is 15, not 14, so the pad stays unlocked; 0.28 gives 14.
        Play("touch TouchPad 0.58 0.3", "wait 0.1");
        Assert.Equal("NO LOCK", Get<TextMesh>("XYLockLabel").text);

        Play("touch TouchPad 0.58 0.28", "wait 0.1");
        Assert.Equal("LOCK ACQUIRED", Get<TextMesh>("XYLockLabel").text);
        Assert.False(Get<FlashingMessage>("XYLockLabel").flashing);
        Assert.Equal("stepOn", MaterialOf("ArmMeterStep1").name);
        Play("touch TouchPad 0.9 0.9");
        // After the lock, a touch at 0.9 leaves the readout at 29 and 14.
        Assert.Equal("X 29 Y 14", Get<TextMesh>("TouchReadout").text);
    }

    [Fact]
    public void WiresInTheSafePlugsStartTheFire() {
        OpenDoor();
        // Clicking a plug with a wire lifts it, and the next empty plug takes it: Wire1 goes into
        // plug 4, Wire2 into plug 5 and Wire3 into plug 1, so the fire stays out.
        Click("Plug1");
        Click("Plug4");
        Click("Plug2");
        Click("Plug5");
        Click("Plug3");
        Click("Plug1");
        Assert.False(station.objects["Fire"].activeSelf);

        // Moving the wire from plug 1 to plug 6 leaves wires in plugs 4, 5 and 6, which starts the
        // fire.
        Click("Plug1");
        Click("Plug6");
        Assert.True(station.objects["Fire"].activeSelf);
        Assert.Equal("fireLoop", Source("fireSource").clip.name);
        Assert.Equal(4, Get<PhoneMenuMain>("MenuMain").menuOptions.Count);
    }

    [Fact]
    public void AWireTakenOutGoesOnlyIntoAnEmptyPlug() {
        OpenDoor();
        Click("Plug1");
        // Plug2 still holds Wire2, so the lifted Wire1 cannot go in and stays out.
        Click("Plug2");
        Assert.Null(Get<PanelWire>("Wire1").GetCurrentPlug());
        Assert.Same(Get<PanelWirePlug>("Plug2"), Get<PanelWire>("Wire2").GetCurrentPlug());

        Click("Plug4");
        Assert.Same(Get<PanelWirePlug>("Plug4"), Get<PanelWire>("Wire1").GetCurrentPlug());
        Assert.Equal(station.objects["Plug4"].transform.position.x, station.objects["Wire1"].transform.position.x);
    }
}
