/*
 * Closes the credits panel through the menu manager after a click sound.
 */
using UnityEngine;

public class CreditS : MonoBehaviour
{
    void Start()
    {

    }

    public void ClickClose()
    {
        SoundS.Instance.PlaySfx(5);
        MenuM.Instance.ShowCreditS(false);
    }
}
