using UnityEngine;

/// <summary>
/// The free-kick wall: csMission.WallCount players (its WallActor children) in a row WallDistance
/// from the ball toward the goal, shifted sideways by up to half the mission's random width. It
/// stands while IsWall; with its collision on, it stops a ball passing its line below WallHeight.
/// </summary>
public class Wall : MonoBehaviour
{
    public static Wall share;

    public float WallDistance = 9.15f;
    public float PlayerWidth = 0.6f;
    public float WallHeight = 2f;           // the players jump as the ball leaves
    public Material ClothMaterial;
    public Material SkinMaterial;
    public Material ShoesMaterial;

    protected bool m_IsWall;
    protected bool m_ISWallCol = true;
    protected float m_HalfWidth;
    protected Vector3 m_Forward = Vector3.forward;
    protected WallActor[] m_Actors;

    public bool IsWall
    {
        get { return m_IsWall; }
        set
        {
            m_IsWall = value;
            SetWall();
        }
    }

    void Awake()
    {
        share = this;
        m_Actors = GetComponentsInChildren<WallActor>(true);
    }

    void Start()
    {
        Shoot.EventShoot += JumpWall;
    }

    void OnDestroy()
    {
        Shoot.EventShoot -= JumpWall;
    }

    // Stands the mission's players in front of the ball, or hides them all.
    protected void SetWall()
    {
        int count = m_IsWall ? csStatic.instance.mis.WallCount : 0;
        for (int i = 0; i < m_Actors.Length; i++)
        {
            m_Actors[i].gameObject.SetActiveSelf(i < count);
            if (i < count)
            {
                m_Actors[i].ResetWallActor();
            }
        }
        m_HalfWidth = count * PlayerWidth * 0.5f;
        if (!m_IsWall)
        {
            return;
        }
        Vector3 ball = Shoot.share.transform.position;
        m_Forward = GoalDetermine.share.transform.position - ball;
        m_Forward.y = 0f;
        m_Forward.Normalize();
        float shift = csStatic.instance.mis.curMission[31] * 0.5f;
        transform.position = ball + m_Forward * WallDistance + new Vector3(m_Forward.z, 0f, -m_Forward.x) * Random.Range(-shift, shift);
        transform.rotation = Quaternion.LookRotation(-m_Forward);
    }

    protected void JumpWall()
    {
        if (!m_IsWall)
        {
            return;
        }
        for (int i = 0; i < m_Actors.Length; i++)
        {
            m_Actors[i].SetWallActorAnimation((E_WallDefanceAniType)Random.Range(1, 3), 0f);
        }
    }

    // True when the move from p_prev to p_cur meets the standing wall; p_hit is where.
    public bool ISBlock(Vector3 p_prev, Vector3 p_cur, out Vector3 p_hit)
    {
        p_hit = p_cur;
        if (!m_IsWall || !m_ISWallCol)
        {
            return false;
        }
        float before = Vector3.Dot(p_prev - transform.position, m_Forward);
        float after = Vector3.Dot(p_cur - transform.position, m_Forward);
        if (before >= 0f || after < 0f)
        {
            return false;
        }
        p_hit = Vector3.Lerp(p_prev, p_cur, -before / (after - before));
        Vector3 local = p_hit - transform.position;
        return Mathf.Abs(local.x * m_Forward.z - local.z * m_Forward.x) <= m_HalfWidth && local.y <= WallHeight;
    }

    public void SetWallColState(bool p_state)
    {
        m_ISWallCol = p_state;
    }

    public void SetTextureCloth(Texture p_tex)
    {
        SetTexture(ClothMaterial, p_tex);
    }

    public void SetTextureSkin(Texture p_tex)
    {
        SetTexture(SkinMaterial, p_tex);
    }

    public void SetTextureShoes(Texture p_tex)
    {
        SetTexture(ShoesMaterial, p_tex);
    }

    protected void SetTexture(Material p_material, Texture p_tex)
    {
        if (p_material != null)
        {
            p_material.mainTexture = p_tex;
        }
    }
}
