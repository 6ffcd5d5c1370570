/*
 * Tests the phone's intro, ringing, dialing and hotline menus by building a fresh station per test
 * and driving it with host-style commands. Play returns only the text printed by its own commands,
 * so string asserts see just that span, while audio sources and objects are checked for state
 * afterwards. Call takes the game from the first key to the hotline's main menu, and Dial clicks
 * one key per digit with a 0.1 s wait after each.
 */
using UnityEngine;
using Xunit;

public class PhoneTests : StationTest {
    [Fact]
    public void IntroOnWaitsForAKeyThenRings() {
        // With the intro on and no key pressed, a second passes with the eyelids still shown and
        // the phone silent.
        Play("wait 1");
        Assert.True(station.objects["Eyelids"].activeSelf);
        Assert.False(Source("phoneSource").isPlaying);

        // The eyelid tween must start within the key press and the 0.2 s wait that follows it,
        // because Play returns only that span.
        Assert.Contains("tween: EyelidTop open plays", Play("key", "wait 0.2"));
        Assert.Equal("phoneRing", Source("phoneSource").clip.name);
        Assert.True(Source("phoneSource").isPlaying);
    }

    [Fact]
    public void IntroOffHidesTheEyelidsAndRingsAtOnce() {
        // The intro flag is set before any time passes, so no eyelid tween is ever printed.
        Get<GameController>("GameController").intro = false;
        Assert.DoesNotContain("EyelidTop", Play("wait 0.2"));
        Assert.False(station.objects["Eyelids"].activeSelf);
        Assert.True(Source("phoneSource").isPlaying);
    }

    [Fact]
    public void ARingAfterASceneReloadLightsTheNewPhone() {
        // The sound singleton survives a reload; the phone controller is the new scene's.
        Play("wait 0.1");
        PhoneController old = Get<PhoneController>("PhoneController");
        Object.Destroy(old.gameObject);
        // The replacement is found by its tag and gets a fresh light, so an intensity of 8 can
        // only come from this controller's RingPhone.
        PhoneController phone = new GameObject("PhoneController") { tag = "PhoneController" }.AddComponent<PhoneController>();
        phone.phoneRoot = old.phoneRoot;
        phone.ringLight = new GameObject("RingLight").AddComponent<Light>();
        Play("wait 0.1");

        phone.RingPhone();
        Assert.Equal(8.0f, phone.ringLight.intensity);
    }

    [Fact]
    public void PickingUpPlaysTheIntroThenShowsTheMonitorWithTheDialTone() {
        Play("key", "wait 0.5", "click Phone", "wait 1");
        Assert.Equal("DO YOUR JOB", Get<TextMesh>("Screen").text);
        Assert.False(Source("phoneSource").isPlaying);
        Assert.False(station.objects["RingLight"].activeSelf);
        Assert.Equal("introVO", Source("phoneVO").clip.name);

        Assert.Contains("tween: MainMonitor show plays", Play("wait 2.5"));
        Assert.Equal("dialTone", Source("phoneVO").clip.name);
        Assert.True(Source("phoneVO").isPlaying);
    }

    [Fact]
    public void TheHotlineNumberCallsTheMainMenu() {
        Call();
        Assert.Equal("MenuMainVO", Source("phoneVO").clip.name);
    }

    [Fact]
    public void DialingComparesTheLastSevenDigits() {
        Play("key", "wait 0.5", "click Phone", "wait 3.5");
        // One digit differs from the hotline number, so the dial tone stays.
        Dial("8254236");
        Play("wait 6");
        Assert.Equal("dialTone", Source("phoneVO").clip.name);

        // The buffer is full, so each new digit pushes the oldest out.
        Dial("8254235");
        Play("wait 6");
        Assert.Equal("MenuMainVO", Source("phoneVO").clip.name);
    }

    [Fact]
    public void MenuKeysOpenAnOptionGoBackAndRepeat() {
        Call();
        // In the main menu, keys 5 and 0 leave the voice playing.
        Assert.DoesNotContain("phoneVO stops", Dial("5") + Dial("0"));

        string printed = Dial("1");
        Assert.Contains("sound: phoneVO plays MenuCabinetVO", printed);
        Assert.Contains("tween: PanelDoor open plays", printed);
        Assert.Equal(1600, station.objects["PanelDoor"].transform.position.y);
        // From the cabinet menu, 9 repeats the current menu and 0 returns to the main one.
        Assert.Contains("sound: phoneVO plays MenuCabinetVO", Dial("9"));
        Assert.Contains("sound: phoneVO plays MenuMainVO", Dial("0"));
    }

    [Fact]
    public void TheFireHelpMenuIsReadAndOpenedAsTheFourthOption() {
        Call();
        Get<PhoneMenuMain>("MenuMain").ActivateFireMenuHelp();
        // Key 9 repeats the main menu, and the 12 s wait lets it read the added fire help option
        // as number 4.
        string printed = Dial("9") + Play("wait 12");
        Assert.Contains("plays MenuFireHelpOptionVO\nsound: phoneVO plays phoneVOPress\nsound: phoneVO plays phoneVONumbers4\n", printed);
        Assert.Contains("sound: phoneVO plays MenuFireHelpVO", Dial("4"));
    }
}
