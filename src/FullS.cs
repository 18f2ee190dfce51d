/*
 * Handles the full-version offer screen. Declining, a successful purchase and a failed one all
 * reload the game scene. A success first stores the full-app flag and calls SetNoAdsPuschased on
 * the ad manager.
 */
using UnityEngine;
using UnityEngine.UI;

using AppAdvisory.Ads;

public class FullS : MonoBehaviour
{
    [SerializeField] Button YBtn;
    [SerializeField] Button NBtn;

    void Start()
    {
        YBtn.onClick.AddListener(ClickYes); 
        NBtn.onClick.AddListener(ClickNo);
    }

    void ClickNo()
    {
        SoundS.Instance.PlaySfx(5);
        GameM.Instance.RestartGame();
    }

    void ClickYes()
    {
        SoundS.Instance.PlaySfx(5);
    }

    public void SuccessBuyFull()
    {
        GlobalVarS.Instance.SetFullApp();
        AdsManager.instance.SetNoAdsPuschased();
        GameM.Instance.RestartGame();
    }

    public void FailedBuyFull()
    {
        GameM.Instance.RestartGame();
    }
}
