// Stand-in for UnityEngine's animation types (Animator, AnimatorStateInfo, RuntimeAnimatorController, Animation,
// AnimationState, AnimationCurve, Keyframe): no clips are played; a state is the name last played, and its time
// runs with Time at the animator's speed over a length of one second.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object { }

    public struct AnimatorStateInfo
    {
        internal string m_Name;

        public int fullPathHash => Animator.StringToHash("Base Layer." + m_Name);
        public float normalizedTime { get; internal set; }

        public bool IsName(string p_name) => p_name == m_Name || p_name == "Base Layer." + m_Name;
    }

    public sealed class Animator : Behaviour
    {
        [SerializeField] RuntimeAnimatorController m_Controller;
        [SerializeField] float m_Speed = 1;
        [NonSerialized] readonly Dictionary<int, object> m_Params = new Dictionary<int, object>();
        [NonSerialized] string m_State = "";
        [NonSerialized] float m_StateTime;   // normalized time at m_Since
        [NonSerialized] float m_Since;

        public RuntimeAnimatorController runtimeAnimatorController { get => m_Controller; set => m_Controller = value; }

        public float speed
        {
            get => m_Speed;
            set
            {
                m_StateTime = NormalizedTime;
                m_Since = Time.time;
                m_Speed = value;
            }
        }

        float NormalizedTime => m_StateTime + (Time.time - m_Since) * m_Speed;

        // A stable hash of the name (Unity's own hash function is not reproduced).
        public static int StringToHash(string p_name)
        {
            uint l_h = 2166136261;
            foreach (char l_c in p_name) l_h = (l_h ^ l_c) * 16777619;
            return (int)l_h;
        }

        // Without a time given, playing the current state again keeps its time.
        public void Play(string p_state, int p_layer = -1, float p_normalizedTime = float.NegativeInfinity)
        {
            if (float.IsInfinity(p_normalizedTime) && p_state == m_State) return;
            m_State = p_state;
            m_StateTime = float.IsInfinity(p_normalizedTime) ? 0 : p_normalizedTime;
            m_Since = Time.time;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int p_layer) => new AnimatorStateInfo { m_Name = m_State, normalizedTime = NormalizedTime };

        // Triggers stay set: there is no state machine to consume them.
        public void SetTrigger(int p_id) => m_Params[p_id] = true;
        public void SetTrigger(string p_name) => SetTrigger(StringToHash(p_name));
        public void SetFloat(string p_name, float p_value) => m_Params[StringToHash(p_name)] = p_value;
        /// <summary>
        /// The damp time and delta time are ignored in this stub, so the value is set at once,
        /// unlike Unity, which moves it toward the target over the damp time.
        /// </summary>
        public void SetFloat(string p_name, float p_value, float p_dampTime, float p_deltaTime) => SetFloat(p_name, p_value);
    }

    public sealed class AnimationState
    {
        internal float m_Start;

        public string name { get; internal set; }
        public float speed { get; set; } = 1;
        /// <summary>
        /// Fixed at one second in this stub, unlike Unity, where it is the length of the state's
        /// clip in seconds.
        /// </summary>
        public float length => 1;
        public float time { get => (Time.time - m_Start) * speed; set => m_Start = Time.time - value / (speed == 0 ? 1 : speed); }
        public float normalizedTime { get => time / length; set => time = value * length; }
    }

    // The legacy animation component; a state is made for any name asked for.
    public sealed class Animation : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        [NonSerialized] AnimationState m_Playing;

        public Animation() { }

        public AnimationState this[string p_name]
        {
            get
            {
                if (!m_States.TryGetValue(p_name, out AnimationState l_s))
                {
                    m_States[p_name] = l_s = new AnimationState { name = p_name, m_Start = Time.time };
                }
                return l_s;
            }
        }

        public bool Play(string p_name)
        {
            m_Playing = this[p_name];
            m_Playing.time = 0;
            // This stub always reports success, unlike Unity, where Play returns false when there
            // is no clip of that name.
            return true;
        }
    }

    [Serializable]
    public struct Keyframe
    {
        [SerializeField] float m_Time, m_Value, m_InTangent, m_OutTangent;

        public Keyframe(float p_time, float p_value, float p_inTangent, float p_outTangent)
        {
            m_Time = p_time;
            m_Value = p_value;
            m_InTangent = p_inTangent;
            m_OutTangent = p_outTangent;
        }

        public float time { get => m_Time; set => m_Time = value; }
        public float value { get => m_Value; set => m_Value = value; }
        public float inTangent { get => m_InTangent; set => m_InTangent = value; }
        public float outTangent { get => m_OutTangent; set => m_OutTangent = value; }
    }

    // Keys sorted by time.
    [Serializable]
    public class AnimationCurve
    {
        [SerializeField] Keyframe[] m_Keys;

        public AnimationCurve(params Keyframe[] p_keys)
        {
            m_Keys = (Keyframe[])(p_keys ?? new Keyframe[0]).Clone();
            Array.Sort(m_Keys, (a, b) => a.time.CompareTo(b.time));
        }

        public int length => m_Keys.Length;
        public Keyframe this[int p_index] => m_Keys[p_index];
    }
}
