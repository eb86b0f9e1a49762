using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Like MultiPlayerCheck, the first instance survives scene loads; it loads scenes by name or by
/// build index.
/// </summary>
public class LevelManger : MonoBehaviour
{
    public static LevelManger Instance { get; set; }

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    public void LoadLevel(string name)
    {
        SceneManager.LoadScene(name);
    }

    public void LoadLevelNum(int buildIndex)
    {
        SceneManager.LoadScene(buildIndex);
    }

    public void LoadCurrentScene()
    {
        LoadLevelNum(GetSceneNumber());
    }

    public int GetSceneNumber()
    {
        return SceneManager.GetActiveScene().buildIndex;
    }
}
