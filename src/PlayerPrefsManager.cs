/*
 * Wraps the engine's PlayerPrefs store in static getters and setters, each tied to one key
 * constant, so callers never spell the keys themselves.
 */
using UnityEngine;

/// <summary>
/// Keeps the stored settings and progress under one set of keys; an unset value reads as 0.
/// </summary>
public class PlayerPrefsManager
{
    public const string DICE_TURNING_SPEED_KEY = "dice_turning_speed";
    public const string PLAYER_MOVING_SPEED_KEY = "player_moving_speed";
    public const string ATTEMPT_KEY = "attempt_num";
    public const string COINS_KEY = "coins";

    public static float GetDiceTurningSpeed()
    {
        return PlayerPrefs.GetFloat(DICE_TURNING_SPEED_KEY);
    }

    public static void SetDiceTurningSpeed(float speed)
    {
        PlayerPrefs.SetFloat(DICE_TURNING_SPEED_KEY, speed);
    }

    public static float GetPlayerMovingSpeed()
    {
        return PlayerPrefs.GetFloat(PLAYER_MOVING_SPEED_KEY);
    }

    public static void SetPlayerMovingSpeed(float speed)
    {
        PlayerPrefs.SetFloat(PLAYER_MOVING_SPEED_KEY, speed);
    }

    public static void SetAttemptNum(int attempts)
    {
        PlayerPrefs.SetInt(ATTEMPT_KEY, attempts);
    }

    /// <summary>
    /// Reads the stored count and writes back the difference; with no count stored it reads 0, so
    /// removing 5 stores -5, as no floor is applied.
    /// </summary>
    public static void RemoveCoins(int coins)
    {
        PlayerPrefs.SetInt(COINS_KEY, PlayerPrefs.GetInt(COINS_KEY) - coins);
    }
}
