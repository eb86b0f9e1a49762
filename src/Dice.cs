using UnityEngine;

/// <summary>
/// On the die prefab: each new die becomes the one GameManager reads once it rests.
/// </summary>
public class Dice : MonoBehaviour
{
    public static Dice Instance { get; set; }

    // The die's own sides for the faces 1 to 6: up, right, forward, back, left, down, so opposite
    // faces add up to 7.
    static readonly Vector3[] sides = { Vector3.up, Vector3.right, Vector3.forward, -Vector3.forward, -Vector3.right, -Vector3.up };

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// The face whose side points highest.
    /// </summary>
    public int GetDiceCount()
    {
        int count = 1;
        for (int face = 2; face <= 6; face++)
        {
            if ((transform.rotation * sides[face - 1]).y > (transform.rotation * sides[count - 1]).y)
            {
                count = face;
            }
        }
        return count;
    }
}
