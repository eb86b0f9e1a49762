// Stand-in for the play service (sign-in, achievements, leaderboard), which is not rebuilt here:
// nobody signs in, and the player's leaderboard score is a count kept for the run.
public class PlayServiceManager
{
    public static PlayServiceManager Instance { get; } = new PlayServiceManager();
    public static bool IsloginToPlayService = false;
    public int LeaderboardScore { get; private set; }

    public void PostIncrementalScoreToLeaderBoard() => LeaderboardScore++;
}
