using UnityEngine;

/// <summary>
/// On the pop-up wrapper: EnableAll brings back the level objects the pop-up hid and hides the
/// pop-up, so its buttons stop updating.
/// </summary>
public class LosePopUp : MonoBehaviour
{
    public GameObject popUp;
    public GameObject[] levelObjects;

    public void EnableAll()
    {
        foreach (GameObject levelObject in levelObjects)
        {
            levelObject.SetActive(true);
        }
        popUp.SetActive(false);
    }
}
