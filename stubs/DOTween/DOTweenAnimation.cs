// Stand-in for DOTween Pro's DOTweenAnimation: a component holding one tween's settings for its own object.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum DOTweenAnimationType
    {
        None,
        Move,
        LocalMove,
        Scale,
        Color,
        Fade
    }

    public class DOTweenAnimation : MonoBehaviour
    {
        public DOTweenAnimationType animationType;
        public float duration = 1f;
        public float delay;
        public Ease easeType = Ease.OutQuad;
        public int loops = 1;
        public LoopType loopType;
        public bool isRelative;
        public bool autoKill = true;
        public Vector3 endValueV3;
        public float endValueFloat;
        public Color endValueColor = Color.white;

        /// <summary>The tween made by CreateTween; null again once it is killed.</summary>
        [System.NonSerialized] public Tween tween;

        /// <summary>Builds the tween, paused until DOPlay.</summary>
        public void CreateTween()
        {
            Tweener made;
            switch (animationType)
            {
                case DOTweenAnimationType.Move:
                    made = transform.DOMove(endValueV3, duration);
                    break;
                case DOTweenAnimationType.LocalMove:
                    made = transform.DOLocalMove(endValueV3, duration);
                    break;
                case DOTweenAnimationType.Scale:
                    made = transform.DOScale(endValueV3, duration);
                    break;
                case DOTweenAnimationType.Color:
                    // Color and Fade need a UI Graphic here; the real component also tweens
                    // renderers and sprites.
                    made = GetComponent<Graphic>().DOColor(endValueColor, duration);
                    break;
                case DOTweenAnimationType.Fade:
                    made = GetComponent<Graphic>().DOFade(endValueFloat, duration);
                    break;
                default:
                    return;
            }
            made.SetDelay(delay).SetEase(easeType).SetLoops(loops, loopType).SetRelative(isRelative);
            made.m_AutoKill = autoKill;
            made.m_Playing = false;
            made.m_OnKill = () =>
            {
                if (tween == made)
                {
                    tween = null;
                }
            };
            tween = made;
        }

        /// <summary>
        /// Plays only this component's tween, if CreateTween made one; the real DOPlay plays all
        /// tweens targeting this GameObject.
        /// </summary>
        public void DOPlay()
        {
            if (tween != null)
            {
                tween.m_Playing = true;
            }
        }
    }
}
