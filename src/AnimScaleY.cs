/*
 * Makes the rect breathe by yoyoing its Y scale to 0.95, forever.
 */
using UnityEngine;

using DG.Tweening;

public class AnimScaleY : MonoBehaviour
{
    [SerializeField] RectTransform rect;
    void Start()
    {
        rect.DOScaleY(0.95f, 1).SetLoops(-1, LoopType.Yoyo);
    }
}
