/*
 * Builds name-keyed sprite lookups from inspector-filled lists when the component wakes, then
 * serves sprites by name, by label group, or by name within a label group. Awake first fills a
 * flat name-to-sprite dictionary from AllItemSpriteList, then a two-level dictionary from the
 * nested localize lists, keyed by inner group label and then by sprite name. Both runtime getters
 * rely on the flag set at the end of the flat build. On a miss they fall back to NoneSpriteImage
 * or null. The folder lists are only held here as serialized data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SpriteManager : Singleton_Mono<SpriteManager>
{
    [Header("[없는이미지일때]")]
    public Sprite NoneSpriteImage = null;

    /// <summary>
    /// Set true only at the end of AdjustAllSprite; both GetSpriteByNameDic overloads refuse
    /// lookups until then, including the localized one, whose dictionary is built right after.
    /// </summary>
    protected bool m_ISSettingSpriteDic = false;

    [Header("[스프라이트폴더 Assets/부터]")]
    public List<Editor_SpriteLabelNFolder> SpriteListFolderList = new List<Editor_SpriteLabelNFolder>();

    [Header("[전체사용]")]
    public List<ItemSpirteInList> AllItemSpriteList = new List<ItemSpirteInList>();
    /// <summary>
    /// Keyed by Sprite.name; when names repeat across any groups, the first sprite added is kept.
    /// </summary>
    Dictionary<string, Sprite> m_AllItemSpriteDic = new Dictionary<string, Sprite>();

    [Header("[로컬라이즈용설정 Asserts/부터]")]
    public List<Editor_LocalizSpriteLabelNFolder> SpriteLocalizeListFolderList = new List<Editor_LocalizSpriteLabelNFolder>();

    [Header("[로컬라이즈용스프라이트]")]
    public List<ItemLocalizeSpirteInList> AllSpriteLocalizeItemSpriteList = new List<ItemLocalizeSpirteInList>();
    /// <summary>
    /// The outer key is the LabelName of each inner ItemSpirteInList and the inner key is the
    /// sprite name; e.g. an inner group labelled "en" holding sprite "btn" is read as
    /// dic["en"]["btn"].
    /// </summary>
    Dictionary<string, Dictionary<string, Sprite>> m_AllLocalizeItemSpriteDic = new Dictionary<string, Dictionary<string, Sprite>>();

    // Use this for initialization
    void Awake()
    {
        // The flat build must run first, because it sets the ready flag that the localized getter
        // also checks.
        AdjustAllSprite();
        AdjustAllLocalizeSprite();
    }

	/// <summary>
	/// Scans the serialized lists directly, so it works before Awake has built any dictionary;
	/// returns the first sprite whose name matches in list order, or null with an error log.
	/// </summary>
	public Sprite Editor_GetSpriteByNameDic(string p_spritename)
	{
		int l_itemlistcount = AllItemSpriteList.Count;
		int l_itemcount = 0;
		for (int i = 0; i < l_itemlistcount; ++i)
		{
			l_itemcount = AllItemSpriteList[i].ItemSpriteList.Count;
			for (int j = 0; j < l_itemcount; ++j)
			{
				if (AllItemSpriteList[i].ItemSpriteList[j].name == p_spritename)
				{
					return AllItemSpriteList[i].ItemSpriteList[j];
				}
			}
		}
		Debug.LogErrorFormat("Editor SpriteDic Null Sprite : {0}", p_spritename);
		return null;
	}

    #region 기본 설정용 
    public bool ISSettingSpriteDic
    {
        get { return m_ISSettingSpriteDic; }
    }

    public Dictionary<string, Sprite> AllItemSpriteDic
    {
        get { return m_AllItemSpriteDic; }
    }

    /// <summary>
    /// When the name is missing or the build has not run, logs an error and returns
    /// NoneSpriteImage, or null when p_isemptysprite is false.
    /// </summary>
    public Sprite GetSpriteByNameDic(string p_spritename, bool p_isemptysprite = true)
    {
        if (!m_ISSettingSpriteDic)
        {
            Debug.LogErrorFormat("Setting Already SpriteByName : {0}", p_spritename);
            if (p_isemptysprite)
            {
                return NoneSpriteImage;
            }
            return null;
        }
        if (m_AllItemSpriteDic.ContainsKey(p_spritename))
        {
            return m_AllItemSpriteDic[p_spritename];
        }
        Debug.LogErrorFormat("Null SpriteByName : {0}", p_spritename);
        if (p_isemptysprite)
        {
            return NoneSpriteImage;
        }
        return null;
    }

    /// <summary>
    /// Walks every group in list order; a name already present is logged with its group index and
    /// skipped, so the earliest group wins.
    /// </summary>
    protected void AdjustAllSprite()
    {
        int l_itemlistcount = AllItemSpriteList.Count;
        int l_itemcount = 0;
        for (int i = 0; i < l_itemlistcount; ++i)
        {
            l_itemcount = AllItemSpriteList[i].ItemSpriteList.Count;
            for (int j = 0; j < l_itemcount; ++j)
            {
                if (AllItemSpriteDic.ContainsKey(AllItemSpriteList[i].ItemSpriteList[j].name) == false)
                {
                    AllItemSpriteDic.Add(AllItemSpriteList[i].ItemSpriteList[j].name, AllItemSpriteList[i].ItemSpriteList[j]);
                }
                else
                {
                    Debug.LogErrorFormat("AdjustSprite Contain : {0}, {1}", i, AllItemSpriteList[i].ItemSpriteList[j].name);
                }
            }
        }
        m_ISSettingSpriteDic = true;
    }

    /// <summary>
    /// Returns the group's own List instance rather than a copy, so changes made by the caller
    /// alter the serialized data; only the first group with the label matches, and null is returned
    /// if none does.
    /// </summary>
    public List<Sprite> GetLabelNameSpriteList(string p_labelname)
    {
        int l_itemlistcount = AllItemSpriteList.Count;
        for (int i = 0; i < l_itemlistcount; ++i)
        {
            if (AllItemSpriteList[i].LabelName == p_labelname)
            {
                return AllItemSpriteList[i].ItemSpriteList;
            }
        }
        Debug.LogErrorFormat("GetLabelName List : {0}", p_labelname);
        return null;
    }

    #endregion

    #region 로컬라이징 용 

    public Dictionary<string, Dictionary<string, Sprite>> AllLocalizeItemSpriteDic
    {
        get { return m_AllLocalizeItemSpriteDic; }
    }

    public Sprite GetSpriteByNameDic(string p_spritename, string p_localize, bool p_isemptysprite = true)
    {
        if (!m_ISSettingSpriteDic)
        {
            Debug.LogErrorFormat("Setting Already SpriteByName : {0}", p_spritename);
            if (p_isemptysprite)
            {
                return NoneSpriteImage;
            }
            return null;
        }
        // Both the label and the sprite name must exist; a miss on either one logs and falls back
        // the same way as the flat overload.
        if (m_AllLocalizeItemSpriteDic.ContainsKey(p_localize)
            && m_AllLocalizeItemSpriteDic[p_localize].ContainsKey(p_spritename))
        {
            return m_AllLocalizeItemSpriteDic[p_localize][p_spritename];
        }
        Debug.LogErrorFormat("Null SpriteByName 2 : {0}, {1}", p_spritename, p_localize);
        if (p_isemptysprite)
        {
            return NoneSpriteImage;
        }
        return null;
    }
	
    public Sprite Editor_GetLocalizeSpriteByNameDic(string p_spritename, string p_localize)
    {
		return null;
    }

    /// <summary>
    /// Adds each sprite by name into the given dictionary, keeping the first on a name clash and
    /// logging its position within this list.
    /// </summary>
    protected void AdjustChildSpriteList(ItemSpirteInList p_itemspritelist, ref Dictionary<string, Sprite> p_spritedic)
    {
        int l_listcount = p_itemspritelist.ItemSpriteList.Count;
        for (int i = 0; i < l_listcount;++i)
        {
            if (p_spritedic.ContainsKey(p_itemspritelist.ItemSpriteList[i].name) == false)
            {
                p_spritedic.Add(p_itemspritelist.ItemSpriteList[i].name, p_itemspritelist.ItemSpriteList[i]);
            }
            else
            {
                Debug.LogErrorFormat("AdjustChildSpriteList Contain : {0}, {1}", i, p_itemspritelist.ItemSpriteList[i].name);
            }
        }
    }

    protected void AdjustAllLocalizeSprite()
    {
        // Clearing first makes a rebuild start from empty.
        m_AllLocalizeItemSpriteDic.Clear();
        int l_itemlistcount = AllSpriteLocalizeItemSpriteList.Count;
        int l_itemcount = 0;
        string l_labelname = string.Empty;
        Dictionary<string, Sprite> l_addSpriteDic = null;
        for (int i = 0; i < l_itemlistcount; ++i)
        {
            l_itemcount = AllSpriteLocalizeItemSpriteList[i].ItemLocalizeSpriteList.Count;
            for (int j = 0; j < l_itemcount; ++j)
            {
                l_labelname = AllSpriteLocalizeItemSpriteList[i].ItemLocalizeSpriteList[j].LabelName;
                // Inner groups that share a label, even across different outer entries, merge into
                // one dictionary, so their sprite names must be unique together.
                if (!m_AllLocalizeItemSpriteDic.ContainsKey(l_labelname))
                {
                    l_addSpriteDic = new Dictionary<string, Sprite>();
                    m_AllLocalizeItemSpriteDic.Add(l_labelname, l_addSpriteDic);
                }
                else
                {
                    l_addSpriteDic = m_AllLocalizeItemSpriteDic[l_labelname];
                }
                AdjustChildSpriteList(AllSpriteLocalizeItemSpriteList[i].ItemLocalizeSpriteList[j], ref l_addSpriteDic);
            }
        }
    }
    #endregion

    #region 클래스 아이템 
    [Serializable]
    public class ItemSpirteInList
    {
        [ShowOnly]
        public string LabelName = string.Empty;
        [ShowOnly]
        public List<Sprite> ItemSpriteList = new List<Sprite>();
    }

    [Serializable]
    public class ItemLocalizeSpirteInList
    {
        [ShowOnly]
        public string LabelName = string.Empty;
        /// <summary>
        /// During the build, each entry's own LabelName becomes the outer dictionary key; the outer
        /// LabelName above is not used there.
        /// </summary>
        [ShowOnly]
        public List<ItemSpirteInList> ItemLocalizeSpriteList = new List<ItemSpirteInList>();
    }
    #endregion
}
