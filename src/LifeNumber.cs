/// <summary>
/// The player's lives and fail state, static so any script can read them.
/// </summary>
public class LifeNumber
{
    public static int lifeNumber;
    public static bool isFail, playDeadAni;
}
