/*
 * Fills the end-of-round panel each time it is enabled. It shows an ad, labels the mode, and
 * prints the score, the level and the best score for that mode, saving and celebrating a new
 * record. The home and restart buttons are wired once in Start. Restart goes straight back into
 * play when isFullApp is 1. Otherwise it does so nine times in ten, and the remaining tenth swaps
 * this panel for the FullS panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultS : MonoBehaviour 
{
    [Header("ui")]
    [SerializeField]
    private Text modeT;
    [SerializeField]
    private Text resultT;
    [SerializeField]
    private Button homeBtn, restartBtn;

    [Space]
    [SerializeField]
    private ParticleSystem partHighestScore;

    int highestScoreTemp;

	// Use this for initialization
	void Start () 
    {
        initBtn();
	}

    void initBtn()
    {
        homeBtn.onClick.AddListener(ClickHome);
        restartBtn.onClick.AddListener(ClickRestart);
    }

    /// <summary>
    /// This runs in OnEnable rather than Start, so the ad and texts refresh on every showing and
    /// not just the first.
    /// </summary>
    void OnEnable()
    {
        randAds();
        ShowModeTeks();
        ShowResultTeks();
    }

    void ShowModeTeks()
    {
        if (GlobalVarS.Instance.modeGame == 0)
        {
            modeT.text = ".:EASY:.";
        }
        else if (GlobalVarS.Instance.modeGame == 1)
        {
            modeT.text = ".:NORMAL:.";
        }
        else
        {
            modeT.text = ".:HARD:.";
        }
    }

    void ShowResultTeks()
    {
        // This call must come first because it sets highestScoreTemp, which the text below prints.
        CheckHighestScore();

        resultT.text = "Score: " + GlobalVarS.Instance.score + "\nLevel: " + GlobalVarS.Instance.level + "\n" +
            "\nHighest Score:\n" + highestScoreTemp;
    }

    void CheckHighestScore()
    {
        if (GlobalVarS.Instance.modeGame == 0)
        {
            highestScoreTemp = GlobalVarS.Instance.scoreHighestEasy;
        }
        else if (GlobalVarS.Instance.modeGame == 1)
        {
            highestScoreTemp = GlobalVarS.Instance.scoreHighestNormal;
        }
        else
        {
            highestScoreTemp = GlobalVarS.Instance.scoreHighestHard;
        }

        // The comparison is strict, so tying the record plays the other sound and saves nothing.
        // For example, with a best of 120 and a score of 150, the panel shows 150, saves, and
        // plays the record sound and particles.
        if (GlobalVarS.Instance.score > highestScoreTemp)
        {
            highestScoreTemp = GlobalVarS.Instance.score;
            GlobalVarS.Instance.SaveHighScore(GlobalVarS.Instance.modeGame);

            SoundS.Instance.PlaySfx((int)SoundS.SFXType._Highest);

            //show particle effect when get highest score
            partHighestScore.time = 0;
            partHighestScore.Play();
        }
        else
        {
            SoundS.Instance.PlaySfx((int)SoundS.SFXType._Erong);
        }
    }

    void randAds()
    {
        // Integer Range excludes 10, giving 0 to 9. Only 9 passes rand > 8, so video ads show one
        // time in ten and interstitials nine times in ten.
        int rand = Random.Range(0, 10);

        if (rand > 8)
        {
            AppAdvisory.Ads.AdsManager.instance.ShowVideoAds();
        }
        else
        {
            AppAdvisory.Ads.AdsManager.instance.ShowInterstitial();
        }
    }

    void ClickHome()
    {
        SoundS.Instance.PlaySfx((int)SoundS.SFXType._ClickBtn);
        GameM.Instance.BackToHome();
    }

    void ClickRestart()
    {
        SoundS.Instance.PlaySfx((int)SoundS.SFXType._ClickBtn);
        
        // An isFullApp value of 1 skips the one-in-ten chance of showing the FullS panel.
        if (GlobalVarS.Instance.isFullApp == 1)
        {
            GameM.Instance.RestartGame();
        }
        else
        {
            int rand = Random.Range(0, 10);
            if (rand > 8)
            {
                GameM.Instance.ShowFullS(true);
                GameM.Instance.ShowResultS(false);
            }
            else
            {
                GameM.Instance.RestartGame();
            }
        }
    }
}
