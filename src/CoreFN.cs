using UnityEngine;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using System.IO;
using SimpleJSON;
using System.Text;
using System.Security.Cryptography;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

#if UNITY_EDITOR
	using UnityEditor;
#endif

public class CoreFN : Singleton_Mono<CoreFN> 
{
	/// <summary> 폴더방식타입 </summary>
	protected string m_DefaultAppURL = string.Empty;
	/// <summary> 윈도우 폴더 루트방식 </summary>
	[Tooltip("Project/Assets/... Resouces 폴더 방식의 문자열은 지울것")]
	protected string m_WindowSubFolderURL = "Resources";
	/// <summary> 안드로이드 폴더 루트방식 </summary>
	[Tooltip("persistentDataPath User/.../..(Android Fixed foldername)")]
	protected string m_AndroidFolderURL = string.Empty;
	/// <summary> IOS 폴더 루트방식 : UnityEditor + iPhone + YourGameName  </summary>
	[Tooltip("Project/Builds/ios/ios/(Xcode xcworkspace auto create folder)")]
	protected string m_IPhoneFolderURL = string.Empty;	
	
	public CoreFN()
	{
	}

	protected static System.Text.StringBuilder m_TempStringBuilder = new System.Text.StringBuilder();	
	void Awake ()
	{
		// 해당 경로별로 앱로드주소를 찾는다
		InitAppDefaultURL();
	}
	
	void Start () 
	{
	}
	
	void Update () 
	{
	}

	#region Mono 부모파괴, 자식파괴, RTTI 생성/소멸 관련 (p_obj이 null 자동으로 들어갈때 검사 필수!)
	
	/// <summary> Monobehavior 전용 </summary>
	public void RTTIDestroyObj(Object p_obj)
	{
		UnityEngine.Object.DestroyObject(p_obj);
	}
	
	public static void RTTIDestroyObjStatic(Object p_obj)
	{
		UnityEngine.Object.DestroyObject(p_obj);
	}
	
	public static void EditorDestroyObj(GameObject p_obj)
	{
#if UNITY_EDITOR
        UnityEditor.Undo.DestroyObjectImmediate(p_obj);
#endif
	}
	
	public Object RTTIInstantiate(Object p_obj)
	{
		Object tmpobj = UnityEngine.Object.Instantiate(p_obj);
		return tmpobj;
	}
	
	public Object RTTIInstantiate(Object p_obj, Vector3 p_pos, Quaternion p_quat)
	{
		Object tmpobj =  UnityEngine.Object.Instantiate(p_obj, p_pos, p_quat);
		return tmpobj;
	}

	public T RTTIInstantiate<T>(Object p_obj) where T : UnityEngine.Object
	{
		Object instance = UnityEngine.Object.Instantiate(p_obj);
		return instance as T;
	}

	public T RTTIInstantiate<T>(Object p_obj, Vector3 p_pos, Quaternion p_quat) where T : UnityEngine.Object
	{
		Object instance = UnityEngine.Object.Instantiate(p_obj, p_pos, p_quat);
		return instance as T;
	}

	/// <summary> UnityScript : Component Cast 로인해서 Compile Error 방지 </summary>
	public static T RTTIInstantiateComponent<T>(Object p_obj) where T : UnityEngine.Object
	{
		if(null == p_obj)
		{
			Debug.LogError(" RTTIInstantiateComponent null data : " );
			T tmp1 = null;
			return tmp1 as T;
		}
		
		GameObject instance = UnityEngine.Object.Instantiate(p_obj) as GameObject;
		return instance.GetComponent<T>();
	}

	public T RTTIInstantiateComponent<T>(Object p_obj, Vector3 p_pos, Quaternion p_quat) where T : UnityEngine.Object
	{
		if(null == p_obj)
		{
			Debug.LogError(" RTTIInstantiateComponent null data : " );
			T tmp1 = null;
			return tmp1 as T;
		}
		
		GameObject instance = UnityEngine.Object.Instantiate(p_obj, p_pos, p_quat) as GameObject;
		return instance.GetComponent<T>();
	}
	
	/// <summary> customVBOAtlas 기능 : Resource 폴더에서 Atlas를 불러온후 타깃 텍스쳐의 이름으로 스프라이트 정보를 찾아서 돌려준다  </summary>
	public Sprite GetRTTIResourceSprite(string p_urlname, string p_tagName)
	{
		Sprite[] tmpsprite = Resources.LoadAll<Sprite>(p_urlname);
		string[] tmpstrarr = new string[tmpsprite.Length];
		for(int i = 0; i < tmpstrarr.Length; ++i)
		{
			if(p_tagName == tmpsprite[i].name)
			{
				return tmpsprite[i];
			}
		}
		
		Debug.LogError(p_urlname + " : GetRTTIResourceSprite null data  : " + p_tagName);
		return null;
	}

	// Resource에서 GameObject를 꺼낸다
	public GameObject GetRTTIResourcePrefab(string p_urlname)
	{
		GameObject tmpobj = Resources.Load<GameObject>(p_urlname);
		
		if(tmpobj == null)
		{
			Debug.LogError("Prefab Load Fail : " + p_urlname);
			return null;
		}
		
		return GameObject.Instantiate(tmpobj);
	}
	
	// Resource에서 GameObject를 꺼낸다
	public GameObject GetRTTIResourceAllPrefeb(string p_urlname, string p_tagName)
	{
		GameObject[] tmpobjarr = Resources.LoadAll<GameObject>(p_urlname);
		
		for(int i = 0; i < tmpobjarr.Length; ++i)
		{
			if(p_tagName == tmpobjarr[i].name)
			{
				return tmpobjarr[i];
			}
		}
		
		Debug.LogError(p_urlname + " : GetRTTIResourceAllPrefeb null data  : " + p_tagName);
		return null;
	}
	
	// SetRTTIMaterialColor
	public void SetRTTIMaterialColor(GameObject p_obj, Color p_color)
	{
		Renderer tmprenderer = p_obj.GetComponent<Renderer>();	// Renderer Material을 의도한 컬러로 바꿈
		
		if(tmprenderer != null)
		{
			Material tmpmaterial = tmprenderer.material;
			tmpmaterial.color = p_color;
		}
		else
		{
			Debug.LogError("매트리얼이 없음 : " + p_obj.name);
		}	
	}
	
	public void SetRTTIMaterialColor(Material p_material, Color p_color)
	{
		if(null != p_material)
		{
			p_material.color = p_color;
		}
		else
		{
			Debug.LogError("매트리얼이 없음 : ");
		}	
	}

	// SetRTTIChangeMaterial
	public void SetRTTIChangeMaterial(Renderer p_renderer, Material p_material)
	{
		p_renderer.sharedMaterial = p_material;	// Renderer Material을 의도한 Material+컬러로 바꿈
	}
	
	// childAllDestroy : 세팅한 오브젝트에 속한 하위 트리의 모든 노드를 제거한다
	public void RTTIChildAllDestroy(GameObject p_rootObj)
	{
		Transform obj = null;
		
		int tmpcount = p_rootObj.transform.childCount;
		for(int i = 0; i < tmpcount; ++i)	
		{
			obj = p_rootObj.transform.GetChild(i);
			Debug.Log("Delete Obj : " + obj.name);
            GameObject.Destroy(obj.gameObject);
		}
	}
	
	// ChildAllDestroy : 세팅한 오브젝트에 속한 하위 트리의 모든 노드를 제거한다
	public void EditorModeChildAllDestroy(GameObject p_rootObj)
	{
#if UNITY_EDITOR
		p_rootObj.transform.DetachChildren();
#endif
	}
	#endregion


	#region LoadJson(p_val); Vector3, Vector2를 Json으로 변환하거나 Json을 Vector로 파싱한다
	
	
	#region Json Vector3, Quaternion 서식 점검  완료
	// Vector3 LoadJson
	public Vector3 LoadVector3Json(JSONNode p_val)
	{
		// 유효성 체크
		Vector3 pos = Vector3.zero; 
		
		if(p_val["Vec3"] == null) 
			return pos; 

		pos.x = p_val["Vec3"][0].AsFloat;
		pos.y = p_val["Vec3"][1].AsFloat;
		pos.z = p_val["Vec3"][2].AsFloat;
		return pos; 
	}
	
	// vector2 load
	public Vector2 LoadVector2Json(JSONNode p_val)
	{
		Vector2 pos = Vector2.zero;
		
		if(p_val["Vec2"] == null) 
			return pos;
		
		pos.x = p_val["Vec2"][0].AsFloat; 
		pos.y = p_val["Vec2"][1].AsFloat;
		return pos;
	}
	
	
	// Quaternion LoadJson 
	public Quaternion LoadQuaternionJson(JSONNode p_val)
	{
		Quaternion quat = Quaternion.identity;
		
		if(p_val["Quat"] == null)
			return quat;
		
		quat.x = p_val["Quat"][0].AsFloat;
		quat.y = p_val["Quat"][1].AsFloat;
		quat.z = p_val["Quat"][2].AsFloat;
		quat.w = p_val["Quat"][3].AsFloat;
		
		return quat; 
	} 
	
	// Vecter3 Json화
	public void GetVector3Json(Vector3 p_val, ref JSONClass p_outdata)
	{
		p_outdata["Vec3"][-1].AsFloat = p_val.x; 
		p_outdata["Vec3"][-1].AsFloat = p_val.y; 
		p_outdata["Vec3"][-1].AsFloat = p_val.z;
	}
	
	// Vecter2 Json화
	public void GetVector2Json(Vector2 p_val, ref JSONClass p_outdata)
	{
		p_outdata["Vec2"][-1].AsFloat = p_val.x; 
		p_outdata["Vec2"][-1].AsFloat = p_val.y;
	}
	
	// Quaternion Json화
	public void GetQuaterJson(Quaternion p_val, ref JSONClass p_outdata)
	{
		p_outdata["Quat"][-1].AsFloat = p_val.x; 
		p_outdata["Quat"][-1].AsFloat = p_val.y; 
		p_outdata["Quat"][-1].AsFloat = p_val.z;
		p_outdata["Quat"][-1].AsFloat = p_val.w;
	}
	#endregion
	
	#endregion

	#region Page 09. Prefeb 파일을 AppData폴더에 저장하거나 읽는 방식 
	public string DefaultAppURL{ get{ return m_DefaultAppURL;} }

	public void InitAppDefaultURL()
	{
		m_DefaultAppURL = GetAppDefaultURL() ;	
	}

	public void SetAppDefaultURL(string p_url)
	{
        m_DefaultAppURL = p_url;    
    } 

	public string GetAppResourceURL()
	{
		string tmpfolderstr = string.Empty ;

        if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
			tmpfolderstr = Application.dataPath.Substring(0, Application.dataPath.LastIndexOf('/'));
			tmpfolderstr = tmpfolderstr.Substring(0, tmpfolderstr.LastIndexOf('/'));
			tmpfolderstr = tmpfolderstr + "/Resources";
        }
		else if(Application.platform == RuntimePlatform.Android)
		{
			tmpfolderstr = Application.persistentDataPath + "/Resources";
		}
        else if(Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {
			tmpfolderstr = Application.dataPath + "/Resources";
        }
		
		return tmpfolderstr; 
	}

	public string GetAppDefaultURL()
	{ 
		string tmpfolderstr = string.Empty ;
        #region Platform 별로 세팅을 저장해준다        
        if(Application.platform == RuntimePlatform.IPhonePlayer)
        {				
			tmpfolderstr = Application.dataPath.Substring(0, Application.dataPath.LastIndexOf('/'));
			tmpfolderstr = tmpfolderstr.Substring(0, tmpfolderstr.LastIndexOf('/'));
            if (m_IPhoneFolderURL != string.Empty)
            {
           	    tmpfolderstr = tmpfolderstr + "/" + m_IPhoneFolderURL;
            }
		}
		else if(Application.platform == RuntimePlatform.Android)
		{
            if( m_AndroidFolderURL == string.Empty )
            {
    			tmpfolderstr = Application.persistentDataPath;
            }
            else
            {
				tmpfolderstr = Application.persistentDataPath + "/" + m_AndroidFolderURL;
            }
		}
        else if(Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {
            if( m_WindowSubFolderURL == string.Empty )
            {
                tmpfolderstr = Application.dataPath;
            }
            else
            {
                tmpfolderstr = Application.dataPath + "/" + m_WindowSubFolderURL;
            }
        }
        
        #endregion        
        Debug.Log(" GetAppDefaultURL : " + tmpfolderstr);
		
        return tmpfolderstr;
	}

	/// <summary> txt 파일을 Text형식으로 읽어서 메모리에 저장후 돌려준다  </summary>
	public string LoadTextFile(string p_url)
	{
		string str = File.ReadAllText(m_DefaultAppURL + "/" + p_url);
		return str;
	}

	public JSONNode LoadJsonFile(string p_url, bool p_fullpath = false)
	{
		if(false == ISFileExists(p_url, p_fullpath))
		{
			Debug.LogError("LoadFail : " + p_url);
			return null;
		}
		
		string loadtext = string.Empty;
		if(true == p_fullpath)
		{
			loadtext = File.ReadAllText(p_url);
		}
		else
		{
			loadtext = File.ReadAllText(m_DefaultAppURL + "/" + p_url);
		}
		
		JSONNode outjson = JSONNode.Parse(loadtext);
		return outjson;
	}
	
	// Resource loader
	public JSONNode LoadResourceJson(string p_url)
	{
		TextAsset txt = Resources.Load(p_url, typeof(TextAsset)) as TextAsset;
		JSONNode outjson = JSONNode.Parse(txt.text);
		return outjson;
	}
	
	// Resource loader
	public string LoadResourceString(string p_url)
	{
		TextAsset txt = Resources.Load(p_url, typeof(TextAsset)) as TextAsset;
		return txt.text;
	}
	
	/// <summary> JSONClass 형식의 자료를 문자열로 가져와서 저장한다  </summary>
	public bool SaveJsonDataOptimize(string p_url, JSONClass p_data, bool p_fullpath = false) 
	{ 
		if(true == p_fullpath)
		{
			return SaveTextFile(p_url, p_data.ToString());
		}
		else
		{
			return SaveTextFile(m_DefaultAppURL + "/" + p_url, p_data.ToString()); 
		}
	}
	
	/// <summary> JSONClass 형식의 자료를 문자열로 가져와서 저장한다  </summary>
	public bool SaveJsonData(string p_url, JSONClass p_data, bool p_fullpath = false)
	{
		if(true == p_fullpath)
		{
			return SaveTextFile(p_url, p_data.ToString(string.Empty));
		}
		else
		{
			return SaveTextFile(m_DefaultAppURL + "/" + p_url, p_data.ToString(string.Empty));
		}
		
	}
	
	/// <summary> string 형식의 자료를 가져와서 저장한다  </summary>
	public bool SaveTextFile(string p_url, string p_data)
	{
		File.WriteAllText(p_url, p_data);
		return true;
	}
	
	/// <summary> 전체 경로의 파일을 삭제한다 </summary>
	/// <param name="p_fullpathURL"> 파일 주소 </param>
	public static bool DeleteFile(string p_fullpathURL)
	{
		if(ISFileExists(p_fullpathURL))
		{
			File.Delete(p_fullpathURL);
		}
		else
		{
			Debug.LogError(" Local File Null : " + p_fullpathURL);			
		}	

		return false;
	}

	/// <summary> 해당 파일의 이름을 p_savepath 폴더의 주소와 함께 입력받아 체크한다  </summary>
	public static bool ISFileExists(string p_fullpathURL)
	{
		return File.Exists(p_fullpathURL);
	}
	
	/// <summary> 해당 파일의 이름을 p_savepath 폴더의 주소와 함께 입력받아 체크한다 </summary>
	public bool ISFileExists(string p_url, bool p_fullpath)
	{
		string tmpurl = p_fullpath ? p_url : m_DefaultAppURL + "/" + p_url; 
		return File.Exists(tmpurl);
	}
	
	/// <summary> JSON 파일 압축형에 대응하여 읽어들일수 있는 상태로 가공해야 함 </summary>
	public JSONNode LoadJsonCompressFile(string p_url, bool p_fullpath = false)
	{
		// 파일 존재여부 체크
		if(false == ISFileExists(p_url, p_fullpath))
		{
			return null;
		}

		var outjson = JSONNode.LoadFromCompressedFile(p_fullpath ? p_url : m_DefaultAppURL + "/" + p_url);

		return outjson;
	}

	/// <summary> JSON 파일 압축 방식 : z/zip/gzip/gz 형태로 문서 작성하도록 유도해야 함  </summary>
	public bool SaveJsonCompressFile(string p_url, JSONNode p_node)
	{
		if(p_node == null)
		{
			return false;
		}
		
		p_url = m_DefaultAppURL + "/" + p_url;
		p_node.SaveToCompressedFile(p_url);
		return true;
	}

	public string SaveCompressJsonFile64Out(JSONNode p_node)
	{
		if(p_node == null)
		{
			return string.Empty;
		}
		
		return p_node.SaveToCompressedBase64();
	}

	/// <summary> JSONClass 다중행문자로 시도한다  </summary>
	public bool SaveTextFileWriteLine(string p_url, string p_data)
	{
		FileInfo tmpfileinfo = new FileInfo(m_DefaultAppURL + "/" + p_url);
		StreamWriter sw;
		if(!tmpfileinfo.Exists)
		{
			sw = tmpfileinfo.CreateText();
		}
		else
		{
			tmpfileinfo.Delete();
			sw = tmpfileinfo.CreateText();
		}
			
		sw.WriteLine(p_data);
		sw.Close();
		
		tmpfileinfo = null;
		return true;
	}

	public string SaveEncryptionDataASE256(string p_str, string p_seedval)
	{
		RijndaelManaged aes = new RijndaelManaged();
		aes.KeySize = 256;
		aes.BlockSize = 128;
		aes.Mode = CipherMode.CBC;
		aes.Padding = PaddingMode.PKCS7;
		aes.Key = Encoding.UTF8.GetBytes(p_seedval);
		aes.IV = new byte[16];

		ICryptoTransform encrypt = aes.CreateEncryptor( aes.Key, aes.IV );
		//암호용 스트림	
		byte[] encrypted;
		using( MemoryStream ms = new MemoryStream() ) 
		{
			using( CryptoStream cs = new CryptoStream(ms, encrypt, CryptoStreamMode.Write) ) 
			{
				//스트림 쓰기
				byte[] xBuff = Encoding.UTF8.GetBytes(p_str);
				cs.Write( xBuff, 0, xBuff.Length );
			}
			encrypted = ms.ToArray();
		}

		string outstr = Convert.ToBase64String(encrypted);
		return outstr;
	}

	public string LoadDecryptionDataASE256(string p_str, string p_seedval)
	{
		RijndaelManaged aes = new RijndaelManaged();
		aes.KeySize = 256;
		aes.BlockSize = 128;
		aes.Mode = CipherMode.CBC;
		aes.Padding = PaddingMode.PKCS7;
		aes.Key = Encoding.UTF8.GetBytes(p_seedval);
		aes.IV = new byte[16];
		ICryptoTransform decrypt = aes.CreateDecryptor();

		byte[] decrypted;
		using( MemoryStream ms = new MemoryStream() ) 
		{
		    using( CryptoStream cs = new CryptoStream(ms, decrypt, CryptoStreamMode.Write) ) 
		    {
				byte[] xBuff = Convert.FromBase64String(p_str);
		        cs.Write(xBuff, 0, xBuff.Length );
		    }
		    decrypted = ms.ToArray();
		}
		
		string outstr = Encoding.UTF8.GetString( decrypted ); 
		return outstr;
	}
	
	public string SaveEncryptionDataASE128(string p_str, string p_seedval)
	{
		RijndaelManaged RijndaelCipher = new RijndaelManaged();
		byte[] PlainText = System.Text.Encoding.Unicode.GetBytes(p_str);
		byte[] Salt = Encoding.ASCII.GetBytes(p_seedval.Length.ToString());  
		PasswordDeriveBytes SecretKey = new PasswordDeriveBytes(p_seedval, Salt);  
		
		ICryptoTransform Encryptor = RijndaelCipher.CreateEncryptor(SecretKey.GetBytes(32), SecretKey.GetBytes(16));
		
		MemoryStream memoryStream = new MemoryStream();
		CryptoStream cryptoStream = new CryptoStream(memoryStream, Encryptor, CryptoStreamMode.Write);

		cryptoStream.Write(PlainText, 0, PlainText.Length);
		cryptoStream.FlushFinalBlock();
		
		byte[] CipherBytes = memoryStream.ToArray();
		memoryStream.Close();
		cryptoStream.Close();
		
		string outstr = Convert.ToBase64String(CipherBytes);
		
		return outstr;
	}
	
	public string LoadDecryptionDataASE128(string p_str, string p_seedval)
	{
		RijndaelManaged RijndaelCipher = new RijndaelManaged();
		byte[] EncryptedData = Convert.FromBase64String(p_str);
		byte[] Salt = Encoding.ASCII.GetBytes(p_seedval.Length.ToString());  
		PasswordDeriveBytes SecretKey = new PasswordDeriveBytes(p_seedval, Salt);  
		
		ICryptoTransform Decryptor = RijndaelCipher.CreateDecryptor(SecretKey.GetBytes(32), SecretKey.GetBytes(16));
		
		MemoryStream memoryStream = new MemoryStream(EncryptedData);  
		CryptoStream cryptoStream = new CryptoStream(memoryStream, Decryptor, CryptoStreamMode.Read);  
		
		byte[] PlainText = new byte[EncryptedData.Length];  
		int DecryptedCount = cryptoStream.Read(PlainText, 0, PlainText.Length);  
		
		memoryStream.Close();  
		cryptoStream.Close(); 
		
		string outstr = Encoding.Unicode.GetString(PlainText, 0, DecryptedCount);  
		
		return outstr;
	}
	#endregion


	// 클래스별 버전 관리를 위한 세팅 설정 : 객체의 이름을 가져올때도 처리하도록 유도함
	public static void SetVersion(ref JSONClass p_node, int p_version)
	{
		p_node["Ver"].AsInt = p_version;
	}
	
	public static int GetMajerVersion(JSONNode p_node)
	{
		return p_node["Ver"].AsInt;
	}
	
	// 데이터 버전 갱신에 관한 정보
	public static void SetDataVersion(ref JSONClass p_node, int p_version)
	{
		p_node["dVer"].AsInt = p_version;
	}
	
	public static int GetDataVersion(JSONNode p_node)
	{
		return p_node["dVer"].AsInt;
	}

	public static T StringTOEnum<T>(string p_str)
	{					
		return (T) System.Enum.Parse(typeof(T), p_str);
	}

	/// <summary> LayerMask & (1 << Ground 인덱스) 처럼 마스킹 처리하지 못하는 상황에서 사용하기 위한 세팅 </summary>
	public int GetMaskLayer(string p_layerName)
	{
		string[] tmpstr = new string[1] { p_layerName };
		return LayerMask.GetMask(tmpstr);
	}

	#region 객체 캐스팅 : 이중함수
	public static void GetComponentsInChildrenResusive<T>(GameObject p_gameObj, ref List<T> p_outCompomentList)
	{
		Transform tmptrans =  null;
		int objchildcount = p_gameObj.transform.childCount;
		T tmpClass = p_gameObj.GetComponent<T>();
		if( null != tmpClass )
		{
			p_outCompomentList.Add(tmpClass);
		}

		for(int i = 0; i < objchildcount; ++i)
		{
			tmptrans = p_gameObj.transform.GetChild(i);
			GetComponentsInChildrenResusive<T>(tmptrans.gameObject, ref p_outCompomentList);
		}
	}
	#endregion

	
	#region PlayerPrefs에 바이너리 형식으로 저장 : <summary>게임중 정보를 바이너리 형식으로 저장해두기 : 임시 데이터 저장처리용</summary> //
	/// <summary> 옵션/게임데이터 정보 저장용도 : 객체 데이터를 PlayerPrefes에 의미있는 형식으로 전달함 </summary>
	public static void SavePlayerPrefsDatas(string p_keyval, object p_obj)
	{

		if(null == p_obj)
		{
			Debug.LogError(" SavePlayerPrefsData Null Object : " + p_keyval);
			return;
		}
		
		// serialize the data
		BinaryFormatter bformat = new BinaryFormatter();
		MemoryStream ms = new MemoryStream();
		
		bformat.Serialize(ms, p_obj);
		PlayerPrefs.SetString(p_keyval, Convert.ToBase64String(ms.GetBuffer()));
	}

	/// <summary> 옵션/게임데이터 정보 로드용도 : 기록된 정보로 객체 데이터를 불러올수 있게 처리함 </summary>
	public static object LoadPlayerPrefsDatas(string p_keyval)
	{
		string compare = PlayerPrefs.GetString(p_keyval);
		
		if(!string.IsNullOrEmpty(compare))
		{
			BinaryFormatter bformat = new BinaryFormatter();
			MemoryStream ms = new MemoryStream(Convert.FromBase64String(compare));
			object tmpobj =  bformat.Deserialize(ms);
			return tmpobj;
		}
		
		Debug.LogError( "LoadPlayerPrefs Null Data : " + p_keyval);
		return null;
	}

	/// <summary> 옵션/게임데이터 정보 로드용도 : 기록된 정보로 객체 데이터를 불러올수 있게 처리함 </summary>
	public static T LoadPlayerPrefsDatas<T>(string p_keyval) where T : class
	{
		string compare = PlayerPrefs.GetString(p_keyval);
		if(!string.IsNullOrEmpty(compare))
		{
			BinaryFormatter bformat = new BinaryFormatter();
			MemoryStream ms = new MemoryStream(Convert.FromBase64String(compare));
			object tmpobj =  bformat.Deserialize(ms);
			T tmptype = tmpobj as T;

			return tmptype;
		}
		
		Debug.LogError( "LoadPlayerPrefs Null Data : " + p_keyval);
		return null;
	}
	#endregion

	#region 자주쓰는 JSONArray 변환 함수
	public static JSONArray GetJsonIntArr(int[] p_data)
	{
		JSONArray tmpjsonarr = new JSONArray();
		int tmplen = p_data.Length;

		for(int i = 0; i < tmplen; ++i)
		{
			tmpjsonarr[-1].AsInt = p_data[i];
		}

		return tmpjsonarr;
	}

	public static void ParserJsonIntArr(JSONNode p_arrdata, ref int[] p_outdata, int p_limitecount)
	{
		JSONArray tmpArrayNode = p_arrdata.AsArray;
		if(null == tmpArrayNode)
		{
			Debug.LogError(" ParserJsonIntList ListArrData Null Type : " );	// 배열오차 표현
		}
		
		int tmpArrayNodeCount = tmpArrayNode.Count;
		
		// limit overCheck&&  DataArray
		if(p_limitecount < tmpArrayNodeCount )
		{
			Debug.LogErrorFormat("ParserJsonIntArr OverCount : {0}, {1}", tmpArrayNodeCount, p_limitecount);		// 경고 남기기...			
			tmpArrayNodeCount = p_limitecount;
		}
		
		for(int i = 0 ; i < tmpArrayNodeCount; ++i)
		{
			p_outdata[i] = tmpArrayNode[i].AsInt;
		}
	}
	#endregion 	// 자주쓰는 JSONArray 변환 함수

	#region 리스트 -> JsonArray , JsonArray -> 리스트 변환 함수 (List<any>는 Interface로 파라미터 받아서 처리가 불가능함)
	// 기본 : 손쉬운 범용성을 위해서 JsonBaseTemple 임시 클래스를 만들어서... 멤버함수로 ParserJson(JSONClass p_jsonclass) /GetJson() 함수 구현
	// List Int형 데이터를 Json형으로 바꾸어준다
	public static JSONArray GetJsonIntList(List<int> p_data)
	{
		JSONArray tmpjsonarr = new JSONArray();
		int tmplen = p_data.Count;

		for(int i = 0; i < tmplen; ++i)
		{
			tmpjsonarr[-1].AsInt = p_data[i];
		}

		return tmpjsonarr;
	}

	// Json형 배열 데이터를 List Int형으로 바꾸어준다
	public static void ParserJsonIntList(JSONNode p_arrdata, ref List<int> p_outdata)
	{
		JSONArray tmpArrayNode = p_arrdata.AsArray;
		if(null == tmpArrayNode)
		{
			Debug.LogError(" ParserJsonIntList ListArrData Null Type : " );	// 배열오차 표현
		}
		
		// ArrayCount		
		p_outdata.Clear();
		int tmpArrayNodeCount = tmpArrayNode.Count;
		for(int i = 0 ; i < tmpArrayNodeCount; ++i)
		{
			p_outdata.Add(tmpArrayNode[i].AsInt);
		}
	}
	
	// List 데이터를 json형 배열 데이터로 바꾸어준다 
	public static JSONArray GetJsonList<T>(List<T> p_data) where T : JsonBaseTemple
	{
		JSONArray tmpjsonarr = new JSONArray();


		foreach(var tmpvar in p_data)
		{
			tmpjsonarr[-1] = tmpvar.GetJson(); 
		}
			
		return tmpjsonarr;
	} 
	
	// json형 배열 데이터를 List 형태로 바꾸어준다
	public static void ParserJsonList<T>(JSONNode p_arrdata, ref List<T> p_outdata) where T : JsonBaseTemple, new()
	{
		JSONArray tmpArrayNode = p_arrdata.AsArray;
		if(null == tmpArrayNode)
		{
			Debug.LogError(" Parser ListArrData Null Type : " + typeof(T).Name );	// 배열오차 표현
		}

		p_outdata.Clear();
		
		// 기존 자료구조기준의 카운트
		int tmparrayNodeCount = tmpArrayNode.Count;

		// 배열 수만큼 클래스 객체를 생성하여 json 노드 데이터를 클래스 멤버에 저장처리한다
		for(int i = 0 ; i < tmparrayNodeCount; ++i)
		{
			T tmpiteminfo = new T();
			tmpiteminfo.ParserJson(tmpArrayNode[i]);
			p_outdata.Add(tmpiteminfo);
		}
	}
	#endregion

    #region GetMainCameraViewSize : 카메라 시야각 체크
	/// <summary> 화면 해상도 크기 </summary>
	public static Vector2 GetMainGameViewSize()
	{
        Vector2 outvec; 

        outvec = new Vector2(Screen.width, Screen.height);
		return outvec;
	}

	/// <summary> 2D Orthographicsize 설정에 따른 화면크기 : 카메라 전용</summary>
	public static Vector2 GetMainCameraViewSize()
	{
		Vector2 outvec;
		outvec = new Vector2();

		outvec.y = 2.0f * Camera.main.orthographicSize;
		outvec.x = outvec.y * Camera.main.aspect;

		return outvec;
	}
	#endregion    // GetMainCameraViewSize : 카메라 시야각 체크

    #region Page 01. FileControl(Android Editor)
   
    /// <summary> 플랫폼에 따른 파일 위치를 돌려준다 </summary>
    public static string GetStreamingAssertFolder()
    {
        string outStr = string.Empty; 

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return Application.streamingAssetsPath;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            return Application.streamingAssetsPath;
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {   
            return Application.streamingAssetsPath;
        }

        return outStr;
    }

    /// <summary> 다운로드 Bmp File Loader </summary>
    public static void WriteAllBytesSaveData(WWW p_data, string p_filepath )
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            System.IO.File.WriteAllBytes(p_filepath, p_data.bytes); // Save : Bitmap  
        }
        else if (Application.platform == RuntimePlatform.Android)
        {  
            System.IO.File.WriteAllBytes(p_filepath, p_data.bytes); 
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {
            System.IO.File.WriteAllBytes(p_filepath, p_data.bytes);
        }
    }


    /// <summary> 로비 섬네일, 로딩 리소스 다운로드용 코드 </summary>
    public static string GetRandomString(int p_length)
    {
        string outStr = "";

        for (int i = 0; i < p_length; i++)
        {
            outStr += "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789"[Random.Range(0, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789".Length)];
        }

        return outStr;
    }

    /// <summary> Get a statistically unique identifer
    ///     - First 3 characters of system language
    ///     - First 3 characters of platform
    ///     - Seconds since 1/1/1970 in hex
    ///     - Time.time (microseconds) in hex
    ///     - Random value in hex
    /// </summary>
    public static string GetUniqueID()
    {
        // Create 3-letter language abbreviation
        var m_temp = Application.systemLanguage.ToString();
        var m_temp2 = Application.platform.ToString();
        
        if (m_temp.Length > 3) 
            m_temp = m_temp.Substring(0, 3);

        if (m_temp2.Length > 3) 
            m_temp2 = m_temp2.Substring(0, 3);

        // Get time (in hex) since 1/1/1970
        var m_utcDate = DateTime.UtcNow;
        var m_utcMidnight = new DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Utc);  // differance day
        var m_hexTime = (m_utcDate - m_utcMidnight).TotalSeconds;

        var m_str = string.Format("{0}-{1}-{2:X}-{3:X}-{4:X}", m_temp, m_temp2, Convert.ToInt32(m_hexTime), Convert.ToInt64(Time.time * 1000000), UnityEngine.Random.Range(0, 1000000000));
        Debug.Log("Generated Unique ID: " + m_str);
        
        return m_str;
    }

    /// <summary> 오버된 파일을 결정된 일정시간 이전 파일을 삭제처리한다 </summary>
    public static void AdjustLastDateFile(string p_folderpath, double p_latesec)
    {
        if (false == System.IO.Directory.Exists(p_folderpath))
        {
            return;
        }

        System.IO.DirectoryInfo tmpdirectio = new DirectoryInfo(p_folderpath);

        if (tmpdirectio == null)
        {
            return;
        }

        System.IO.FileInfo[] tmpfileInfoArr = tmpdirectio.GetFiles();

        // Purge History below DEFAULT days
        int tmpcount = tmpfileInfoArr.Length;

        List<System.IO.FileInfo> tmpfilelist = new List<FileInfo>();
        System.DateTime tmpdatetime;
        tmpdatetime = new DateTime();
        tmpdatetime = tmpdatetime.AddSeconds(p_latesec);
        long tmplastTick = (System.DateTime.Now.Ticks - tmpdatetime.Ticks);
        
        for (int i = 0; i < tmpcount; ++i)
        {
            if (tmpfileInfoArr[i].LastWriteTime.Ticks <= tmplastTick)
            {
                tmpfilelist.Add(tmpfileInfoArr[i]);
            }
        }

        tmpcount = tmpfilelist.Count;
        for (int i = 0; i < tmpcount; ++i)
        {
            tmpfilelist[i].Delete();
        }

        // 리스트 정리
        tmpfilelist.Clear();
    } 

    public static void AdjustLastDateCountFolderFile(string p_folderpath, int p_livecount, int p_deleteovercount)
    {
        if (false == System.IO.Directory.Exists(p_folderpath))
        {
            return;
        }

        System.IO.DirectoryInfo tmpdirectio = new DirectoryInfo(p_folderpath);

        if (tmpdirectio == null)
        {
            return;
        }

        System.IO.FileInfo[] tmpfileInfoArr = tmpdirectio.GetFiles();

        // ** 생성된 갯수 체크하기
        int tmpcount = tmpfileInfoArr.Length;
        
        if (tmpcount < p_deleteovercount)    // deleteover count short, not delete
        {
            return;        
        }
        
        // POOL SIZE CHECK
        if(p_livecount > p_deleteovercount)
        {
            p_livecount = p_deleteovercount;
        }

        // 날짜 Sort;
        var m_dates = new System.DateTime[tmpfileInfoArr.Length];
        for (var i = 0; i < tmpcount; ++i)
        {
            m_dates[i] = tmpfileInfoArr[i].CreationTime;
        }

        System.Array.Sort(m_dates, tmpfileInfoArr);
        
        // 남겨둘 만큼 지워버리기
        int tmpsortindex = tmpcount - p_livecount - 1;
        for(int i = tmpsortindex; i >= 0; --i)
        {
            if(null != tmpfileInfoArr[i])
                tmpfileInfoArr[i].Delete();
        }
    }

    public static FileInfo[] GetDirectoryAllFileInfo( string p_fullpath, string p_extenntion = "*.*" )
    {
        Debug.LogFormat("Application.persistentDataPath : {0}", p_fullpath);
        if( !Directory.Exists(p_fullpath) )
        {
            return null;
        }
        DirectoryInfo directioninfo = new DirectoryInfo(p_fullpath);
        FileInfo[] oNodeFilesInfo = directioninfo.GetFiles(p_extenntion, SearchOption.AllDirectories);
        return oNodeFilesInfo;
	}
	#endregion    // Page 01. FileControl(Android Editor)

    #region Random Make Code : <T> : static System.Enum 리플렉션
	public static T RandomEnumMax<T>()
	{
		System.Array tmpArr = System.Enum.GetValues(typeof(T));
		if(tmpArr.Length <= 0)
		{
			Debug.LogErrorFormat("RandomEnum Value NullCount");
		}

		return (T)tmpArr.GetValue( UnityEngine.Random.Range(0, tmpArr.Length)  );
	}

	public static T RandomEnum<T>()
	{
		System.Array tmpArr = System.Enum.GetValues(typeof(T));
		if(tmpArr.Length <= 0)
		{
			Debug.LogErrorFormat("RandomEnum Value NullCount");
		}

		return (T)tmpArr.GetValue( UnityEngine.Random.Range(0, tmpArr.Length - 1)  );
	}
    #endregion Random Make Code

    #region Convert Code
    /// <summary> string -> base64 binary string로 Encoding 해준다.  //, encoding :System.Text.Encoding.Unicode  </summary>
    public static string Base64Encoding(string EncodingText, Encoding oEncoding = null)
    {
        // default
        if (oEncoding == null) oEncoding = Encoding.UTF8;

        //Encoding(EncodingText, oType) 형태의 callByereference를 획득해 byte형으로 리턴
        var oByte = oEncoding.GetBytes(EncodingText);

        //Byte형의 변수를 모두 Base64형태의 binary로 변환해 리턴, tobase64forematterString
        var tmpstr = Convert.ToBase64String(oByte);
        return tmpstr;
    }

    /// <summary> base64 binary string -> 원본 string으로 Decode한다.  </summary>
    public static string Base64Decoding(string DecodingText, Encoding oEncoding = null)
    {
        // default
        if (oEncoding == null) oEncoding = Encoding.UTF8;

        // 엔코딩된 문자열을 그대로 넣고 byte형 배열로 변환. fromBase64ParceString
        var oByte = Convert.FromBase64String(DecodingText);

        // 그리고 이를 다시 디코딩
        return oEncoding.GetString(oByte);
    }
    #endregion Convert Code

    #region Text Control Code
    /// <summary> 해당 문자를 n글자로 잘라버린 결과를 돌려줍니다  </summary>
    public static string StringTransfer(string inputString, int stringLength, string p_transferstr = "..")
    {
        Debug.Log("inputString : " + inputString);

        m_TempStringBuilder.Remove(0, m_TempStringBuilder.Length);
        
        int temp = inputString.Length;

        if (stringLength >= temp)  return inputString;

        m_TempStringBuilder.Append(inputString.Substring(0, stringLength));
        m_TempStringBuilder.Append(p_transferstr);
        
        return m_TempStringBuilder.ToString();

    }
    #endregion // Text Control Code
}
