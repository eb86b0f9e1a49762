using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a fresh engine, in the Start scene of the start's scenes.
public abstract class Play
{
    // The die's rotation at rest for each face up, 1 to 6.
    static readonly Vector3[] faceUp = { new(0, 0, 0), new(0, 0, 90), new(-90, 0, 0), new(90, 0, 0), new(0, 0, -90), new(180, 0, 0) };

    protected Play()
    {
        Host.Reset();
        Scenes.Register();
        SceneManager.LoadScene("Start");
    }

    protected static string Status => Object.FindObjectOfType<GameManager>().statutextGameObject.GetComponent<Text>().text;

    protected static PlayerDice Token(int player) => GameObject.Find("Player " + player).GetComponent<PlayerDice>();

    // From the Start scene: Play, or the N-player button, then the level's first frame.
    protected static GameManager StartLevel(int players = 0)
    {
        SceneManager.LoadScene("Start");
        if (players == 0)
            LevelManger.Instance.LoadLevel("Level1");
        else
            GameObject.Find("MultiPlayerBtn").GetComponent<MultiPlayerBtnScript>().PlayMultiplayerGame(players);
        Host.Frame();
        return Object.FindObjectOfType<GameManager>();
    }

    // A turn that rolls face (the computer's needs no tap); gives the frames run after the die rests.
    protected static int Roll(int face, bool tap = true)
    {
        Dice last = Dice.Instance;
        Host.Frame(tap);
        Frames(() => Dice.Instance != last);
        Rigidbody die = Dice.Instance.GetComponent<Rigidbody>();
        die.velocity = die.angularVelocity = Vector3.zero;
        die.transform.rotation = Quaternion.Euler(faceUp[face - 1].x, faceUp[face - 1].y, faceUp[face - 1].z);
        return Frames(() => Status.EndsWith("Screen") || Status.Contains("WON"));
    }

    protected static int Frames(Func<bool> done, bool tap = false)
    {
        int frames = 0;
        for (; !done(); frames++)
        {
            Assert.True(frames < 100000, "it never ends");
            Host.Frame(tap);
        }
        return frames;
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Host.Frame();
    }

    // The centre of tile n: unit tiles, rows left to right, then right to left.
    protected static Vector3 Centre(int n)
    {
        int row = (n - 1) / 10, column = row % 2 == 0 ? (n - 1) % 10 : 9 - (n - 1) % 10;
        return new Vector3(column + 0.5f, row + 0.5f, 0);
    }
}
