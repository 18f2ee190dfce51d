/*
 * Pops a panel in whenever it is enabled by fading its canvas group in and growing it.
 */
using UnityEngine;

using DG.Tweening;

[RequireComponent(typeof(CanvasGroup))]
public class AnimShowUI : MonoBehaviour
{
    [SerializeField] CanvasGroup cg;
    [SerializeField] RectTransform rect;
    [SerializeField] float duration = 0.25f;
    private void OnEnable()
    {
        // Alpha and scale are reset first, so every re-enable replays the effect from the start.
        cg.alpha = 0;
        DOTween.To(() => cg.alpha, x => cg.alpha = x, 1, duration);

        rect.localScale = Vector3.one * 0.2f;
        rect.DOScale(1, duration).SetEase(Ease.OutBack);
    }
}
