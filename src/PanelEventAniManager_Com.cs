/*
 * Scales UI panels with LeanTween. The singleton manager offers a general helper that snaps any
 * RectTransform to a uniform start scale and tweens it to an end scale. The per-panel component
 * remembers its own starting scale and uses it as the full size, growing from a fraction of it on
 * show and shrinking back to that fraction on hide.
 */
using UnityEngine;

/*!
 * \ingroup Manager
 * \file PanelEventAniManager_Com.cs
 * \date 2017-12-01
 * \brief 화면중 이벤트 애니매이션 관리자
 */
public class PanelEventAniManager_Com : Singleton_Mono<PanelEventAniManager_Com>
{
		/// <summary>
		/// Reused on every call and filled with Set, so no new vector is built for each animation.
		/// </summary>
		private Vector3 m_TempStartScaleVal = Vector3.one, m_TempEndScaleVal = Vector3.one;

		/// <summary>
		/// The start scale is applied at once and only the end scale is tweened; the callback is
		/// attached only when one is given.
		/// </summary>
		public void SetScaleAnimation(RectTransform p_target, float p_startscale, float p_endscale
				, float p_sec, System.Action p_callfn
				, LeanTweenType p_easetype = LeanTweenType.easeOutBounce, bool p_targetstop = true)
		{
				// Cancelling first stops an earlier tween on the same object from fighting the new
				// one over localScale.
				if (p_targetstop)
				{
						LeanTween.cancel(p_target.gameObject);
				}
				m_TempStartScaleVal.Set(p_startscale, p_startscale, p_startscale);
				m_TempEndScaleVal.Set(p_endscale, p_endscale, p_endscale);
				p_target.localScale = m_TempStartScaleVal;
				var desc = LeanTween.scale(p_target.gameObject, m_TempEndScaleVal, p_sec).setEase(p_easetype);
				if (p_callfn != null)
				{
						desc.setOnComplete(p_callfn);
				}
		}

		public void SetMoveAnimation(RectTransform p_target, Vector2 p_startpos, Vector2 p_endpos)
		{
		}

		void Start()
		{

		}


}

/*!
   \ingroup Component
   \file PanelEventAni_Com.cs
   \date 2017-12-01
   \brief 화면중 이벤트 구현 Com
 */
public class PanelEventAni_Com : MonoBehaviour
{
		[Header("[세팅용]")]
		/*! \brief 기본 DurationSec (애니메이션 1full 작동시간)*/
		public float m_DurationSec = 0.4f;
		public float m_ScaleSizeMulti = 1.3f;
		public LeanTweenType m_EaseType = LeanTweenType.easeOutBounce;

		/// <summary>
		/// Fraction of the remembered scale used for the shrunk state.
		/// </summary>
		public float m_MinScaleSizeMulti = 0.5f;
		public float m_MaxScaleSizeMulti = 1f;

		/// <summary>
		/// Captured once by InitSetting and treated as the panel's full size.
		/// </summary>
		private Vector3 m_InitPanelUIScale = Vector3.one;
		bool m_ISInitSetting = false;
		protected RectTransform m_ThisRectTrans = null;

		/// <summary>
		/// With a full scale of 1 and m_MinScaleSizeMulti 0.5, the panel snaps to 0.5 and then
		/// tweens to 1 over m_DurationSec.
		/// </summary>
		public void ShowPanelUIAnimation()
		{
				InitSetting();
				LeanTween.cancel(this.gameObject);
				m_ThisRectTrans.localScale = m_InitPanelUIScale * m_MinScaleSizeMulti;
				Vector3 endval = m_InitPanelUIScale;
				LeanTween.scale(this.gameObject, endval, m_DurationSec).setEase(m_EaseType);
		}

		/// <summary>
		/// Does not call InitSetting, so it needs Start or ShowPanelUIAnimation to have run first;
		/// until then m_ThisRectTrans is null.
		/// </summary>
		public void HidePanelUIAnimation()
		{
				LeanTween.cancel(this.gameObject);
				m_ThisRectTrans.localScale = m_InitPanelUIScale;
				Vector3 endval = m_InitPanelUIScale * m_MinScaleSizeMulti;
				LeanTween.scale(this.gameObject, endval, m_DurationSec).setEase(m_EaseType);
		}


		/// <summary>
		/// The scale is read only once, so a Show started during a running Hide tweens back to the
		/// real full size, not to a half-shrunk one.
		/// </summary>
		void InitSetting()
		{
				if (!m_ISInitSetting)
				{
						m_ThisRectTrans = this.GetComponent<RectTransform>();
						m_InitPanelUIScale = m_ThisRectTrans.localScale;
				}
				m_ISInitSetting = true;
		}

		void Start()
		{
				InitSetting();
		}

}
