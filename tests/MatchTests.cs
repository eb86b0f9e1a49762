/*
 * Plays whole turns of a level through Play.Roll, which forces the die to rest on a chosen face.
 * The tests check where tokens land, whose turn the status line names and how a match ends. Only
 * the first test lets the die fall freely, so it fixes the random seed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MatchTests : Play
{
    [Fact]
    public void SinglePlayerMatchPlaysToAWinner()
    {
        // Seed 3 makes the free-rolling match repeatable; either winner is accepted.
        Random.InitState(3);
        GameManager game = StartLevel();
        int score = PlayServiceManager.Instance.LeaderboardScore;
        // Tapping every frame answers each prompt until the win screen shows.
        Frames(() => game.winUI.activeSelf, tap: true);
        bool won = Status == "You: WON the Match!!!";
        Assert.True(won || Status == "Player 2: WON the Match!!!");
        Assert.Equal(won ? "Congratulation You Won the Match Superb!!!" : "Try Again! Youlose the Match, mobile won", game.WinnerTextGameObj.GetComponent<Text>().text);
        // The leaderboard score rises by one only on a win.
        Assert.Equal(won ? score + 1 : score, PlayServiceManager.Instance.LeaderboardScore);
    }

    [Fact]
    public void MultiplayerPassesTurnsInOrderWithoutAutomaticRolls()
    {
        GameManager game = StartLevel(3);
        // Player n rolls face n + 1. The 300 idle frames show that player 2 is not rolled for
        // automatically.
        Roll(2);
        Frames(300);
        Assert.Equal("Player 2 TAP on Screen", Status);
        Roll(3);
        Roll(4);
        Assert.Equal("Player 1 TAP on Screen", Status);
        for (int n = 1; n <= 3; n++)
        {
            Assert.Equal(game.playerDiceColor[n - 1], Token(n).GetComponent<SpriteRenderer>().color);
            // Starting off the board, player n lands on tile n + 1; for example Centre(2) is (1.5,
            // 0.5, 0).
            Assert.Equal(Centre(n + 1), Token(n).transform.position);
        }
        Assert.Null(GameObject.Find("Player 4"));
    }

    // A snake, a ladder and a 6, which give another turn, and a roll past 100.
    [Theory]
    [InlineData(10, 4, 4, "Player 2 TAP on Screen")]
    [InlineData(17, 3, 84, "Player 1 TAP on Screen")]
    [InlineData(0, 6, 6, "Player 1 TAP on Screen")]
    [InlineData(98, 5, 98, "Player 2 TAP on Screen")]
    public void TurnFollowsTheBoard(int from, int face, int to, string next)
    {
        StartLevel(2);
        PlayerDice token = Token(1);
        // Position and target are both set to tile from, so the token does not slide there first.
        if (from > 0)
            token.transform.position = token.TargetPosition = Centre((int)(token.CurrentPositionNum = from));
        Roll(face);
        Assert.Equal(to, token.CurrentPositionNum);
        // For example, tile 84 is in row 8, which runs left to right, column 3, so its centre is
        // (3.5, 8.5, 0).
        Assert.Equal(Centre(to), token.transform.position);
        Assert.Equal(next, Status);
    }

    [Fact]
    public void ComputerRollsByItself()
    {
        StartLevel();
        Roll(2);
        // The computer's turn needs no tap; Roll still forces face 3.
        Roll(3, tap: false);
        Assert.Equal(3, Token(2).CurrentPositionNum);
        Assert.Equal("You turn. TAP on Screen", Status);
    }

    [Fact]
    public void StartStoresDefaultSpeedsOnlyWhereNoneIsStored()
    {
        PlayerPrefsManager.SetDiceTurningSpeed(300f);
        // A stored 300 is kept. A stored 0 is replaced by the default 0.17.
        PlayerPrefsManager.SetPlayerMovingSpeed(0f);
        SceneManager.LoadScene("Start");
        Assert.Equal(300f, PlayerPrefsManager.GetDiceTurningSpeed());
        Assert.Equal(0.17f, PlayerPrefsManager.GetPlayerMovingSpeed());
    }
}
