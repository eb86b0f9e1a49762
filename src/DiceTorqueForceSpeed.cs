/*
 * Binds a slider to the saved dice turning speed: Start loads the stored value into the slider,
 * and ChangeSpeed saves the slider's value.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiceTorqueForceSpeed : MonoBehaviour
{
    Slider slider;

    // Use this for initialization
    void Start()
    {
        slider = GetComponent<Slider>();
        slider.value = PlayerPrefsManager.GetDiceTurningSpeed();
    }

    public void ChangeSpeed()
    {
        PlayerPrefsManager.SetDiceTurningSpeed(slider.value);
    }
}
