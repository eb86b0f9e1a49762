/*
 * Keeps one object across scene loads holding player count and mode, and writes default dice and
 * piece speeds when the saved values are zero.
 */
using UnityEngine;

public class MultiPlayerCheck : MonoBehaviour
{

    public static MultiPlayerCheck Instance { get; set; }
    public int NumberOfPlayer = 2;
    public bool IsSinglePlayer = true;

    void Awake()
    {
        // A later copy destroys itself, so the first instance's settings survive.
        if (Instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        if (PlayerPrefsManager.GetDiceTurningSpeed() == 0f)
        {
            PlayerPrefsManager.SetDiceTurningSpeed(1000f);
        }
        if (PlayerPrefsManager.GetPlayerMovingSpeed() == 0f)
        {
            PlayerPrefsManager.SetPlayerMovingSpeed(0.17f);
        }

    }

}
