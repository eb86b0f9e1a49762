/*
 * Per-player state: board square, the world point it moves toward, its 1-based index, and its
 * Animator, fetched in Start.
 */
using UnityEngine;

public class PlayerDice : MonoBehaviour
{
    public float CurrentPositionNum = 0;
    public Vector3 TargetPosition = Vector3.zero;
    public Animator playerDiceAni;
    public int index;
    // Use this for initialization
    void Start()
    {
        PlayerAni();
    }

    public void PlayerAni()
    {
        playerDiceAni = GetComponent<Animator>();
    }
}
