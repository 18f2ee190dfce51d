/*
 * Keeps values that outlive scene loads: the chosen mode, the last score and level, best scores
 * per mode, and the full-app and new-player flags, all as ints. Start keeps the first instance and
 * loads the flags and high scores from PlayerPrefs. Missing keys default to 0, or to 1 for the
 * new-player flag. The setters write each value to PlayerPrefs under a key named like its field.
 */
using UnityEngine;

public class GlobalVarS : MonoBehaviour
{
    public static GlobalVarS Instance;

    public int modeGame;    //easy=0, medium=1, hard=2

    public int score;
    public int scoreHighestEasy;
    public int scoreHighestNormal;
    public int scoreHighestHard;

    public int isFullApp;

    public int isNewPlayer = 1;

    public int level = 1;

    void Start()
    {
        if (Instance == null)
            Instance = this;
        else
            Destroy(gameObject);
        // DontDestroyOnLoad keeps this object across scene loads, which is how the menu and game
        // scenes share these values.
        DontDestroyOnLoad(this);

        LoadFullApp();

        LoadNewPlayer();

        LoadHighScore();
    }

    /// <summary>
    /// The key is picked from Instance.modeGame, and any mode other than 0 or 1 saves as hard.
    /// </summary>
    public void SaveHighScore(int modeGame)
    {
        if(Instance.modeGame==0)
        {
            PlayerPrefs.SetInt("scoreHighestEasy",score);
            scoreHighestEasy = score;
        }
        else if(Instance.modeGame == 1)
        {
            PlayerPrefs.SetInt("scoreHighestNormal", score);
            scoreHighestNormal = score;
        }
        else
        {
            PlayerPrefs.SetInt("scoreHighestHard", score);
            scoreHighestHard = score;
        }
    }

    public void SetFullApp()
    {
        isFullApp = 1;
        PlayerPrefs.SetInt("isFullApp", isFullApp);
    }

    /// <summary>
    /// TutS calls this when the tutorial is cleared; once 0 is stored, later sessions skip the
    /// tutorial.
    /// </summary>
    public void SetNewPlayer()
    {
        isNewPlayer = 0;
        PlayerPrefs.SetInt("isNewPlayer", isNewPlayer);
    }

    void LoadFullApp()
    {
        if (PlayerPrefs.HasKey("isFullApp"))
        {
            isFullApp = PlayerPrefs.GetInt("isFullApp");
        }
        else
        {
            isFullApp = 0;
        }
    }

    void LoadNewPlayer()
    {
        if (PlayerPrefs.HasKey("isNewPlayer"))
        {
            isNewPlayer = PlayerPrefs.GetInt("isNewPlayer");
        }
        else
        {
            isNewPlayer = 1;
        }
    }

    void LoadHighScore()
    {
        if (PlayerPrefs.HasKey("scoreHighestEasy"))
        {
            scoreHighestEasy = PlayerPrefs.GetInt("scoreHighestEasy");
        }
        else
        {
            scoreHighestEasy = 0;
        }

        if (PlayerPrefs.HasKey("scoreHighestNormal"))
        {
            scoreHighestNormal = PlayerPrefs.GetInt("scoreHighestNormal");
        }
        else
        {
            scoreHighestNormal = 0;
        }

        if (PlayerPrefs.HasKey("scoreHighestHard"))
        {
            scoreHighestHard = PlayerPrefs.GetInt("scoreHighestHard");
        }
        else
        {
            scoreHighestHard = 0;
        }
    }
}
