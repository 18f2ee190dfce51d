/*
 * Ends the splash screen: when its animation finishes, it loads the MenuS scene and starts the
 * background music.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashS : MonoBehaviour 
{
    // called by animation splash
    public void FinishAnimSplash()
    {
        SceneManager.LoadScene("MenuS");
        SoundS.Instance.PlayBgm((int)SoundS.BgmType._Music);
    }
}
