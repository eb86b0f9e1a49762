/// <summary>
/// True while the game is paused.
/// </summary>
public class PauseQuit
{
    public static bool isPause = false;
}
