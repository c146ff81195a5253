// Stand-in for DOTween's DO... shortcuts (DG.Tweening): each builds a Tweener on one property.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTweenShortcuts
    {
        public static Tweener DOMove(this Transform p_target, Vector3 p_to, float p_duration, bool p_snapping = false)
        {
            return new Tweener(p_target, () => p_target.position, p_v => p_target.position = Snap(p_v, p_snapping), p_to, p_duration);
        }

        public static Tweener DOLocalMove(this Transform p_target, Vector3 p_to, float p_duration, bool p_snapping = false)
        {
            return new Tweener(p_target, () => p_target.localPosition, p_v => p_target.localPosition = Snap(p_v, p_snapping), p_to, p_duration);
        }

        public static Tweener DOLocalMoveX(this Transform p_target, float p_to, float p_duration, bool p_snapping = false)
        {
            return new Tweener(p_target, () => new Vector4(p_target.localPosition.x, 0f, 0f, 0f), p_v =>
            {
                Vector3 pos = p_target.localPosition;
                pos.x = Snap(p_v, p_snapping).x;
                p_target.localPosition = pos;
            }, new Vector4(p_to, 0f, 0f, 0f), p_duration);
        }

        public static Tweener DOLocalMoveY(this Transform p_target, float p_to, float p_duration, bool p_snapping = false)
        {
            return new Tweener(p_target, () => new Vector4(p_target.localPosition.y, 0f, 0f, 0f), p_v =>
            {
                Vector3 pos = p_target.localPosition;
                pos.y = Snap(p_v, p_snapping).x;
                p_target.localPosition = pos;
            }, new Vector4(p_to, 0f, 0f, 0f), p_duration);
        }

        public static Tweener DOScale(this Transform p_target, Vector3 p_to, float p_duration)
        {
            return new Tweener(p_target, () => p_target.localScale, p_v => p_target.localScale = p_v, p_to, p_duration);
        }

        public static Tweener DOScale(this Transform p_target, float p_to, float p_duration)
        {
            return p_target.DOScale(new Vector3(p_to, p_to, p_to), p_duration);
        }

        /// <summary>Shakes the camera's local position by up to p_strength on each axis; vibrato and randomness are not modelled.</summary>
        public static Tweener DOShakePosition(this Camera p_target, float p_duration, float p_strength, int p_vibrato = 10, float p_randomness = 90f)
        {
            Transform tr = p_target.transform;
            return new ShakeTweener(p_target, () => tr.localPosition, p_v => tr.localPosition = p_v, new Vector3(p_strength, p_strength, p_strength), p_duration);
        }

        public static Tweener DOColor(this Graphic p_target, Color p_to, float p_duration)
        {
            return new Tweener(p_target, () => ToV4(p_target.color), p_v => p_target.color = ToColor(p_v), ToV4(p_to), p_duration);
        }

        public static Tweener DOFade(this Graphic p_target, float p_to, float p_duration)
        {
            return new Tweener(p_target, () => new Vector4(p_target.color.a, 0f, 0f, 0f), p_v =>
            {
                Color c = p_target.color;
                c.a = p_v.x;
                p_target.color = c;
            }, new Vector4(p_to, 0f, 0f, 0f), p_duration);
        }

        /// <summary>
        /// Unlike DOTween, which logs a missing material property and returns null, this stub
        /// builds the tween without checking that the property exists.
        /// </summary>
        public static Tweener DOColor(this Material p_target, Color p_to, string p_property, float p_duration)
        {
            return new Tweener(p_target, () => ToV4(p_target.GetColor(p_property)), p_v => p_target.SetColor(p_property, ToColor(p_v)), ToV4(p_to), p_duration);
        }

        internal static Vector4 ToV4(Color p_c)
        {
            return new Vector4(p_c.r, p_c.g, p_c.b, p_c.a);
        }

        internal static Color ToColor(Vector4 p_v)
        {
            return new Color(p_v.x, p_v.y, p_v.z, p_v.w);
        }

        static Vector4 Snap(Vector4 p_v, bool p_snapping)
        {
            return p_snapping ? new Vector4(Mathf.Round(p_v.x), Mathf.Round(p_v.y), Mathf.Round(p_v.z), p_v.w) : p_v;
        }
    }
}
