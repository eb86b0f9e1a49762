// The start: the host's part. Loads the Start scene, presses Play (or, given N, the N-player button),
// then taps every frame until the win UI opens, printing each new status line and the winner text.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.Register();
SceneManager.LoadScene("Start");
if (args.Length > 0)
    GameObject.Find("MultiPlayerBtn").GetComponent<MultiPlayerBtnScript>().PlayMultiplayerGame(int.Parse(args[0]));
else
    LevelManger.Instance.LoadLevel("Level1");

GameManager game = Object.FindObjectOfType<GameManager>();
Text status = game.statutextGameObject.GetComponent<Text>();
status.RegisterDirtyVerticesCallback(() => System.Console.WriteLine(status.text));
Host.Frame();
while (!game.winUI.activeSelf)
    Host.Frame(tap: true);
System.Console.WriteLine(game.WinnerTextGameObj.GetComponent<Text>().text);
System.Console.WriteLine("Leaderboard score: " + PlayServiceManager.Instance.LeaderboardScore);
