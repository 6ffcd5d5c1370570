using UnityEngine;
using Xunit;

public class LaunchTests : StationTest {
    [Fact]
    public void TheFireHelpMenuDousesThePlayerAndPutsTheFireOut() {
        Call();
        OpenDoor();
        // Wires end in plugs 4, 5 and 6, the layout that PanelTests shows starting the fire, so
        // the help menu has a fire to put out.
        foreach (string plug in new[] { "Plug1", "Plug4", "Plug2", "Plug5", "Plug3", "Plug6" }) {
            Click(plug);
        }
        Play("click Phone");
        // Dialing 4 then 1 shows PlayerExtinguish within 1.5 seconds while Fire stays active.
        Dial("4");
        Dial("1");
        Play("wait 1.5");
        Assert.True(station.objects["PlayerExtinguish"].activeSelf);
        Assert.True(station.objects["Fire"].activeSelf);

        Play("wait 5");
        Assert.Equal("MenuFireHelpVO", Source("phoneVO").clip.name);
        // Both outputs are joined so that the assert sees what the dial and the following wait
        // printed.
        string printed = Dial("2") + Play("wait 1.5");
        Assert.Contains("particles: Fire stops", printed);
        Assert.True(station.objects["FireExtinguish"].activeSelf);
        Play("wait 5");
        Assert.False(Source("fireSource").isPlaying);
    }

    [Fact]
    public void AFullMeterLightsItsLEDAndStartsItsStageOnce() {
        Play("wait 0.1");
        AimProgressController.StepComplete();
        Assert.Equal("stepOn", MaterialOf("AimMeterStep1").name);
        Assert.Equal("stepOff", MaterialOf("AimMeterStep2").name);
        Assert.Equal("ledOff", MaterialOf("AimLED").name);

        AimProgressController.StepComplete();
        string printed = Play("wait 1");
        Assert.Equal("stepOn", MaterialOf("AimMeterStep2").name);
        Assert.Equal("ledOn", MaterialOf("AimLED").name);
        // Split gives one more piece than there are matches, so a length of 2 means the aim tween
        // played exactly once, even though StepComplete ran twice.
        Assert.Equal(2, printed.Split("tween: MainGun aim plays").Length);
        Assert.Contains("sound: intercomVO plays AimProgressCompleteVO", printed);

        ArmProgressController.StepComplete();
        ArmProgressController.StepComplete();
        // The same count shows gunArm played once when the second arm step filled that meter.
        Assert.Equal(2, Play("wait 1").Split("sound: gunSource plays gunArm").Length);
        Assert.True(station.objects["ArmParticles"].activeSelf);
    }

    [Fact]
    public void TheLaunchButtonUnlocks8SecondsAfterTheFireWithBothMetersFull() {
        Play("wait 0.1");
        AimProgressController.StepComplete();
        AimProgressController.StepComplete();
        ArmProgressController.StepComplete();
        Get<FireController>("FireController").StopFire();
        // The launch LED is still off 7.8 seconds after the fire stops and lit by 8.3, so the
        // 8-second unlock falls between the two waits.
        Play("wait 7.8");
        Assert.Equal("ledOff", MaterialOf("LaunchLED").name);
        Play("wait 0.5");
        Click("LaunchButton");
        Assert.Equal("ledOn", MaterialOf("LaunchLED").name);
        // Only one arm step is done here, so the lit button does not stay pressed; the second step
        // below lets the next click launch.
        Assert.False(Get<PanelButton>("LaunchButton").IsPressed());

        ArmProgressController.StepComplete();
        string printed = Play("wait 0.1") + Click("LaunchButton") + Play("wait 3");
        Assert.Equal("stepOn", MaterialOf("LaunchMeterStep3").name);
        Assert.Equal(2, printed.Split("tween: MainGun launch plays").Length);
        Assert.Contains("particles: ExplosionLeft plays", printed);
        Assert.Contains("particles: ExplosionRight plays", printed);
        Assert.Contains("particles: ExplosionEarth plays", printed);
        Assert.Contains("sound: gunSource plays gunLaunch", printed);
        Assert.Contains("camera: looks at LookAtEnd from TargetEnd", printed);
        Assert.Contains("tween: Phone end plays", printed);
        Assert.True(Source("phoneMusic").isPlaying);
    }

    [Fact]
    public void EachVisitToAScreenEdgeTurnsTheViewOneStep() {
        KGFOrbitCam orbitCam = Get<KGFOrbitCam>("MainCamera");
        // The stub screen is 1920 by 1080, so 960 540 is its middle and x 10 or 1910 lie at an
        // edge. Each visit starts in the middle, and two samples at one edge still turn only one
        // step: left gives LookAtLeft, two right visits give center then right, and left returns
        // to center.
        Play("mouse 960 540", "mouse 10 540", "mouse 5 540");
        Assert.Same(station.objects["LookAtLeft"], orbitCam.GetLookatTarget());
        Play("mouse 960 540", "mouse 1910 540", "mouse 1905 540");
        Assert.Same(station.objects["LookAtCenter"], orbitCam.GetLookatTarget());
        Play("mouse 960 540", "mouse 1910 540");
        Assert.Same(station.objects["LookAtRight"], orbitCam.GetLookatTarget());
        Play("mouse 960 540", "mouse 10 540", "mouse 5 540");
        Assert.Same(station.objects["LookAtCenter"], orbitCam.GetLookatTarget());
    }

    [Fact]
    public void AMessageTypesOutThenARandomOneFollows() {
        Play("wait 0.5");
        Assert.StartsWith("WELCOME", Get<TextMesh>("Screen").text);
        Play("wait 2.5");
        // Two more seconds type out the whole first message of 26 characters.
        Assert.Equal(26, Get<TextMesh>("Screen").text.Length);
        Assert.EndsWith("INDUSTRIES", Get<TextMesh>("Screen").text);

        Play("wait 3");
        string text = Get<TextMesh>("Screen").text;
        Assert.NotEmpty(text);
        // The random message may still be typing, so its text only has to begin one of
        // randomMessages in upper case.
        Assert.Contains(Get<UIManager>("UIManager").randomMessages, m => m.ToUpper().StartsWith(text));
    }

    /// <summary>
    /// The effect added by the last Render, which the next Render destroys so that one effect at a
    /// time is on the camera.
    /// </summary>
    CC_Base effect;

    /// <summary>
    /// Destroy acts at once in the stub, so the old effect is gone before the new frame runs; on
    /// the first call effect is null and Destroy does nothing. The shared target texture keeps the
    /// material and pass of the frame's last Blit.
    /// </summary>
    RenderTexture Render<T>(System.Action<T> setup) where T : CC_Base, new() {
        Object.Destroy(effect);
        T added = station.objects["MainCamera"].AddComponent<T>();
        added.shader = new Shader();
        setup(added);
        effect = added;
        EngineLoop.RunFrame();
        return Get<Camera>("MainCamera").targetTexture;
    }

    [Fact]
    public void EachCameraEffectPicksItsPassAndParameters() {
        Get<Camera>("MainCamera").targetTexture = new RenderTexture();
        Texture2D texture = new Texture2D();

        Assert.Equal(1.0f, Render<CC_BleachBypass>(e => { }).material.GetFloat("_Amount"));
        // Each Blit overwrites both recorded fields, so a null material means the frame's last
        // Blit used none, here for an amount of 0 and for a blend with no texture.
        Assert.Null(Render<CC_BleachBypass>(e => e.amount = 0).material);
        Assert.Null(Render<CC_Blend>(e => { }).material);
        RenderTexture frame = Render<CC_Blend>(e => { e.texture = texture; e.mode = 2; });
        Assert.Equal(2, frame.pass);
        Assert.Same(texture, frame.material.GetTexture("_OverlayTex"));
        // The displacement is 0.7 divided by the stub's 1920-pixel screen width.
        Assert.Equal(0.7f / 1920, Render<CC_DoubleVision>(e => { }).material.GetVector("_Displace").x);
        frame = Render<CC_FastVignette>(e => e.desaturate = true);
        Assert.Equal(1, frame.pass);
        Assert.Equal(0.1f, frame.material.GetVector("_Data").z, 5);
        Assert.Equal(0.6f, frame.material.GetVector("_Data").w, 5);
        Assert.Same(texture, Render<CC_GradientRamp>(e => e.rampTexture = texture).material.GetTexture("_RampTex"));
        Assert.Equal(5, Render<CC_Halftone>(e => { }).pass);
        Assert.Equal(3, Render<CC_Halftone>(e => { e.mode = 0; e.showOriginal = true; }).pass);

        // A shader that reports itself unsupported leaves the effect disabled.
        Render<CC_Halftone>(e => e.shader.isSupported = false);
        Assert.False(effect.enabled);
    }
}
