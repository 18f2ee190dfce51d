/*
 * Handles the exit dialog. One button quits the application, one closes the dialog through the
 * menu manager, and two others open external links.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExitS : MonoBehaviour
{
    [SerializeField] Button mgBtn0;
    [SerializeField] Button mgBtn1;
    [Space]
    [SerializeField] Button OkBtn;
    [SerializeField] Button NoBtn;

    void Start()
    {
        mgBtn0.onClick.AddListener(ClickMgBtn0);
        mgBtn1.onClick.AddListener(ClickMgBtn1);
        OkBtn.onClick.AddListener(ClickOk);
        NoBtn.onClick.AddListener(ClickNO);
    }

    void ClickNO()
    {
        SoundS.Instance.PlaySfx(5);
        MenuM.Instance.ShowExitS(false);
    }

    void ClickOk()
    {
        SoundS.Instance.PlaySfx(5);
        // Application.Quit does nothing in the editor, so this only takes effect in a built
        // player.
        Application.Quit();
    }

    void ClickMgBtn1()
    {
        SoundS.Instance.PlaySfx(5);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.Miverio.UpinIpinAyamGorengFrenzy");
    }

    void ClickMgBtn0()
    {
        SoundS.Instance.PlaySfx(5);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.Miverio.SofiaTheFirstCupcakes");
    }
}
