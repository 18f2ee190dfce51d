/*
 * Shows the first-play hint with DOTween. A speech balloon pops in and swings upright, and a hand
 * keeps rocking back and forth. ClearTut stops those tweens, hides both images and records that
 * the player is no longer new.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class TutS : MonoBehaviour
{
    public static TutS Instance;

    [SerializeField] private Image handImg;
    [SerializeField] private Image balloonChatImg;

    private void Awake()
    {
        Instance = this;
    }

    public void StartTut()
    {
        balloonChatImg.gameObject.SetActive(true);
        balloonChatImg.rectTransform.localScale = Vector2.one * 0.2f;
        balloonChatImg.rectTransform.DOScale(1, 0.8f).SetEase(Ease.OutBack);

        balloonChatImg.rectTransform.eulerAngles = new Vector3(0, 0, 45);
        balloonChatImg.rectTransform.DOLocalRotate(Vector3.zero, 2, RotateMode.Fast).SetEase(Ease.OutBack);

        handImg.gameObject.SetActive(true);
        handImg.rectTransform.DOLocalRotate(Vector3.zero, 2, RotateMode.Fast).SetEase(Ease.OutBack).SetLoops(-1, LoopType.Yoyo);
    }

    public void ClearTut()
    {
        // Killing the tweens first stops the endless hand loop from running on the hidden object.
        handImg.rectTransform.DOKill();
        balloonChatImg.rectTransform.DOKill();
        handImg.gameObject.SetActive(false);
        balloonChatImg.gameObject.SetActive(false);
        GlobalVarS.Instance.SetNewPlayer();
    }
}
