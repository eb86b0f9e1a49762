// The host's part: builds the game's scenes as the engine's scene files would and registers them
// under their build indices (Start 0, Level1 1). The art is blank placeholders.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Must run before the first SceneManager.LoadScene, since loading looks each name up in the
    /// list these calls fill, and their order sets the build indices.
    /// </summary>
    public static void Register()
    {
        Host.AddScene("Start", BuildStart);
        Host.AddScene("Level1", BuildLevel1);
    }

    /// <summary>
    /// A null parent leaves the new object at the root, and root objects that are not kept across
    /// loads are the ones the next LoadScene removes.
    /// </summary>
    public static GameObject Make(string name, GameObject parent, params System.Type[] components)
    {
        var made = new GameObject(name, components);
        made.transform.SetParent(parent?.transform);
        return made;
    }

    static void BuildStart()
    {
        Make("MultiPlayerCheck", null, typeof(MultiPlayerCheck));
        // MusicPlayer's Awake takes the AudioSource on its own object for the music, so both share
        // one object; its four clips are then set to fresh blank clips.
        MusicPlayer music = Make("MusicPlayer", null, typeof(AudioSource), typeof(MusicPlayer)).GetComponent<MusicPlayer>();
        (music.selectClip, music.laddingWinningClip, music.outClip, music.successClip) = (new(), new(), new(), new());
        // Program calls LevelManger.Instance right after loading Start, so this scene must make
        // it; its Awake keeps it across later loads.
        Make("LevelManger", null, typeof(LevelManger));
        Make("MultiPlayerBtn", null, typeof(AudioSource), typeof(MultiPlayerBtnScript));
    }

    public static void BuildLevel1()
    {
        GameObject levelObjects = Make("LevelObjects", null);
        GameObject resumeUI = Make("ResumeUI", null);
        GameObject pauseUI = Make("PauseUI", null);
        pauseUI.SetActive(false);
        BringUIBtnScript pauseBtn = Make("PauseBtn", resumeUI, typeof(AudioSource), typeof(BringUIBtnScript)).GetComponent<BringUIBtnScript>();
        pauseBtn.pause = pauseUI;
        pauseBtn.resume = resumeUI;

        GameObject winUI = Make("WinUI", null);
        GameObject winnerText = Make("WinnerText", winUI, typeof(Text), typeof(AudioSource));
        foreach (string button in new[] { "PlayBtn", "MenuBtn", "NextBtn" })
            Make(button, winUI, typeof(AudioSource), typeof(ButtonManger));
        // Turned off only after its children are made, so WinnerText and the buttons exist but
        // stay hidden; Program taps frames until the game turns WinUI back on.
        winUI.SetActive(false);

        LosePopUp wrapper = Make("LosePopUpWraper", null, typeof(Animator), typeof(LosePopUp)).GetComponent<LosePopUp>();
        wrapper.popUp = Make("LosePopUp", wrapper.gameObject);
        foreach (string button in new[] { "ResumeBtn", "ResumeAgainBtn" })
            Make(button, wrapper.popUp, typeof(AudioSource), typeof(ButtonManger));
        wrapper.popUp.SetActive(false);
        // EnableAll brings back exactly these two: the board objects, which hold the status text,
        // and the resume UI holding the pause button.
        wrapper.levelObjects = new[] { levelObjects, resumeUI };
        Make("GoBack", null, typeof(GoBack));

        // The tile sprite's pivot is its lower left corner: a tile's centre lies half a tile up and right.
        Sprite square = Sprite.Create(new Texture2D(100, 100), new Rect(0, 0, 100, 100), new Vector2(0, 0));
        Tile tile = Host.Prefab(() => new GameObject("Tile", typeof(SpriteRenderer), typeof(Tile))).GetComponent<Tile>();
        tile.GetComponent<SpriteRenderer>().sprite = square;
        PlayerDice token = Host.Prefab(() => new GameObject("Token", typeof(SpriteRenderer), typeof(Animator), typeof(PlayerDice))).GetComponent<PlayerDice>();

        GameManager game = Make("GameManager", null, typeof(AudioSource), typeof(GameManager)).GetComponent<GameManager>();
        Host.Set(game, "tile", tile);
        Host.Set(game, "playerDice", token);
        game.statutextGameObject = Make("StatusText", levelObjects, typeof(Text));
        // Dice.Awake makes each awakened die Dice.Instance; the Rigidbody is what Host.Frame
        // steps, rolling the die until it stops on a face.
        game.orignalDice = Host.Prefab(() => new GameObject("Dice", typeof(Rigidbody), typeof(Collider), typeof(Dice)));
        game.dicePlayCam = Make("DicePlayCam", null).transform;
        game.winUI = winUI;
        game.resumeUI = resumeUI;
        game.levelObjectsUI = levelObjects;
        game.WinnerTextGameObj = winnerText;
        // Fills each slot of the array, whatever its length, from green toward red: index 0 gives
        // (0, 1, 0.5) and index 3 about (0.33, 0.67, 0.5).
        for (int i = 0; i < game.playerDiceColor.Length; i++)
            game.playerDiceColor[i] = new Color(i / 9f, 1f - i / 9f, 0.5f);
    }
}
