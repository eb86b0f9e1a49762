/*
 * Holds a board square's number, the point pieces move to, and its grid column and row.
 */
using UnityEngine;

public class Tile : MonoBehaviour {

    public int TileNumber;
    public float x;
    public float y;
    public int indexX;
    public int indexY;
    public bool isLeft;
}
