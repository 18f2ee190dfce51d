/*
 * Drives a character's reaction animation by setting one of two Animator triggers chosen from an
 * integer id.
 */
using UnityEngine;

public class AnimICChar : MonoBehaviour
{
    [SerializeField] Animator anim;

    public void PlayAnim(int id)
    {
        //if id == 0 sad else happy
        if (id == 0)
        {
            anim.SetTrigger("Sad");
        }
        else
        {
            anim.SetTrigger("Happy");
        }
    }

    public void FinishAnim()
    {

    }
}
