/*
 * Drives a level's screens from the Start scene: pausing a turn, the win and lose pop-ups'
 * buttons, and Escape. Each test starts a level with StartLevel and sets static state directly
 * (attempts, checkpoint, lives, coins). It then clicks a button through its component and runs
 * frames until the delayed effect lands. Statics such as PauseQuit.isPause and LifeNumber are read
 * afterwards to see what the click changed.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelUiTests : Play
{
    [Fact]
    public void PauseFreezesTheTurnUntilGoBack()
    {
        // Two players, so every turn waits for a tap and nothing rolls by itself while paused.
        GameManager game = StartLevel(2);
        BringUIBtnScript button = game.resumeUI.GetComponentInChildren<BringUIBtnScript>();
        // The tap and the frame after it start a roll, so the pause lands mid-turn.
        Host.Frame(tap: true);
        Host.Frame();
        button.BringUI(0);
        Vector3 at = Dice.Instance.transform.position;
        // 300 frames with the die at the same position show that the pause holds it.
        Frames(300);
        Assert.Equal(at, Dice.Instance.transform.position);
        Assert.Equal("Please wait!", Status);
        Assert.True(PauseQuit.isPause && button.pause.activeSelf && !button.resume.activeSelf);
        // The pause button plays the music player's select clip as a one-shot on its own
        // AudioSource.
        Assert.Equal(MusicPlayer.Instance.selectClip, button.GetComponent<AudioSource>().oneShots[0]);
        button.GoBack();
        Assert.False(PauseQuit.isPause || button.pause.activeSelf || !button.resume.activeSelf);
        // After GoBack the turn must end at a tap prompt; Frames fails after 100000 frames if it
        // never does.
        Frames(() => Status.EndsWith("Screen"));
    }

    [Theory]
    [InlineData("PlayBtn", "Level1", 1)]
    [InlineData("MenuBtn", "Start", 1)]
    [InlineData("NextBtn", "Level2", 1)]
    [InlineData("Title", "Level1", 0)]
    public void PopUpButtonActsAfterItsExitAnimation(string name, string scene, int ads)
    {
        // NextBtn loads Level2, so Level2 is registered with Level1's builder.
        Host.AddScene("Level2", Scenes.BuildLevel1);
        GameManager game = StartLevel();
        // Attempts of 3 and a non-zero checkpoint show whether a button cleared them. With ads 1
        // they become 0 and Vector3.zero; with Title (ads 0) they stay 3 and Vector3.one.
        PlayerPrefsManager.SetAttemptNum(3);
        CheckPoint.checkPointLocation = Vector3.one;
        MusicPlayer.Instance.PlayMusic();
        game.winUI.SetActive(true);
        Host.Frame();
        Transform buttons = game.winUI.transform;
        // Title is not a child of the win screen, so it is made there, giving a selection that
        // matches no button action.
        GameObject clicked = buttons.FindChild(name)?.gameObject ?? Scenes.Make(name, game.winUI);
        int asked = AdManager.Instance.InterstitialsAsked;
        // The click always goes to PlayBtn's ButtonManger; selectedObject, the named button,
        // chooses the action.
        buttons.FindChild("PlayBtn").GetComponent<ButtonManger>().OnPointerClick(new PointerEventData { selectedObject = clicked });
        Assert.True(GameObject.Find("LosePopUpWraper").GetComponent<Animator>().GetBool("popExit"));
        Frames(40);
        // After 40 frames the level is still loaded. Unity's overloaded null comparison makes a
        // destroyed object equal null, so the later check sees whether the level was unloaded.
        Assert.True(game != null);
        Host.Frame();
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        Assert.Equal(ads == 1, game == null);
        Assert.Equal(ads, AdManager.Instance.InterstitialsAsked - asked);
        Assert.Equal((3 - 3 * ads, Vector3.one * (1 - ads)), (PlayerPrefs.GetInt(PlayerPrefsManager.ATTEMPT_KEY), CheckPoint.checkPointLocation));
        // Music keeps playing after every button except PlayBtn.
        Assert.Equal(name != "PlayBtn", MusicPlayer.Instance.GetComponent<AudioSource>().isPlaying);
    }

    [Theory]
    [InlineData("ResumeBtn", 0)]
    [InlineData("ResumeAgainBtn", 10)]
    public void LosePopUpResumesTheLevel(string name, int coins)
    {
        GameManager game = StartLevel();
        // Out of lives, failed and holding 50 coins, with the pop-up shown over the hidden level
        // objects.
        LifeNumber.lifeNumber = 0;
        LifeNumber.isFail = true;
        PlayerPrefs.SetInt(PlayerPrefsManager.COINS_KEY, 50);
        GameObject popUp = GameObject.Find("LosePopUpWraper").GetComponent<LosePopUp>().popUp;
        game.levelObjectsUI.SetActive(false);
        popUp.SetActive(true);
        Host.Frame();
        GameObject button = popUp.transform.FindChild(name).gameObject;
        button.GetComponent<ButtonManger>().OnPointerClick(new PointerEventData { selectedObject = button });
        Frames(100);
        Assert.True(MusicPlayer.Instance.GetComponent<AudioSource>().isPlaying);
        Assert.True(game.levelObjectsUI.activeSelf && !popUp.activeSelf);
        Assert.Equal(50 - coins, PlayerPrefs.GetInt(PlayerPrefsManager.COINS_KEY));
        // ResumeBtn costs nothing and leaves 0 lives with isFail still true. ResumeAgainBtn costs
        // 10 coins, and 10 / 10 gives one life and clears isFail.
        Assert.Equal((coins / 10, coins == 0), (LifeNumber.lifeNumber, LifeNumber.isFail));
        // Showing the pop-up again must keep it open without charging coins a second time.
        popUp.SetActive(true);
        Host.Frame();
        Assert.True(popUp.activeSelf);
        Assert.Equal(50 - coins, PlayerPrefs.GetInt(PlayerPrefsManager.COINS_KEY));
    }

    [Fact]
    public void EscapeGoesBackToTheMenu()
    {
        StartLevel();
        // Escape during a level must load Start within this same frame.
        Host.Frame(key: KeyCode.Escape);
        Assert.Equal("Start", SceneManager.GetActiveScene().name);
    }
}
