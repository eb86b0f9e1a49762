/*
 * Runs a snakes-and-ladders match on a 10 by 10 board. Start spawns one coloured piece per player
 * and builds the tiles; each left mouse click then starts a turn for the current player through
 * MoveUp. The turn coroutine throws a physics die, waits for it to stop, moves the piece by the
 * roll, then checks the snake and ladder table and waits while any slide runs. Afterwards the turn
 * passes on unless a 6 was rolled, or the win screen opens when a piece reaches 100. In
 * single-player mode the second piece rolls by itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public delegate void DoRemainingAction(PlayerDice player, GameObject diceClone);
    public static event DoRemainingAction onSnakeAndLadderChecked;


    [SerializeField]
    Tile tile;

    [SerializeField]
    PlayerDice playerDice;

    bool IsSinglePlayer;
    int NumberOfPlayer;
    /// <summary>
    /// Indexed by tile number 1 to 100; slot 0 stays empty.
    /// </summary>
    Tile[] tiles = new Tile[101];
    PlayerDice[] players;
    /// <summary>
    /// Zero-based index into players for the side whose turn it is.
    /// </summary>
    int turnNumber;
    /// <summary>
    /// isAllTileChecked is set once SnakeAndLadderUpdate has run; isFoundonTile stays true while a
    /// snake or ladder slide is moving.
    /// </summary>
    bool isAllTileChecked, isFoundonTile;
    public GameObject statutextGameObject;
    Text statusText;

    float tileWidthSizeX = 0, tileHeightSizeY = 0;
    public float playerDiceSpeed = 0.5f;

    /// <summary>
    /// A single SmoothDamp velocity is shared by every piece move.
    /// </summary>
    Vector3 velocity;

    public GameObject orignalDice;
    private int diceCount;

    public Transform dicePlayCam;

    public GameObject winUI, resumeUI, levelObjectsUI, WinnerTextGameObj;
    /// <summary>
    /// Needs at least one colour per player, because Start indexes it by player number.
    /// </summary>
    public Color[] playerDiceColor = new Color[10];
    /// <summary>
    /// Cleared when a turn starts and set again by TurnNumberChange, so clicks during a turn are
    /// ignored.
    /// </summary>
    bool isPlayable = true;
    AudioSource audio;
    DoRemainingAction doRemainingAction;
    private float turningSpeed = 1000f;

    void Start()
    {
        // Player count and mode come from the persistent MultiPlayerCheck, which the menu sets.
        NumberOfPlayer = MultiPlayerCheck.Instance.NumberOfPlayer;
        IsSinglePlayer = MultiPlayerCheck.Instance.IsSinglePlayer;

        players = new PlayerDice[NumberOfPlayer];

        audio = GetComponent<AudioSource>();
        statusText = statutextGameObject.GetComponent<Text>();
        statusText.text = "Tap on Screen Player 1";

        tileWidthSizeX = tile.GetComponent<SpriteRenderer>().sprite.bounds.size.x;
        tileHeightSizeY = tile.GetComponent<SpriteRenderer>().sprite.bounds.size.y;
        Vector3 tilePosition;
        //Generate Player
        tilePosition = new Vector3(-(tileWidthSizeX / 2), tileHeightSizeY / 2, 0);
        for (int i = 0; i <= NumberOfPlayer - 1; i++)
        {
            PlayerDice p = Instantiate(playerDice, tilePosition, Quaternion.identity);
            p.GetComponent<SpriteRenderer>().color = playerDiceColor[i];
            p.name = "Player " + (i + 1);
            p.TargetPosition = tilePosition;
            players[i] = p;
            p.transform.SetParent(transform);
            // index is 1-based; in single-player mode, index 1 is the human and index 2 plays
            // automatically.
            p.index = i + 1;
        }
        GenerateTiles();
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0)) //0 for left mouse click
        {
            MoveUp();
        }
    }

    void GenerateTiles()
    {
        for (int indexY = 0; indexY < 10; indexY++)
        {
            for (int i = 0; i < 10; i++) //x locations of the tiles 
            {
                Tile t = Instantiate(tile, new Vector3(tileWidthSizeX * i, tileHeightSizeY * indexY, 0), Quaternion.identity);
                t.transform.SetParent(transform);
                int TileNumber = i + 1 + (10 * indexY);
                // x and y are the tile's spawn position plus half a tile in each direction; this
                // is the point pieces move to.
                t.y = (indexY * tileHeightSizeY) + tileHeightSizeY / 2;
                t.indexY = indexY + 1;
                // Rows with odd indexY run right to left. Example: for indexY = 1 and i = 0, the
                // raw number 11 becomes (10 - 1) + 10 + 1 = 20, and i = 9 gives 11.
                if ((TileNumber > 10 && TileNumber < 21) || (TileNumber > 30 && TileNumber < 41) || (TileNumber > 50 && TileNumber < 61) || (TileNumber > 70 && TileNumber < 81) || (TileNumber > 90 && TileNumber < 101))
                {
                    t.TileNumber = (10 - (i + 1)) + (10 * indexY) + 1;
                    // The column and x position stay the same; only the number is mirrored.
                    t.x = (i * tileWidthSizeX) + tileWidthSizeX / 2;
                    t.indexX = i + 1;
                    t.isLeft = true;
                }
                else
                {
                    t.TileNumber = TileNumber;
                    t.x = (i * tileWidthSizeX) + tileWidthSizeX / 2;
                    t.indexX = i + 1;
                }
                // Stored under the mirrored number, so tiles[n] is board square n.
                tiles[t.TileNumber] = t;
            }

        }
    }

    //Here Main Work Flow 
    public void MoveUp()
    {
        if (isPlayable)
        {
            isPlayable = false;
            StartCoroutine(getDiceCount(players[turnNumber]));
            // Switches off the current player's turn highlight.
            players[turnNumber].playerDiceAni.SetBool("PlayerTurn", false);
        }

    }

    IEnumerator getDiceCount(PlayerDice player)
    {
        // In single-player mode, the automatic second player waits a second before rolling.
        if (player.index == 2 && IsSinglePlayer == true)
        {
            yield return new WaitForSeconds(1f);
        }
        statusText.text = "Please wait!";

        //Generate Dice
        GameObject diceClone = Instantiate(orignalDice, dicePlayCam.position, Quaternion.Euler(Random.Range(0, 180), Random.Range(0, 180), Random.Range(0, 180)));
        Rigidbody rg = diceClone.GetComponent<Rigidbody>();

        //Adding Torque force for dice turning 
        turningSpeed = PlayerPrefsManager.GetDiceTurningSpeed();
        // Torque and force both use the saved turning speed, which defaults to 1000, along the
        // camera's up direction.
        rg.AddTorque(dicePlayCam.up * turningSpeed);
        rg.AddForce(dicePlayCam.up * turningSpeed);
        yield return null;


        // The wait stops the rest check below from passing before the throw has taken effect.
        yield return new WaitForSeconds(1f);
        //Wait until the dice comes to rest
        while (rg.velocity != Vector3.zero)
        {
            if (player.index == 1 && IsSinglePlayer == true)
            {
                statusText.text = "Your Dice moving..!";
            }
            else
            {
                statusText.text = player.name + " Dice moving..!";
            }
            yield return null;
        }


        if (rg.velocity == Vector3.zero)
        {
            // The face is read from the Dice singleton; a 6 also keeps the turn with this player
            // later on.
            diceCount = Dice.Instance.GetDiceCount();
            if (diceCount == 6)
            {
                MusicPlayer.Instance.LaddingWinningSound(audio);
            }
        }
        if (player.index == 1 && IsSinglePlayer == true)
        {
            statusText.text = "Your Dice Count: " + diceCount;
        }
        else
        {
            statusText.text = player.name + " Dice Count: " + diceCount;
        }
        // Updates CurrentPositionNum and TargetPosition; the loop below animates the piece there.
        GotoTileDirect(player);
        playerDiceSpeed = PlayerPrefsManager.GetPlayerMovingSpeed();
        while (player.transform.position != player.TargetPosition)
        {
            player.transform.position = Vector3.SmoothDamp(player.transform.position, player.TargetPosition, ref velocity, playerDiceSpeed);
            if (player.index == 1 && IsSinglePlayer == true)
            {
                statusText.text = "Your are adding " + diceCount;
            }
            else
            {
                statusText.text = player.name + " adding " + diceCount;
            }
            yield return null;
        }
        yield return new WaitForSeconds(0.5f);

        if (player.transform.position == player.TargetPosition)
        {
            SnakeAndLadderUpdate(player, diceClone);
            // These waits hold the turn until every entry has been checked and any slide started
            // by GotoTile has finished.
            while (!isAllTileChecked)
            {
                yield return null;
            }
            while (isFoundonTile)
            {
                yield return null;
            }
            RemainTaskFinish(player, diceClone);
            yield return null;
        }
    }

    void GotoTileDirect(PlayerDice player)
    {
        // A roll that would pass 100 is undone: from 97, a roll of 5 gives 102, which is reset to
        // 97, and TargetPosition does not change.
        player.CurrentPositionNum += diceCount;
        if (player.CurrentPositionNum < 101)
        {
            int CurrentTileNumber = (int)player.CurrentPositionNum;
            player.TargetPosition = new Vector3(tiles[CurrentTileNumber].x, tiles[CurrentTileNumber].y, 0);
        }
        else
            player.CurrentPositionNum -= diceCount;
    }

    /// <summary>
    /// The first eight pairs are snakes (start above end) and the last seven are ladders. Each
    /// match starts its own slide coroutine. Ladder 79 to 100 ends on the winning square, which
    /// RemainTaskFinish then detects.
    /// </summary>
    void SnakeAndLadderUpdate(PlayerDice player, GameObject diceClone)
    {
        //Check Snake
        GotoTile(14, 4, player, false, diceClone);
        GotoTile(37, 26, player, false, diceClone);
        GotoTile(33, 12, player, false, diceClone);
        GotoTile(51, 48, player, false, diceClone);
        GotoTile(54, 44, player, false, diceClone);
        GotoTile(74, 62, player, false, diceClone);
        GotoTile(83, 60, player, false, diceClone);
        GotoTile(97, 88, player, false, diceClone);
        //Check Ladder
        GotoTile(9, 34, player, true, diceClone);
        GotoTile(16, 24, player, true, diceClone);
        GotoTile(20, 84, player, true, diceClone);
        GotoTile(36, 46, player, true, diceClone);
        GotoTile(53, 72, player, true, diceClone);
        GotoTile(79, 100, player, true, diceClone);
        GotoTile(89, 93, player, true, diceClone);
        isAllTileChecked = true;
    }

    /// <summary>
    /// If the piece stands on startPo, this jumps CurrentPositionNum to endPo and starts
    /// MoveAndWait to slide the piece there.
    /// </summary>
    void GotoTile(int startPo, int endPo, PlayerDice player, bool isUp, GameObject diceClone)
    {
        if (player.CurrentPositionNum == startPo)
        {
            isFoundonTile = true;
            if (player.index == 1 && IsSinglePlayer == true)
            {
                statusText.text = "Hey,: something on " + startPo;
            }
            else
            {
                statusText.text = player.name + ": something on " + startPo;
            }
            player.CurrentPositionNum = endPo;
            if (!isUp)
                MusicPlayer.Instance.OutSound(audio);
            else
            {
                // On a ladder, the index steps back so TurnNumberChange's increment cancels it and
                // the same player rolls again; after a 6 there is no increment, so nothing is
                // undone.
                if (diceCount != 6)
                    turnNumber--;
                MusicPlayer.Instance.LaddingWinningSound(audio);
            }
            StartCoroutine(MoveAndWait(endPo, player, diceClone));
        }
    }
    IEnumerator MoveAndWait(int endPo, PlayerDice player, GameObject diceClone)
    {
        // Uses the same shared velocity and move speed as the move after the roll.
        player.TargetPosition = new Vector3(tiles[endPo].x, tiles[endPo].y, 0);
        while (player.transform.position != player.TargetPosition)
        {
            player.transform.position = Vector3.SmoothDamp(player.transform.position, player.TargetPosition, ref velocity, playerDiceSpeed);
            if (player.index == 1 && IsSinglePlayer == true)
            {
                statusText.text = "You are moving on " + player.CurrentPositionNum;
            }
            else
            {
                statusText.text = player.name + " moving on " + player.CurrentPositionNum;
            }
            yield return null;
        }
        if (player.transform.position == player.TargetPosition)
        {
            isFoundonTile = false;
        }
    }

    void RemainTaskFinish(PlayerDice player, GameObject diceClone)
    {
        // On a win, the die stays and the turn never advances, so isPlayable stays false and later
        // clicks do nothing.
        if (player.CurrentPositionNum == 100)
        {
            if (player.index == 1 && IsSinglePlayer == true)
            {
                statusText.text = "You: WON the Match!!!";
            }
            else
            {
                statusText.text = player.name + ": WON the Match!!!";
            }
            WinMatch(player);
        }
        else
        {
            Destroy(diceClone);
            TurnNumberChange();
        }

    }

    IEnumerator WaitFor(float seconds)
    {
        yield return new WaitForSeconds(seconds);
    }
    /// <summary>
    /// A 6 keeps the same player; otherwise the index advances and wraps. With 3 players, index 2
    /// becomes 3 and is reset to 0.
    /// </summary>
    void TurnNumberChange()
    {
        if (diceCount != 6)
            turnNumber++;
        if (turnNumber == NumberOfPlayer)
            turnNumber = 0;

        players[turnNumber].playerDiceAni.SetBool("PlayerTurn", true);
        if (players[turnNumber].index == 1 && IsSinglePlayer == true)
        {
            statusText.text = "You turn. TAP on Screen";
        }
        else
        {
            statusText.text = "Player " + (turnNumber + 1) + " TAP on Screen";
        }
        isPlayable = true;
        if (IsSinglePlayer == true)
        {
            // Starts the automatic player's roll without waiting for a click.
            if (turnNumber == 1 && players[turnNumber].CurrentPositionNum != 100)
            {
                MoveUp();
            }
        }
    }

    void WinMatch(PlayerDice player)
    {
        AudioSource audio = WinnerTextGameObj.GetComponent<AudioSource>();
        MusicPlayer.Instance.SuccessSound(audio);

        Text winnerText = WinnerTextGameObj.GetComponent<Text>();
        if (player.index == 1)
        {
            // The leaderboard score is posted only when player 1 wins.
            PlayServiceManager.Instance.PostIncrementalScoreToLeaderBoard();
            if (IsSinglePlayer == true)
            {
                winnerText.text = ("Congratulation You Won the Match Superb!!!");
            }
            else
            {
                winnerText.text = ("Congratulation " + player.name + " Won the Match Superb!!!");
            }
        }

        else
        {
            if (IsSinglePlayer == true)
            {
                winnerText.text = ("Try Again! Youlose the Match, mobile won");
            }
            else
            {
                winnerText.text = ("Congratulation " + player.name + " Won the Match Superb!!!");
            }
        }
        StopCoroutine("getDiceCount");
        StopCoroutine("MoveAndWait");

        winUI.SetActive(true);
        resumeUI.SetActive(false);
        levelObjectsUI.SetActive(false);
    }
}
