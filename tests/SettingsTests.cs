/*
 * Checks the components that tune play: the force and move-speed sliders, the following camera,
 * the boundary trigger and the win screen's social buttons. Each test builds its objects with
 * Scenes.Make, runs a frame so their start-up code runs, then changes an input (a slider value, a
 * target position, reachability) and reads the result. Slider values reach later levels through
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : Play
{
    [Fact]
    public void ForceSliderSetsTheNextRoll()
    {
        Slider slider = Scenes.Make("ForceSlider", null, typeof(Slider), typeof(DiceTorqueForceSpeed)).GetComponent<Slider>();
        Host.Frame();
        // The first frame loads the stored force, 1000 by default, into the slider.
        Assert.Equal(1000f, slider.value);
        slider.value = 400f;
        slider.GetComponent<DiceTorqueForceSpeed>().ChangeSpeed();
        StartLevel();
        Host.Frame(tap: true);
        // ChangeSpeed stored 400, so the tap in the new level launches the die with velocity (0,
        // 400, 0).
        Assert.Equal(new Vector3(0, 400, 0), Dice.Instance.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void MoveSpeedSliderSlowsTheNextSlide()
    {
        Slider slider = Scenes.Make("SpeedSlider", null, typeof(Slider), typeof(PlayerMoveSpeed)).GetComponent<Slider>();
        Host.Frame();
        Assert.Equal(0.17f, slider.value);
        slider.value = 0.5f;
        slider.GetComponent<PlayerMoveSpeed>().ChangeSpeed();
        StartLevel(2);
        // Roll counts the frames after the die rests, so moving 4 tiles at speed 0.5 must take
        // more frames than at 0.17.
        int slow = Roll(4);
        // Restores the default before the level used for comparison.
        PlayerPrefsManager.SetPlayerMovingSpeed(0.17f);
        StartLevel(2);
        Assert.True(slow > Roll(4));
    }

    [Fact]
    public void CameraFollowsTheTargetInsideTheBoundaries()
    {
        // Boundaries sit at x −20 and 20, and at y −10 and 10.
        foreach ((string side, float x, float y) in new[] { ("Left", -20f, 0f), ("Right", 20f, 0f), ("Bottom", 0f, -10f), ("Top", 0f, 10f) })
            Scenes.Make("Boundry" + side, null).transform.position = new Vector3(x, y, 0);
        Transform target = Scenes.Make("Target", null).transform, camera = Scenes.Make("Camera", null, typeof(CameraFollow)).transform;
        Host.Set(camera.GetComponent<CameraFollow>(), "target", target.gameObject);
        target.position = new Vector3(30, 0, 0);
        camera.position = new Vector3(0, 0, -10);
        Host.Frame();
        // After one frame the camera has moved toward the target but not reached it.
        Assert.InRange(camera.position.x, 0.01f, 11f);
        Frames(300);
        // With the target at x 30 the camera stops at 11.5, held in by the boundaries, and keeps z
        // −10.
        Assert.Equal(new Vector3(11.5f, 0, -10), camera.position);
        target.position = new Vector3(3, -2, 0);
        Frames(200);
        // A target inside the boundaries is reached exactly.
        Assert.Equal(new Vector3(3, -2, -10), camera.position);
        // While playDeadAni is set the camera must not move. The flag is cleared before the
        // assert.
        LifeNumber.playDeadAni = true;
        target.position = Vector3.zero;
        Frames(200);
        LifeNumber.playDeadAni = false;
        Assert.Equal(new Vector3(3, -2, -10), camera.position);
    }

    [Fact]
    public void OnlyThePlayerTriggersTheBoundary()
    {
        Boundry.readyToFail = true;
        GameObject boundary = Scenes.Make("Boundry", null, typeof(Boundry)), rock = Scenes.Make("Rock", null, typeof(Collider));
        Host.Frame();
        // The start frame clears readyToFail. An untagged collider leaves it false; a collider
        // tagged Player sets it.
        Assert.False(Boundry.readyToFail);
        boundary.SendMessage("OnTriggerEnter", rock.GetComponent<Collider>());
        Assert.False(Boundry.readyToFail);
        rock.tag = "Player";
        boundary.SendMessage("OnTriggerEnter", rock.GetComponent<Collider>());
        Assert.True(Boundry.readyToFail);
    }

    // Offline, where the buttons start shown, then signed out and signed in, where they start hidden.
    [Theory]
    [InlineData(NetworkReachability.NotReachable, true, false, false)]
    [InlineData(NetworkReachability.ReachableViaLocalAreaNetwork, false, true, false)]
    [InlineData(NetworkReachability.ReachableViaLocalAreaNetwork, true, true, true)]
    public void WinScreenShowsTheSocialButtonsThatCanWork(NetworkReachability reach, bool signedIn, bool invite, bool others)
    {
        Application.internetReachability = reach;
        // Each button starts shown only when offline, so the frame must change those it should.
        PlayServiceManager.IsloginToPlayService = signedIn;
        WinUIHideBtn hide = Scenes.Make("WinButtons", null, typeof(WinUIHideBtn)).GetComponent<WinUIHideBtn>();
        GameObject[] buttons = { hide.inviteBtn = new GameObject(), hide.achieveBtn = new GameObject(), hide.leaderboardBtn = new GameObject() };
        foreach (GameObject button in buttons) button.SetActive(reach == NetworkReachability.NotReachable);
        Host.Frame();
        // Reset before the assert, so the static does not carry into later tests.
        PlayServiceManager.IsloginToPlayService = false;
        // Invite, achievements and leaderboard, in that order. Offline hides all three, online and
        // signed out shows only invite, and signed in shows all three.
        Assert.Equal(new[] { invite, others, others }, System.Array.ConvertAll(buttons, b => b.activeSelf));
    }
}
