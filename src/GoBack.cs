using UnityEngine;
using UnityEngine.SceneManagement;

public class GoBack : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Escape returns to the Start scene.
        if (Input.GetKey(KeyCode.Escape))
        {
            LevelManger.Instance.LoadLevel("Start");
        }
	}
}
