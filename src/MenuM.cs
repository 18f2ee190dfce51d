/*
 * Runs the menu scene. It registers itself as the shared instance, plays a sound, and either opens
 * and closes the credits and exit panels or loads the game scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuM : MonoBehaviour
{
    public static MenuM Instance;

    [Header("canvas")]
    [SerializeField] CreditS creditS;
    [SerializeField] MenuS menuS;
    [SerializeField] ExitS exitS;

    void Start()
    {
        Instance = this;
        SoundS.Instance.PlaySfx(8);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ClickBackHandler();
        }
    }

    /// <summary>
    /// Escape closes things in this order: credits, then the menu's state 1, then the exit dialog.
    /// With nothing open, it shows the exit dialog.
    /// </summary>
    void ClickBackHandler()
    {
        if (creditS.gameObject.activeSelf)
        {
            ShowCreditS(false);
        }
        else if (menuS.GetStatMenu() == 1)
        {
            menuS.SetStatMenu(0);
        }
        else if( exitS.gameObject.activeSelf)
        {
            ShowExitS(false);
        }
        else
        {
            ShowExitS(true);
        }
    }

    public void ShowCreditS(bool val)
    {
        creditS.gameObject.SetActive(val);
    }

    public void ShowExitS(bool val)
    {
        exitS.gameObject.SetActive(val);
    }

    public void GotoGame()
    {
        SceneManager.LoadScene("GameS");
    }
}
