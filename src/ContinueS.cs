/*
 * Runs the offer-to-continue screen. A five-second countdown drains the bar, and running out or
 * pressing no moves on to the result screen. Yes plays a rewarded video ad. The ad's outcome then
 * either resumes play through the game manager or also goes to results.
 */
using UnityEngine;
using UnityEngine.UI;

using AppAdvisory.Ads;

public class ContinueS : MonoBehaviour
{
    [SerializeField] private Button YBtn;
    [SerializeField] private Button NBtn;

    [Space]
    [SerializeField] private Image barTimer;

    bool isReady = false;

    float timerMax = 5;
    float timer = 5;

    void Start()
    {
        YBtn.onClick.AddListener(ClickYes);
        NBtn.onClick.AddListener(ClickNo);
    }

    private void OnEnable()
    {
        // Enabling restarts the countdown, so each showing of the screen gets the full five
        // seconds.
        isReady = true;
        timer = timerMax;
    }

    void Update()
    {
        if (!isReady)
            return;

        CountdownTimer();
    }

    void CountdownTimer()
    {
        timer -= Time.deltaTime;
        if (timer < 0)
        {
            isReady = false;
            CloseContinue();
        }

        barTimer.fillAmount = timer / timerMax;
    }

    void CloseContinue()
    {
        GameM.Instance.ShowContinueS(false);
        GameM.Instance.ShowResultS(true);
    }

    void ClickNo()
    {
        SoundS.Instance.PlaySfx(5);
        CloseContinue();
    }

    void ClickYes()
    {
        SoundS.Instance.PlaySfx(5);
        // Stops the countdown so it cannot close the screen while the ad is playing.
        isReady = false;
        AdsManager.instance.ShowRewardedVideo(CallBackVideoAds);
    }

    void CallBackVideoAds(bool issuccess)
    {
        GameM.Instance.ShowContinueS(false);
        if (issuccess)
        {
            GameM.Instance.ContinueGame();
        }
        else
        {
            GameM.Instance.ShowResultS(true);
        }
    }
}
