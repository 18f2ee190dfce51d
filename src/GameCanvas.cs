/*
 * Updates the in-game HUD from values the game manager passes in: the question name, the timer and
 * experience bars, and the level label, plus a shake on level-up.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class GameCanvas : MonoBehaviour
{
    [Header("ui")]
    [SerializeField] private Text questionT;
    [SerializeField] private Image barTimerImg;
    [Space]
    [SerializeField] private RectTransform barLevel;
    [SerializeField] private Text levelT;
    [SerializeField] private Image barExpImg;

    public void DisplayQuestionName(string name)
    {
        questionT.text = ".:" + name + ":.";
    }

    public void DisplayTimer(float timerCurr, float timerMax)
    {
        // fillAmount is the ratio of current to maximum. For example, 15 of 20 seconds left fills
        // 0.75 of the bar; timerMax must be nonzero.
        barTimerImg.fillAmount = timerCurr / timerMax;
    }

    public void DisplayLevel(int val)
    {
        levelT.text = "Lvl: " + val;
    }

    public void DisplayExp(float ExpCurr, float ExpMax)
    {
        barExpImg.fillAmount = ExpCurr / ExpMax;
    }

    public void PlayAnimLevelUpUI()
    {
        barLevel.DOShakeScale(1, 1, 10, 90, true);
    }
}
