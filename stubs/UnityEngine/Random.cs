// Stand-in for UnityEngine.Random: a seeded generator (EngineHost.Reset seeds it with 0, so runs repeat).
namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_Rng = new System.Random(0);

        public static void InitState(int p_seed) => s_Rng = new System.Random(p_seed);

        public static int Range(int p_min, int p_max) => p_max <= p_min ? p_min : s_Rng.Next(p_min, p_max);
        public static float Range(float p_min, float p_max) => p_min + (p_max - p_min) * value;
        /// <summary>
        /// NextDouble never gives 1, so this never reaches 1.0; Unity's value is inclusive and can
        /// return 1.0.
        /// </summary>
        public static float value => (float)s_Rng.NextDouble();

        public static Vector2 insideUnitCircle
        {
            get
            {
                float l_a = value * Mathf.PI * 2, l_r = Mathf.Sqrt(value);
                return new Vector2(Mathf.Cos(l_a) * l_r, Mathf.Sin(l_a) * l_r);
            }
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 l_v;
                do
                {
                    l_v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                }
                while (l_v.sqrMagnitude > 1);
                return l_v;
            }
        }
    }
}
