/*
 * Runs a quiz round. A random question is shown, the answer buttons are dealt, and each click is
 * checked, either rewarding time and experience or costing time. Start calls the loaders before
 * StarQuestion because the answers need the question's id. A countdown ends the round, first
 * offering one continue and then showing results. Level-ups shorten the time allowed per question.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using DG.Tweening;

public class GameM : MonoBehaviour
{
    public static GameM Instance;

    [Header("Canvas")]
    [SerializeField] private FullS fullS;
    [SerializeField] private ContinueS continueS;
    [SerializeField] private ResultS resultS;

    [Header("QA")]
    [SerializeField] private QuestionS questionS;
    [SerializeField] private AnswerS answerS;
    [Space]
    [SerializeField] RectTransform gameCont;

    [Header("Stat")]
    [SerializeField] int score;
    /// <summary>
    /// Set from the game mode by InitTimer and lowered by LevelStat on each level-up.
    /// </summary>
    [SerializeField] float timerMax = 20;
    float timerCurr = 20;
    [SerializeField] float expMax = 10;
    float expCurr;
    [SerializeField] int lvl = 1;

    [Space]
    [SerializeField] ImgItemS quesShape;    //picked question
    [SerializeField] GameCanvas gameCanvas;
    [Header("FX")]
    [SerializeField] AnimICChar animIC;
    [SerializeField] ParticleSystem partRight;
    [SerializeField] ParticleSystem partLvlUp;
    PrincessDataS dataQS;                           //question data

    /// <summary>
    /// Gates the countdown; it stays false during the tutorial until the first right answer.
    /// </summary>
    bool isStartQuestion = false;
    bool isFinishGame = false;

    /// <summary>
    /// Set once a continue has been granted, so the next timeout goes straight to results.
    /// </summary>
    bool isContinueDone = false;

    int scoreTemp;

    void Start()
    {
        Instance = this;

        //set timer value
        InitTimer();

        //init question
        questionS.Init();

        //init answer
        answerS.Init();

        //assign all answer according of question object
        StarQuestion();

        //inti stat
        LevelStat();

        //init tut
        InitTut();
    }

    void InitTut()
    {
        if (GlobalVarS.Instance.isNewPlayer == 1)
        {
            isStartQuestion = false;
            TutS.Instance.StartTut();
        }
        else
        {
            isStartQuestion = true;
        }
    }

    void InitTimer()
    {
        if (GlobalVarS.Instance.modeGame == 0)
        {
            timerMax = 20;
        }
        else if (GlobalVarS.Instance.modeGame == 1)
        {
            timerMax = 10;
        }
        else
        {
            timerMax = 5;
        }

        timerCurr = timerMax;
    }

    void LevelStat()
    {
        // Exact equality works because expCurr rises by 1 per right answer and Mathf.Round keeps
        // expMax whole.
        if(expCurr == expMax)
        {
            //levelup
            SoundS.Instance.PlaySfx(4);
            partLvlUp.time = 0;
            partLvlUp.Play();
            gameCanvas.PlayAnimLevelUpUI();
            lvl++;
            expCurr = 0;
            // With lvl 1 and expMax 10, ten right answers give lvl 2 and expMax 10 + round(2 × 10
            // × 0.5) = 20. The next level-up gives 20 + 30 = 50.
            expMax+= Mathf.Round(lvl*expMax*0.5f);
            // Each level takes a quarter second off the time per question, down to 1.25 seconds.
            // On easy, 20 seconds reaches that floor after 75 level-ups.
            timerMax -= 0.25f;
            if (timerMax < 1.25f)
                timerMax = 1.25f;
            timerCurr = timerMax;
        }

        gameCanvas.DisplayLevel(lvl);
        gameCanvas.DisplayExp(expCurr, expMax);
    }

    void StarQuestion()
    {
        // The question comes from the full list, and its id is passed on so the answer buttons
        // include it.
        dataQS = questionS.GetQuestion();

        quesShape.Init(dataQS.Name, dataQS.ID, dataQS.sid);

        gameCanvas.DisplayQuestionName(dataQS.Name);

        answerS.SetAnswers(dataQS.ID);
    }

    public void CheckAnswer()
    {
        if (isFinishGame)
            return;

        if (quesShape.GetID() == answerS.GetAnswerID())
        {
            Debug.Log("right!");
            PlaySoundCorrect();
            PlayFXRight();

            expCurr++;
            timerCurr = timerMax;

            scoreTemp += 10;

            // Clearing the tutorial also marks the player as no longer new and lets the countdown
            // begin.
            TutS.Instance.ClearTut();
            isStartQuestion = true;
        }
        else
        {
            Debug.Log("wrong!");
            PlayFXWrong();
            PlaySoundWrong();

            // A wrong answer costs 2.5 seconds, which ends the round on the next frame if less
            // time than that remained.
            timerCurr -= 2.5f;
        }

        // A new question follows either way, then LevelStat applies any level-up this answer
        // earned.
        StarQuestion();
        LevelStat();
    }

    void PlayFXWrong()
    {
        animIC.PlayAnim(0);
        gameCont.DOShakeScale(0.25f, 0.5f, 25, 90, true);
    }

    void PlaySoundWrong()
    {
        int randSfx = Random.Range(0, 10);
        if (randSfx > 5)
        {
            SoundS.Instance.PlaySfx(3);
        }
        else
        {
            SoundS.Instance.PlaySfx(6);
        }
    }

    void PlayFXRight()
    {
        animIC.PlayAnim(1);
        partRight.time = 0;
        partRight.Play();
        gameCont.DOShakeScale(0.25f, 0.35f, 10, 90, true);
    }

    void PlaySoundCorrect()
    {
        int randSfx = Random.Range(0, 10);
        if (randSfx > 5)
        {
            SoundS.Instance.PlaySfx(1);
        }
        else
        {
            SoundS.Instance.PlaySfx(1);
        }
    }

    void Update()
    {
        if (isFinishGame)
            return;

        if (!isStartQuestion)
            return;

        timerCountDown();
    }

    void timerCountDown()
    {
        timerCurr -= Time.deltaTime;
        if (timerCurr < 0)
        {
            // This flag stops Update and makes CheckAnswer ignore clicks until ContinueGame clears
            // it.
            isFinishGame = true;
            // Score and level go to GlobalVarS, which survives scene loads, before either screen
            // opens.
            GlobalVarS.Instance.score = scoreTemp;
            GlobalVarS.Instance.level = lvl;
            if (!isContinueDone)
            {
                ShowContinueS(true);
            }
            else
            {
                ShowResultS(true);
            }
        }

        gameCanvas.DisplayTimer(timerCurr, timerMax);
    }

    public void ContinueGame()
    {
        isFinishGame = false;
        timerCurr = timerMax;
        isContinueDone = true;
    }

    public void ShowContinueS(bool val)
    {
        continueS.gameObject.SetActive(val);
    }

    public void ShowResultS(bool val)
    {
        resultS.gameObject.SetActive(val);
    }

    public void ShowFullS(bool val)
    {
        fullS.gameObject.SetActive(val);
    }

    public void RestartGame()
    {
        // Reloading the scene resets all round state kept in this object.
        SceneManager.LoadScene("GameS");
    }

    public void BackToHome()
    {
        SceneManager.LoadScene("MenuS");
    }
}
