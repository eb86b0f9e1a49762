using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On a friend row's RatingLabel: shows the friend's score and lights one star child per point.
/// </summary>
public class Rating : MonoBehaviour
{
    public void SetScoreText(string score)
    {
        GetComponent<Text>().text = score;
    }

    public void DrawStarAccordingToHighScore(int score)
    {
        // A score above the number of stars lights them all.
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(i < score);
        }
    }
}
