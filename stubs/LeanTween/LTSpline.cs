// Stand-in for LeanTween's LTSpline: a Catmull-Rom curve through the points, first and last being control points.
using UnityEngine;

public class LTSpline
{
    const int c_Steps = 20;     // samples per segment for the length table
    readonly Vector3[] m_Pts;
    readonly float[] m_Lengths; // curve length up to each sample

    public LTSpline(Vector3[] p_pts)
    {
        m_Pts = p_pts;
        int samples = (p_pts.Length - 3) * c_Steps;
        m_Lengths = new float[samples + 1];
        Vector3 prev = Point(0f);
        for (int i = 1; i <= samples; i++)
        {
            Vector3 p = Point((float)i / samples);
            m_Lengths[i] = m_Lengths[i - 1] + (p - prev).magnitude;
            prev = p;
        }
    }

    /// <summary>The point at fraction p_u (0..1) of the curve's length.</summary>
    public Vector3 map(float p_u)
    {
        int samples = m_Lengths.Length - 1;
        float target = Mathf.Clamp01(p_u) * m_Lengths[samples];
        int i = 1;
        while (i < samples && m_Lengths[i] < target)
        {
            i++;
        }
        float span = m_Lengths[i] - m_Lengths[i - 1];
        float f = span > 0f ? (target - m_Lengths[i - 1]) / span : 0f;
        return Point((i - 1 + f) / samples);
    }

    /// <summary>Editor gizmo drawing: nothing to draw here.</summary>
    public void gizmoDraw(float p_t = -1f)
    {
    }

    /// <summary>The point at parameter p_t (0..1) spread evenly over the segments.</summary>
    Vector3 Point(float p_t)
    {
        int segments = m_Pts.Length - 3;
        int s = Mathf.Min((int)(p_t * segments), segments - 1);
        float t = p_t * segments - s;
        Vector3 a = m_Pts[s], b = m_Pts[s + 1], c = m_Pts[s + 2], d = m_Pts[s + 3];
        return 0.5f * ((2f * b) + (c - a) * t + (2f * a - 5f * b + 4f * c - d) * (t * t) + (3f * b - a - 3f * c + d) * (t * t * t));
    }
}
