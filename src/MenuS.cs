/*
 * Drives the main menu's two states: state 0 shows the start button, and any other value slides in
 * the easy, normal and hard buttons. Start wires every button and parks each child of rectCont at
 * x -400, the same x that hidden buttons tween to. SetStatMenu switches the state and plays a
 * DOTween slide sequence, refusing new calls while a sequence runs; completion of the last tween
 * clears that lock. Each difficulty click stores 0, 1 or 2 as the game mode and then asks the menu
 * manager to enter the game.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MenuS : MonoBehaviour 
{
    [SerializeField]
    private Button startBtn, creditBtn, fbBtn;

    [Space]
    [SerializeField]
    private RectTransform rectCont;
    [SerializeField]
    private Button easyBtn, normalBtn, hardBtn;

    private int statMenu = 0;
    /// <summary>
    /// Stays true for the whole slide sequence; SetStatMenu returns early while it is set, so rapid
    /// clicks cannot start overlapping tweens.
    /// </summary>
    private bool isAnimPlay;


	void Start () 
    {
        InitButton();
        SetPosModeButton();
	}

    void SetPosModeButton()
    {
        for (int i = 0; i < rectCont.childCount; i++)
        {
            RectTransform rect = rectCont.GetChild(i).GetComponent<RectTransform>();
            rect.anchoredPosition = new Vector2(-400, rect.anchoredPosition.y);
        }
    }

    void InitButton()
    {
        startBtn.onClick.AddListener(ClickStart);

        creditBtn.onClick.AddListener(ClickCredit);
        fbBtn.onClick.AddListener(ClickFb);

        easyBtn.onClick.AddListener(ClickEasy);
        normalBtn.onClick.AddListener(ClickNormal);
        hardBtn.onClick.AddListener(ClickHard);
    }

    public void SetStatMenu(int val)
    {
        if (isAnimPlay)
        {
            return;
        }

        // Passing the current value again still replays its sequence, because nothing compares it
        // with the existing state.
        statMenu = val;

        PlayAnim();
    }

    public int GetStatMenu()
    {
        return statMenu;
    }

    void PlayAnim()
    {
        isAnimPlay = true;

        if (statMenu == 0)
        {
            hardBtn.GetComponent<RectTransform>().DOAnchorPosX(-400, .45f, true).SetEase(Ease.InBack);
            normalBtn.GetComponent<RectTransform>().DOAnchorPosX(-400, .45f, true).SetDelay(0.1f).SetEase(Ease.InBack);
            easyBtn.GetComponent<RectTransform>().DOAnchorPosX(-400, .45f, true).SetDelay(0.2f).SetEase(Ease.InBack);
            // The delays stagger the buttons: hard leaves at 0s, normal at 0.1s, easy at 0.2s, and
            // start returns at 0.5s and ends at 0.95s. FinishAnimBtn therefore hangs off this
            // longest tween.
            startBtn.GetComponent<RectTransform>().DOAnchorPosX(60, .45f, true).SetDelay(0.5f).SetEase(Ease.OutBack).OnComplete(FinishAnimBtn);
        }
        else
        {
            startBtn.GetComponent<RectTransform>().DOAnchorPosX(-400, .45f, true).SetEase(Ease.InBack);
            easyBtn.GetComponent<RectTransform>().DOAnchorPosX(60, .45f, true).SetDelay(0.3f).SetEase(Ease.OutBack);
            normalBtn.GetComponent<RectTransform>().DOAnchorPosX(60, .45f, true).SetDelay(0.4f).SetEase(Ease.OutBack);
            // Hard finishes last (0.5s delay plus 0.45s), so the lock is released here.
            hardBtn.GetComponent<RectTransform>().DOAnchorPosX(60, .45f, true).SetDelay(0.5f).SetEase(Ease.OutBack).OnComplete(FinishAnimBtn);
        }
    }

    public void FinishAnimBtn()
    {
        isAnimPlay = false;
    }

    void ClickFb()
    {
        SoundS.Instance.PlaySfx((int)SoundS.SFXType._ClickBtn);
        Application.OpenURL("https://www.facebook.com/ExampleGameFanPage/");
    }

    void ClickCredit()
    {
        SoundS.Instance.PlaySfx((int)SoundS.SFXType._ClickBtn);
        MenuM.Instance.ShowCreditS(true);
    }

    void ClickStart()
    {
        SoundS.Instance.PlaySfx((int)SoundS.SFXType._ClickBtn);
        SetStatMenu(1);
    }

    void ClickHard()
    {
        SoundS.Instance.PlaySfx((int)SoundS.SFXType._ClickBtn);
        // Mode 2 is hard; ResultS reads 0 as easy, 1 as normal and any other value as hard.
        GlobalVarS.Instance.modeGame = 2;
        MenuM.Instance.GotoGame();
    }

    void ClickNormal()
    {
        SoundS.Instance.PlaySfx((int)SoundS.SFXType._ClickBtn);
        GlobalVarS.Instance.modeGame = 1;
        MenuM.Instance.GotoGame();
    }

    void ClickEasy()
    {
        SoundS.Instance.PlaySfx((int)SoundS.SFXType._ClickBtn);
        GlobalVarS.Instance.modeGame = 0;
        MenuM.Instance.GotoGame();
    }
}
