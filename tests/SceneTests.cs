using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test runs the scripts in the scene that example/ loads, and reads what the stand-ins print.
/// </summary>
public class SceneTests {
    readonly StringWriter output = new StringWriter();
    Scene scene;

    public SceneTests() {
        // Set before Load so that Awake and Start output is captured too.
        Console.SetOut(output);
        scene = Scene.Load();
        // One frame lets the camera permission request, answered once the clock has moved,
        // complete before a test starts.
        scene.Frame();
        Printed();
    }

    /// <summary>
    /// What was printed since the last call.
    /// </summary>
    string Printed() {
        string text = output.ToString();
        // Clearing the builder makes the next call return only newer text.
        output.GetStringBuilder().Clear();
        return text;
    }

    static AudioClip Clip(string name) {
        // A fresh clip that shares only its name with a loaded one; the expected output shows
        // sounds are matched by name.
        return new AudioClip { name = name };
    }

    [Fact]
    public void Sounds_play_the_loaded_clip_of_that_name_and_warn_on_an_unknown_one() {
        scene.audio.PlaySound(Clip("off"));
        scene.audio.PlaySound(Clip("missing"));
        Assert.Equal("sound played: off on Audio\nwarning: Can't find audioclip with name : missing\n", Printed());
    }

    [Fact]
    public void A_running_loop_is_kept_and_a_postfix_loop_stops_on_its_own() {
        scene.audio.PlayLoopSound(Clip("idle"));
        // Asking for a second loop while one runs on the main loop source prints nothing and
        // leaves the first playing.
        scene.audio.PlayLoopSound(Clip("on1"));
        // With a postfix the loop plays on its own object named LoopSoundObject_hum.
        scene.audio.PlayLoopSound(Clip("on1"), 0, "hum");
        scene.audio.StopLoopSound("hum");
        Assert.Equal("sound started: idle on Audio\nsound started: on1 on LoopSoundObject_hum\n"
            + "sound stopped: on1 on LoopSoundObject_hum\n", Printed());
        Assert.True(scene.audio.loopSoundSource.isPlaying);
    }

    [Fact]
    public void A_delayed_loop_starts_when_its_delay_has_run_down_and_StopLoopSound_cancels_it() {
        // A 0.04 s delay at 1/60 s a frame: two frames bring 0.033 s, not yet started; the third
        // brings 0.05 s.
        scene.audio.PlayLoopSound(Clip("idle"), 0.04f);
        scene.Frame();
        scene.Frame();
        Assert.False(scene.audio.loopSoundSource.isPlaying);
        scene.Frame();
        Assert.True(scene.audio.loopSoundSource.isPlaying);

        scene.audio.StopLoopSound();
        scene.audio.PlayLoopSound(Clip("idle"), 0.04f);
        // Stopping inside the delay cancels it: five frames, 0.083 s, pass without a start.
        scene.audio.StopLoopSound();
        for (int i = 0; i < 5; i++) {
            scene.Frame();
        }
        Assert.False(scene.audio.loopSoundSource.isPlaying);
    }

    [Fact]
    public void Mute_pitch_and_volume_reach_their_sources() {
        scene.Run("mute on");
        Assert.All(scene.audio.sources, source => Assert.True(source.mute));
        scene.Run("mute off");
        Assert.All(scene.audio.sources, source => Assert.False(source.mute));

        scene.audio.PlayLoopSound(Clip("idle"), 0, "hum");
        scene.Run("pitch 0.5");
        scene.Run("volume 0.25");
        // loopObjectsList is private, so it is read by reflection; its keys are the postfixes.
        FieldInfo loops = typeof(AudioPlayerPRO).GetField("loopObjectsList", BindingFlags.Instance | BindingFlags.NonPublic);
        AudioSource hum = ((SortedList<string, GameObject>)loops.GetValue(scene.audio))["hum"].GetComponent<AudioSource>();
        Assert.Equal((0.5f, 0.25f), (scene.audio.loopSoundSource.pitch, scene.audio.loopSoundSource.volume));
        // The postfix loop keeps pitch 1 but takes the new volume, so pitch reaches only the main
        // loop source.
        Assert.Equal((1f, 0.25f), (hum.pitch, hum.volume));
    }

    [Fact]
    public void The_carousel_wraps_round_and_Load_opens_the_shown_blade() {
        // Left from item 1 wraps to item 3; with no blade opened yet the sprite shows "-".
        Assert.Equal("carousel | item 3 | blade off | sprite - | colour 1", scene.Run("left"));
        Assert.StartsWith("carousel | item 1 |", scene.Run("right"));
        scene.Run("right");
        // Two rights go 3, 1, 2, and load opens levels[1] for item 2.
        Assert.StartsWith("game | item 2 |", scene.Run("load"));
        Assert.Same(scene.game.levels[1], scene.game.activeLevel);
        Assert.True(scene.game.activeLevel.activeSelf);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
    }

    [Fact]
    public void Close_turns_the_blade_off_stops_the_loop_and_restores_the_default_colour() {
        scene.Run("load");
        scene.Run("press");
        scene.Run("color 4");
        Printed();
        // The closed weapon stays current, so its sprite ray1 still shows with colour 1, the
        // default.
        Assert.Equal("carousel | item 1 | blade off | sprite ray1 | colour 1", scene.Run("close"));
        Assert.Equal("sound stopped: idle on Audio\n", Printed());
        Assert.False(scene.game.levels[0].activeSelf);
    }

    [Fact]
    public void A_press_toggles_the_blade_and_the_release_changes_nothing() {
        scene.Run("load");
        Assert.Contains("| blade on |", scene.Run("press"));
        // on1 or on2 is chosen at random.
        Assert.Matches("^sound played: on[12] on Audio\nsound started: idle on Audio\n$", Printed());
        Assert.True(scene.game.currentWeapon.effect.activeSelf);

        Assert.Contains("| blade off |", scene.Run("press"));
        Assert.Equal("sound stopped: idle on Audio\nsound played: off on Audio\n", Printed());
        Assert.False(scene.game.currentWeapon.effect.activeSelf);
    }

    [Fact]
    public void A_swing_plays_an_attack_sound_only_with_the_blade_on_and_far_from_the_average() {
        scene.Run("load");
        // With the blade off a swing is silent.
        scene.Run("shake 3 0 -1");
        Assert.Equal("", Printed());
        scene.Run("press");
        Printed();
        // A swing of 1 on x is too close to the rest reading to sound, while 3 is far enough.
        scene.Run("shake 1 0 -1");
        Assert.Equal("", Printed());
        scene.Run("shake 3 0 -1");
        Assert.Matches("^sound played: attack[12] on Audio\nlog: Shake event detected", Printed());
    }

    [Fact]
    public void A_colour_sets_its_sprite_lights_its_button_alone_and_sounds_only_with_the_blade_on() {
        scene.Run("load");
        // The colour changes sprite and button even with the blade off, but plays no sound.
        Assert.Equal("game | item 1 | blade off | sprite ray3 | colour 3", scene.Run("color 3"));
        Assert.Equal(4, scene.game.colorButtons.Count(button => button.color.Equals(Color.gray)));
        Assert.Equal("", Printed());
        scene.Run("press");
        Printed();
        scene.Run("color 5");
        Assert.Matches("^sound played: on[12] on Audio\n$", Printed());
    }

    [Fact]
    public void The_camera_starts_once_the_user_allows_it_into_the_texture_and_its_material_and_stops_and_starts_again() {
        // A fresh scene without the constructor's frame, so the texture is still empty until a
        // frame brings the permission.
        scene = Scene.Load();
        UITexture texture = scene.webCam.GetComponent<UITexture>();
        Assert.Null(texture.mainTexture);
        scene.Frame();
        WebCamTexture camera = Assert.IsType<WebCamTexture>(texture.mainTexture);
        Assert.Same(camera, texture.material.mainTexture);
        Assert.True(camera.isPlaying);
        scene.Run("camera off");
        Assert.False(camera.isPlaying);
        scene.Run("camera on");
        Assert.True(camera.isPlaying);
    }

    [Fact]
    public void The_scene_button_stops_the_camera_and_loads_the_scene_but_not_with_an_empty_name() {
        scene.Run("scene");
        // The camera is stopped before the scene loads.
        Assert.Equal("camera stopped: Camera 0\nscene loaded: Menu\n", Printed());
        // The empty levelName is set before Awake; the click then loads nothing and prints
        // nothing.
        scene = Scene.Load(loading => loading.sceneButton.levelName = "");
        scene.Frame();
        Printed();
        scene.Run("scene");
        Assert.Equal("", Printed());
    }

    [Fact]
    public void The_store_button_opens_its_url_and_hides_itself_with_android_off() {
        scene.Run("url");
        Assert.Equal("URL opened: market://details?id=com.example.blade\n", Printed());
        // With android off the button hides itself during Awake or Start.
        Assert.False(Scene.Load(loading => loading.storeButton.android = false).storeButton.gameObject.activeSelf);
    }

    [Fact]
    public void The_ad_button_shows_an_interstitial_each_time() {
        scene.Run("ad");
        scene.Run("ad");
        // Each show starts the next load, so the second tap shows an ad too.
        Assert.Equal("ad shown: interstitial-unit\nad shown: interstitial-unit\n", Printed());
    }
}
