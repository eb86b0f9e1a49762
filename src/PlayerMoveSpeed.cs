/*
 * Loads the saved piece move speed into a slider on start; ChangeSpeed saves the slider's value.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMoveSpeed : MonoBehaviour {

    Slider slider;

	// Use this for initialization
	void Start () {
        slider = GetComponent<Slider>();
        slider.value = PlayerPrefsManager.GetPlayerMovingSpeed();
    }

    public void ChangeSpeed()
    {
        PlayerPrefsManager.SetPlayerMovingSpeed(slider.value);
    }
}
