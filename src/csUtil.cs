/*
 * Collects static helpers and sample routines for a Unity MonoBehaviour: text dumps of arrays,
 * lists and dictionaries, child and parent searches in the transform hierarchy, camera and canvas
 * coordinate conversions, PlayerPrefs save and load with delimiter-separated lists, a
 * character-shifted text file store, and coroutine, Invoke and UI-listener patterns. Most static
 * helpers work only on their arguments; the PlayerPrefs ones read the isEd and logOn flags, and
 * the time helpers reuse the _timeSpan field. Per-frame behaviour runs through Update, which can
 * count visible renderers, print AnimCurve_001 once as source text, and handle the
 * ClickBeginCorc/ClickEndCorc flag pair. While that loop is active, Update restarts CoroutineThis3
 * about every half second. Nested types add a float comparer, a grid and level generator linked by
 * a delegate, and an aim controller that calls back into its owner.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using GTLIB2;
using csTool;
using c_Common;

public class csUtil : MonoBehaviour
{
	/// <summary>
	/// Gates the PlayerPrefs save/load print calls together with isEd; both must be true before
	/// anything is logged.
	/// </summary>
	static bool logOn = false;
	/// <summary>
	/// Starts true and is overwritten in Awake with Application.isEditor, so static callers that
	/// run before any instance's Awake see true.
	/// </summary>
	public static bool isEd = true;
	public static bool stopWatchOn = true;
	public static csTimer _StopWatch;
	public static GameObject goUIMessage = null;
	/// <summary>
	/// Allocated as a 3-by-3 block whose entries all start as Vector3.zero.
	/// </summary>
	public static Vector3[,] avGrid = new Vector3[3, 3];

	[HideInInspector] public Color color_csutil;
	[HideInInspector] public bool fadeIn_csutil;

	/// <summary>
	/// Maps controller button names to Unity joystick KeyCodes, e.g. xBoxButton["LB"] gives
	/// JoystickButton4 for use with Input.GetKey; a name not in the table makes the indexer throw
	/// KeyNotFoundException.
	/// </summary>
	public static Dictionary<string, KeyCode> xBoxButton = new Dictionary<string, KeyCode>()
	{
		{ "A", KeyCode.JoystickButton0 },
		{ "B", KeyCode.JoystickButton1 },
		{ "X", KeyCode.JoystickButton2 },
		{ "Y", KeyCode.JoystickButton3 },
		{ "LB", KeyCode.JoystickButton4 },
		{ "RB", KeyCode.JoystickButton5 },
		{ "Back", KeyCode.JoystickButton6 },
		{ "Start", KeyCode.JoystickButton7 },
		{ "StickLeftButton", KeyCode.JoystickButton8 },
		{ "StickRightButton", KeyCode.JoystickButton9 }
	};

	public int[,] array2D = new int[,] { { 1, 2 }, { 3, 4 }, { 5, 6 }, { 7, 8 } };

	[NonSerialized] public int[] aiArr = { 0, 1, 2, 3 };
	public List<GameObject> liGameObj = new List<GameObject>();

	[HideInInspector] public float duration_csutil = 1f;
	float smoothing = 1f;

	/// <summary>
	/// Read by coBreak; while it is true that coroutine ends on its first step.
	/// </summary>
	bool bTemp = true; //플래그.
	/// <summary>
	/// Used by WaitForAnimation to look up a clip's AnimationState by name and to play it.
	/// </summary>
	Animation m_Animation = new Animation();
	public Transform trThis, trTarget;
	/// <summary>
	/// Backing store for the vTarget property.
	/// </summary>
	Vector3 vt;

	/// <summary>
	/// One-shot requests handled by Update and then cleared: the begin flag calls BeginCorc, the
	/// end flag calls EndCorc.
	/// </summary>
	public bool ClickBeginCorc;
	public bool ClickEndCorc;
	/// <summary>
	/// ActiveCorc marks the repeating loop as running; FinCorc marks that the previous
	/// CoroutineThis3 pass has finished its wait, so Update may start the next one.
	/// </summary>
	bool ActiveCorc;
	bool FinCorc;

	/// <summary>
	/// Filled by ref_Use_ListArray2D as four rows of per-lap times.
	/// </summary>
	List<float[]> lfLapTimes;

	public void printColor()
	{
		print("click, color==" + (color_csutil).ToString());
	}

	/// <summary>
	/// Returns an array of the same length holding its own indices; the input values are never
	/// read, so {7, 9, 4} gives {0, 1, 2}.
	/// </summary>
	int[] ref_InputArr_And_OutPutArr(int[] Arrin)
	{
		int size = Arrin.Length;
		int[] Arrout = new int[size];

		for (int i = 0; i < size; i++)
		{
			Arrout[i] = i;
		}
		return Arrout;
	}

	/// <summary>
	/// Shows the order difference between the two containers: Stack.CopyTo writes items in pop
	/// order, so the first print lists c, b, a, while Queue.CopyTo writes them in dequeue order a,
	/// b, c. Both are then emptied one item at a time.
	/// </summary>
	void ref_Stack_Que()
	{
		string[] sTest = new string[3] { "a", "b", "c" };
		string[] sTestTemp = new string[sTest.Length];

		Stack<string> stack = new Stack<string>();
		for (int i = 0; i < sTest.Length; i++)
		{
			stack.Push(sTest[i]);
		}
		stack.CopyTo(sTestTemp, 0);
		print(convertToStringFromArray1D(sTestTemp));
		for (int i = 0; i < sTest.Length; i++)
		{
			stack.Pop();
		}

		Queue<string> queue = new Queue<string>();
		for (int i = 0; i < sTest.Length; i++)
		{
			queue.Enqueue(sTest[i]);
		}
		queue.CopyTo(sTestTemp, 0);
		print(convertToStringFromArray1D(sTestTemp));
		for (int i = 0; i < sTest.Length; i++)
		{
			queue.Dequeue();
		}
	}

	/// <summary>
	/// Zero-pads to at least two digits: 7 gives "07", 123 stays "123" and -5 gives "-05";
	/// converto000 does the same with three digits.
	/// </summary>
	static public string converto00(int val) { return val.ToString("D2"); }
	static public string converto000(int val) { return val.ToString("D3"); }
	/// <summary>
	/// N0 with the invariant culture adds comma thousands separators and no decimals: 1234567 gives
	/// "1,234,567".
	/// </summary>
	static public string convertMoneyFormat(int val) { return val.ToString("N0", CultureInfo.InvariantCulture); }

	/// <summary>
	/// Splits on the partition char and returns the piece at pos, or the last piece when pos is -1:
	/// "a#b#c" gives "c", and with pos 1 gives "b". A string without the partition comes back
	/// whole, and a pos beyond the piece count throws ArgumentOutOfRangeException.
	/// </summary>
	static public string getWordInSentence(string str, char partition = '#', int pos = -1)
	{
		List<string> split = new List<string>(str.Split(partition));
		if (pos == -1) return split[split.Count - 1];
		string str2 = split[pos];
		return str2;
	}

	/// <summary>
	/// Builds a new array holding array1's items followed by array2's through LINQ; neither input
	/// is changed.
	/// </summary>
	static public T[] Concat<T>(T[] array1, T[] array2)
	{
		return array1.Concat(array2).ToArray();
	}

	/// <summary>
	/// Wraps each element in braces followed by a comma, so {1, 2} gives "{ { 1 },{ 2 },} "; a null
	/// element throws when ToString is called on it.
	/// </summary>
	static public string convertToStringFromArray1D<T>(T[] ia)
	{
		StringBuilder str = new StringBuilder();
		str.Append("{ ");
		for (int i = 0; i < ia.Length; i++)
		{
			str.Append("{ ").Append(ia[i].ToString()).Append(" },");
		}
		str.Append("} ");

		return str.ToString();
	}

	/// <summary>
	/// Same layout as convertToStringFromArray1D but walks from the last index down, so {1, 2}
	/// gives "{ { 2 },{ 1 },} ".
	/// </summary>
	static public string convertStringReverseFromArray1D<T>(T[] ia)
	{
		StringBuilder str = new StringBuilder();
		str.Append("{ ");
		for (int i = ia.Length - 1; i >= 0; i--)
		{
			str.Append("{ ").Append(ia[i].ToString()).Append(" },");
		}
		str.Append("} ");
		return str.ToString();
	}

	/// <summary>
	/// Prints the entry count, then one line per key with the Transform's name as the value; the
	/// keys are copied to a list before the loop, and a missing Transform throws when its name is
	/// read.
	/// </summary>
	static public string convertToStringFromDic(Dictionary<Vector2, Transform> d)
	{
		StringBuilder str = new StringBuilder();
		str.Append("count: ").Append(d.Count.ToString()).Append("\n{ ");
		List<Vector2> lis = new List<Vector2>(d.Keys);
		foreach (Vector2 item in lis)
		{
			str.Append("{k:");
			str.Append(item.ToString());
			str.Append(",v:");
			str.Append(d[item].name);
			str.Append(" },\n");
		}
		str.Append("} ");

		return str.ToString();
	}

	/// <summary>
	/// Writes a count header, then each item followed by ", ", the last one included: [3, 4] gives
	/// "count: 2\n{ 3, 4, } ".
	/// </summary>
	static public string convertStringByList<T>(List<T> l)
	{
		StringBuilder str = new StringBuilder();
		str.Append("count: ").Append(l.Count.ToString()).Append("\n{ ");
		foreach (T item in l)
		{
			str.Append(item.ToString());
			str.Append(", ");
		}
		str.Append("} ");
		return str.ToString();
	}

	/// <summary>
	/// Nests the list layout: the outer count first, then for each inner list its own count line
	/// and items, each inner block closed with "} ".
	/// </summary>
	static public string convertStringByList2D<T>(List<List<T>> l)
	{
		StringBuilder str = new StringBuilder();
		str.Append("count: ").Append(l.Count.ToString()).Append("\n{ ");
		foreach (List<T> lBuf in l)
		{
			str.Append("\ncount: ").Append(lBuf.Count.ToString()).Append("\n{");
			foreach (var item in lBuf)
			{
				str.Append(item.ToString());
				str.Append(", ");
			}
			str.Append("} ");
		}
		str.Append("} ");
		return str.ToString();
	}

	//#ColorLogic
	static public Color convertColor255(Color val) { return val * 255f; }
	/// <summary>
	/// Divides every channel, alpha included, by 255, undoing convertColor255 above: a channel of
	/// 255 becomes 1.
	/// </summary>
	static public Color convertColor1(Color val) { return val / 255f; }

	public void ref_string()
	{
		// Both parses use the current culture; leading zeros are accepted, so "011" gives 11.
		float i3 = (float)double.Parse("10.5");
		int i5 = int.Parse("011");
		if (Debug.isDebugBuild) { Debug.Log("deb: " + i3 + ", " + i5); }
	}

	/// <summary>
	/// Shows enum conversions: casting to int, ToString for the member name, Enum.Parse from a
	/// name, and indexing one enum's value array by another enum's integer value.
	/// </summary>
	public void ref_enum()
	{
		eSw1 a = eSw1.Run;
		int ia = (int)a;
		string aString = (a).ToString();	//parsing from enumtype1 to string
		eSw1 a1 = eSw1.Run;
		eSw1 b = (eSw1)((int)Enum.Parse(typeof(eSw1), "Run"));

		eSw1 a2 = eSw1.None;
		int iA = (int)a2;
		eSw2[] b2 = ((eSw2[])Enum.GetValues(typeof(eSw2)));
		// Picks the eSw2 value whose position in GetValues equals iA; this throws
		// IndexOutOfRangeException if eSw2 has fewer values than that index.
		eSw2 c = b2[iA];

		eSw1 r = eSw1.Run;
		// Parses eSw2 by the eSw1 member's name, so eSw2 needs a member with that same name or
		// Enum.Parse throws ArgumentException.
		eSw2 a3 = (eSw2)((int)Enum.Parse(typeof(eSw2), r.ToString()));	//from string

		// #Example: Enumeration
		eSw2 r4 = eSw2.Idle;
		eSw2[] stuffAsArray = (eSw2[])Enum.GetValues(typeof(eSw2));
		// The index is the position of Idle within GetValues, which lists members sorted by
		// underlying value rather than in declaration order.
		int index = Array.IndexOf(stuffAsArray, r4);

		if (Debug.isDebugBuild)
		{
			Debug.Log("deb: " + ia + ", " + aString + ", " + a + ", " +
				a1 + ", " +
				b + ", " + c + ", " + a3 +
				", " + index);
		}
	}

	/// <summary>
	/// Lists the platform checks: equality tests for a specific editor or player, and isEditor or
	/// isMobilePlatform for broad groups; every branch is empty.
	/// </summary>
	void checkEditor()
	{
		// Find out which operating system is being used.
		if (Application.platform == RuntimePlatform.OSXEditor) { }
		else if (Application.platform == RuntimePlatform.WindowsEditor) { }

		if (Application.isEditor) { }

		if (Application.platform == RuntimePlatform.Android) { }
		else if (Application.platform == RuntimePlatform.IPhonePlayer) { }

		if (Application.isMobilePlatform) { }
	}

	/// <summary>
	/// Keeps the text before the first '.', then returns its last space-separated word as an int:
	/// "Android OS 6.0.1 / API-23 ..." becomes "Android OS 6", then 6. If that word is not a
	/// number, int.Parse throws FormatException.
	/// </summary>
	public int getOSVersion_Android()
	{
		string os = SystemInfo.operatingSystem;			// Android OS 6.0.1 / API-23 (MMB29M/1476289982), 3G
		os = os.Split('.')[0];
		string[] os_number = os.Split(' ');
		os = os_number[os_number.Length - 1];
		return int.Parse(os);
	}

	/// <summary>
	/// Sets the active flag on direct children only; grandchildren keep their own flags, though
	/// their activeInHierarchy follows their parent.
	/// </summary>
	static public void setActiveChild(Transform trOBJ, bool bOnOff)
	{
		foreach (Transform tr in trOBJ) { tr.gameObject.SetActive(bOnOff); }
	}

	/// <summary>
	/// Clones the prefab at the root's world position with no rotation, then parents it; assigning
	/// transform.parent keeps the world position, so the clone sits on the root.
	/// </summary>
	static public void spawnGameObjectToParent(GameObject goPrefab, Transform trRoot)
	{
		GameObject goClone;
		Vector3 par = new Vector3(trRoot.position.x, trRoot.position.y, trRoot.position.z);

		goClone = Instantiate(goPrefab, par, Quaternion.identity) as GameObject;
		goClone.transform.parent = trRoot;
	}

	/// <summary>
	/// Collects direct children only, in sibling order.
	/// </summary>
	static public GameObject[] getChildAll(Transform trParent)
	{
		int childCount = trParent.childCount;
		GameObject[] children = new GameObject[childCount];
		for (int i = 0; i < childCount; i++)
		{
			children[i] = trParent.GetChild(i).gameObject;
		}
		return children;
	}

	/// <summary>
	/// Destroy takes effect at the end of the frame, so childCount still reports the old children
	/// until then.
	/// </summary>
	static public void destroyChildAll(Transform trParent)
	{
		int childCount = trParent.childCount;
		for (int i = childCount - 1; i >= 0; i--)
		{
			Destroy(trParent.GetChild(i).gameObject);
		}
	}

	/// <summary>
	/// Throws ArgumentOutOfRangeException if i is not an existing index; it never appends.
	/// </summary>
	static public void ReplaceInList<T>(List<T> list, int i, T newItem)
	{
		list[i] = newItem;
	}

	// Finds a GameObject by name in the list
	public GameObject findStringInList(ref List<GameObject> listObj, string name)
	{
		// Returns the first object whose name matches exactly, or null if none matches; a null
		// entry in the list throws when its name is read.
		GameObject go = listObj.Find(x => x.name == name);
		return go;
	}

	static public int findIndexInList(ref List<GameObject> listObj, string name)
	{
		// Returns -1 when no name matches.
		int idx = listObj.FindIndex(x => x.name == name);
		return idx;

	}

	// Removes a GameObject by name from the list and returns its index
	public int removeStringInList(ref List<GameObject> listObj, string name)
	{
		// Only the first matching entry is removed; the returned index is where it sat, or -1 when
		// nothing was removed.
		int idx = listObj.FindIndex(x => x.name == name);
		if (idx != -1) listObj.RemoveAt(idx);
		return idx;
	}

	static public int findStringInArray(ref string[] Arr, string sFind)
	{
		// Uses ordinal string equality and returns -1 when the string is absent.
		int idx = Array.IndexOf(Arr, sFind);
		return idx;
	}

	public int findStringInArrayStruct(ref srBlock1[] Arr, string sFind)
	{
		// Matches on structName and returns -1 when no element has that name.
		int idx = Array.FindIndex(Arr, tVal => tVal.structName == sFind);
		return idx;
	}

	static public GameObject FindChildByName(GameObject fromGameObject, string withName)
	{
		// GetComponentsInChildren includes the root and skips inactive children by default, so the
		// root can match its own name and a hidden child never matches.
		Transform[] AllChildren = fromGameObject.transform.GetComponentsInChildren<Transform>();
		foreach (Transform child in AllChildren)
		{
			if (child.gameObject.name == withName) { return child.gameObject; }
		}
		return null; // it doesn't exist
	}

	static public GameObject FindChildByName2(GameObject fromGameObject, string withName)
	{
		// Transform.FindChild looks at direct children or a slash-separated path; when nothing
		// matches it returns null and reading .gameObject throws.
		var go = fromGameObject.transform.FindChild(withName).gameObject;
		return go;
	}

	/// <summary>
	/// Returns the first object below the root, in GetComponentsInChildren order, that carries a T;
	/// the root is skipped even if it has one, and null comes back when none does.
	/// </summary>
	static public GameObject FindChild1ByComponent<T>(GameObject fromGameObject) where T : Component
	{
		Transform[] AllChildren = fromGameObject.transform.GetComponentsInChildren<Transform>();
		foreach (Transform child in AllChildren)
		{
			if (child.GetComponent<T>() != null)
			{
				if (child.gameObject.Equals(fromGameObject) == false)
				{ return child.gameObject; }
			}
		}
		return null; // it doesn't exist
	}

	/// <summary>
	/// Same search as FindChild1ByComponent, but returns the component itself instead of its
	/// GameObject.
	/// </summary>
	static public T FindChildType1ByComponent<T>(GameObject fromGameObject) where T : Component
	{
		Transform[] AllChildren = fromGameObject.transform.GetComponentsInChildren<Transform>();
		foreach (Transform child in AllChildren)
		{
			if (child.GetComponent<T>() != null)
			{
				if (child.gameObject.Equals(fromGameObject) == false)
				{ return child.GetComponent<T>(); }
			}
		}
		return null; // it doesn't exist
	}

	/// <summary>
	/// Collects every active descendant carrying a T, leaving out the root.
	/// </summary>
	static public List<GameObject> FindChildrenByComponent<T>(GameObject fromGameObject) where T : Component
	{
		Transform[] AllChildren = fromGameObject.transform.GetComponentsInChildren<Transform>();
		List<GameObject> FoundChildren = new List<GameObject>();
		foreach (Transform child in AllChildren)
		{
			if (child.GetComponent<T>() != null)
			{
				if (child.gameObject.Equals(fromGameObject) == false)
				{ FoundChildren.Add(child.gameObject as GameObject); }
			}
		}

		return FoundChildren;
	}

	/// <summary>
	/// Like FindChildrenByComponent but gathers the components; only the first T on each object is
	/// taken.
	/// </summary>
	static public List<T> FindChildComponentAllByComponent<T>(GameObject fromGameObject) where T : Component
	{
		Transform[] AllChildren = fromGameObject.transform.GetComponentsInChildren<Transform>();
		List<T> FoundChildren = new List<T>();
		foreach (Transform child in AllChildren)
		{
			if (child.GetComponent<T>() != null)
			{
				if (child.gameObject.Equals(fromGameObject) == false)
				{ FoundChildren.Add(child.GetComponent<T>()); }
			}
		}

		return FoundChildren;
	}

	// World position where the ray through the screen point crosses z = 0
	static public Vector3 GetWorldPosFromScreenZ(Vector2 screenPos)
	{
		Ray tRay = Camera.main.ScreenPointToRay(screenPos);
		// Solves origin.z + d * direction.z = 0 for d: with the camera at z -10 looking along +z,
		// d is 10. A ray parallel to the plane has direction.z 0 and gives an infinite distance.
		float fZDist1 = -(tRay.origin.z / tRay.direction.z);
		Vector3 rayPoint = tRay.GetPoint(fZDist1);
		return rayPoint;
	}

	#region Reference_Code_Collection
	/// <summary>
	/// Contrasts building a local offset from the transform's axes by hand with TransformDirection,
	/// which maps a local direction to world space ignoring position and scale, and
	/// InverseTransformPoint, which maps a world point into local space.
	/// </summary>
	void ref_local_world()
	{
		//local
		Vector3 localDir = transform.up * -1;
		Vector3 localTip = transform.right * 1 + transform.up * 2 + transform.forward * 3;
		Vector3 localToWorld = transform.TransformDirection(1, 2, 3);
		Vector3 localFromWorld = transform.InverseTransformPoint(1, 2, 3);
		if (Debug.isDebugBuild) { Debug.Log("deb: " + localDir + ", " + localTip + ", " + localToWorld + ", " + localFromWorld); }

	}

	/// <summary>
	/// Fills four entries with random fVal in [-10, 10] and sorts them with floatDescendingSorter,
	/// whose Compare puts the smaller fVal first.
	/// </summary>
	void ref_sample_Sort()
	{
		List<cComparfloat> lCF = new List<cComparfloat>();

		for (int i = 0; i < 4; i++)	//Randomized
		{
			cComparfloat cTemp = new cComparfloat();
			cTemp.iVal = i;
			cTemp.fVal = UnityEngine.Random.Range(-10f, 10f);
			lCF.Add(cTemp);
		}
		lCF.Sort(new floatDescendingSorter());
	}
	#endregion

	/// <summary>
	/// Builds fromI to fromI+countI-1, then swaps each visited slot with a random slot in [0,
	/// countI) drawn from a seeded System.Random, so the same seed always gives the same order.
	/// </summary>
	static public int[] getRandomSuffle1(int fromI, int countI, int iSeed = 0)
	{
		int[] listTemp = Enumerable.Range(fromI, countI).ToArray();
		System.Random rand = new System.Random(iSeed);

		for (int i = fromI; i < countI; i++)
		{
			int randF = rand.Next(countI);
			int iTemp = listTemp[i];
			listTemp[i] = listTemp[randF];
			listTemp[randF] = iTemp;
		}
		return listTemp;
	}

	/// <summary>
	/// Orders 0 to iCnt-1 by a random key per element; with the default seed 0 every call returns
	/// the same permutation.
	/// </summary>
	static public int[] RandomSuffle2(int iCnt = 10000, int iSeed = 0)
	{
		System.Random rand = new System.Random(iSeed);
		int[] x = Enumerable.Range(0, iCnt).OrderBy(o => rand.Next()).ToArray();   // int
		return x;
	}

	/// <summary>
	/// Times each shuffle of 10,000 items with Time.realtimeSinceStartup, which keeps counting even
	/// while the game is paused.
	/// </summary>
	static public void TimeCheckRandomSuffle()
	{
		float fTemp1 = Time.realtimeSinceStartup;
		RandomSuffle2(10000, 0);
		print("RandomSuffle1: " + (Time.realtimeSinceStartup - fTemp1));

		fTemp1 = Time.realtimeSinceStartup;
		getRandomSuffle1(0, 10000, 0);
		print("RandomSuffle2: " + (Time.realtimeSinceStartup - fTemp1));
	}

	/// <summary>
	/// Shifts every UTF-16 char up by 3, so "abc" becomes "def"; runDecrypt below subtracts 3 to
	/// undo it.
	/// </summary>
	string runEncrypt(string val)
	{
		string resultEnc = string.Empty;
		for (int i = 0; i < val.Length; i++)
		{ resultEnc += (char)(val[i] + 3); }
		return resultEnc;
	}

	string runDecrypt(string encrypt)
	{
		string resultDec = string.Empty;
		for (int i = 0; i < encrypt.Length; i++)
		{ resultDec += (char)(encrypt[i] - 3); }
		return resultDec;
	}

	/// <summary>
	/// Creates or overwrites the file at pathForDocumentsFile and writes the shifted text as one
	/// line; closing the writer first flushes it before the stream is closed.
	/// </summary>
	public void writeStringToFile(string str, string filename)
	{
		string path = pathForDocumentsFile(filename);

		FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write);
		StreamWriter sw = new StreamWriter(file);
		sw.WriteLine(runEncrypt(str));
		sw.Close();
		file.Close();
	}

	/// <summary>
	/// Reads only the first line back and unshifts it, and returns null when the file is missing.
	/// Text saved with an embedded newline comes back cut at that newline. An empty file gives
	/// ReadLine null, and runDecrypt then throws on it.
	/// </summary>
	public string readStringFromFile(string filename)
	{
		string path = pathForDocumentsFile(filename);

		if (File.Exists(path))
		{
			FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read);
			StreamReader sr = new StreamReader(file);
			string rStr = null;
			rStr = sr.ReadLine();
			sr.Close();
			file.Close();
			return runDecrypt(rStr);
		}
		else { return null; }
	}

	/// <summary>
	/// Picks a base folder by platform. On iOS it uses the app container's Documents folder. On
	/// Android it uses the parent of persistentDataPath. Elsewhere it uses the parent of dataPath,
	/// which in the editor is the project folder.
	/// </summary>
	public string pathForDocumentsFile(string filename)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Cutting five characters drops the trailing "/Data" of the iOS dataPath; the next
			// line then steps up from the app bundle to its container.
			string path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
			path = path.Substring(0, path.LastIndexOf('/'));
			return System.IO.Path.Combine(System.IO.Path.Combine(path, "Documents"), filename);
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			string path = Application.persistentDataPath;
			path = path.Substring(0, path.LastIndexOf('/'));
			return Path.Combine(path, filename);
		}
		else
		{
			string path = Application.dataPath;
			path = path.Substring(0, path.LastIndexOf('/'));
			return Path.Combine(path, filename);
		}
	}

	/// <summary>
	/// Shows sharedMaterial edits, which change the material asset for every renderer that shares
	/// it, and texture changes on indexed sharedMaterials slots; slots 0 to 2 must exist or the
	/// array access throws.
	/// </summary>
	public void ref_Material()
	{
		Renderer ren = new Renderer();
		Texture tex = new Texture();
		//render1
		Material mat1 = ren.sharedMaterial;
		mat1.SetColor("_Color", Color.white * 0.75f);
		//render2
		Color refColor = Color.white * 0.75f;
		//render3
		Material[] mats = ren.sharedMaterials;
		Color randomColor = new Color(UnityEngine.Random.Range(0f, 1f),
			UnityEngine.Random.Range(0f, 1f),
			UnityEngine.Random.Range(0f, 1f),
			1f);
		mats[0].SetTexture("_MainTex", tex);
		mats[1].SetTexture("_MainTex", tex);
		mats[2].SetTexture("_MainTex", tex);
		if (Debug.isDebugBuild) { Debug.Log(randomColor + ", " + refColor); }
	}

	/// <summary>
	/// Starts two coroutines, then assigns vTarget, whose setter restarts ieMovementNear toward
	/// trTarget's current position.
	/// </summary>
	void callinVoidFn()
	{
		// starting a coroutine
		StartCoroutine(ieAct_1_Inact());
		StartCoroutine(ieStart_Print());
		vTarget = trTarget.position;
	}
	/// <summary>
	/// Shows the object, waits 1.5 seconds, then hides it; deactivating the object stops coroutines
	/// running on it, this one included, which is already at its end.
	/// </summary>
	IEnumerator ieAct_1_Inact()
	{
		gameObject.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		gameObject.SetActive(false);
	}

	IEnumerator ie_5_Print()
	{
		yield return new WaitForSeconds(5);
		print("after 5's");
	}

	/// <summary>
	/// Starts ie_5_Print as a separate coroutine and finishes after one frame without waiting for
	/// it.
	/// </summary>
	IEnumerator ieStart_Print()
	{
		StartCoroutine(ie_5_Print());
		yield return null;
	}

	/// <summary>
	/// Setting the target stops any ieMovementNear started by name and starts a new one, so only
	/// the latest target is chased; the string form is needed because StopCoroutine by name only
	/// stops coroutines that were started by name.
	/// </summary>
	public Vector3 vTarget
	{
		get
		{
			return vt;
		}

		set
		{
			vt = value;
			StopCoroutine("ieMovementNear");
			StartCoroutine("ieMovementNear", vt);
		}
	}

	/// <summary>
	/// Moves a fixed fraction (smoothing * deltaTime) of the remaining distance each frame, so
	/// motion slows near the target. With smoothing 1 at 60 fps about 1.7% is covered per frame,
	/// and the loop ends once within 0.05 units.
	/// </summary>
	IEnumerator ieMovementNear(Vector3 target)
	{
		while (Vector3.Distance(trThis.position, target) > 0.05f)
		{
			trThis.position = Vector3.Lerp(trThis.position, target, smoothing * Time.deltaTime);
			yield return null;
			print("far");
		}
		print("Near!");

		yield return new WaitForSeconds(1f);
	}

	#region Coroutine, A para of couple_Updates

	/// <summary>
	/// Does nothing while already active; otherwise it sets both flags, so the check at the end of
	/// Update starts the first pass on the same frame.
	/// </summary>
	void BeginCorc()
	{
		if (ActiveCorc) return;
		ActiveCorc = FinCorc = true;
	}
	/// <summary>
	/// Clearing ActiveCorc stops new passes; a pass still waiting will not set FinCorc again when
	/// its wait ends.
	/// </summary>
	void EndCorc()
	{
		FinCorc = ActiveCorc = false;
	}

	/// <summary>
	/// Clears FinCorc at once so Update does not start overlapping passes, runs one UpdateInCorc,
	/// waits half a second, then allows the next pass only if the loop is still active.
	/// </summary>
	IEnumerator CoroutineThis3()
	{
		FinCorc = false;
		UpdateInCorc();
		yield return new WaitForSeconds(0.5f); //waiting for 0.5 second
		if (ActiveCorc) FinCorc = true;
	}

	void UpdateInCorc()
	{
		print("Corc");
	}

	#endregion

	/// <summary>
	/// Holds the same begin/end flag handling as the end of Update, for use from a separate
	/// per-frame loop.
	/// </summary>
	void Update_with_thisC()
	{
		if (ClickBeginCorc)
		{
			BeginCorc();
			ClickBeginCorc = false;
		}

		if (ClickEndCorc)
		{
			EndCorc();
			ClickEndCorc = false;
		}
		if (ActiveCorc && FinCorc) StartCoroutine(CoroutineThis3());
	}


	#region StartCoroutine(string methodName) 과 StartCoroutine(IEnumerator routine) 의 다른 점

	/// <summary>
	/// Polls every 0.1 s until the object is active in the hierarchy, then loops in 0.2 s steps
	/// until two seconds of Time.time have passed.
	/// </summary>
	IEnumerator Start_Cor()
	{
		while (!gameObject.activeInHierarchy)
		{
			Debug.Log("deb: enabled, " + gameObject.activeInHierarchy);
			yield return new WaitForSeconds(.1f);
		}
		float curSec = 0.0f;
		float t = Time.time;
		while (curSec < 2) //2초 동안 대기
		{
			curSec = Time.time - t;
			yield return new WaitForSeconds(.2f);
		}
	}

	/// <summary>
	/// Each name-started coroutine is stopped by the same name; coBreak ends as soon as bTemp is
	/// true, while coRepeatByTime waits 5 s at a time until it is stopped.
	/// </summary>
	void _use_coroutine()
	{
		StartCoroutine("co1TimeLong");
		StopCoroutine("co1TimeLong");
		StartCoroutine(coRepeatByTime());
		StartCoroutine(coBreak());
	}

	/// <summary>
	/// Lasts 200 frames, yielding once per frame.
	/// </summary>
	IEnumerator co1TimeLong()
	{
		for (int i = 0; i < 200; i++) { yield return null; }
	}

	IEnumerator coBreak()
	{
		while (true)
		{
			if (bTemp) { yield break; }
			yield return null;
		}
	}

	IEnumerator coRepeatByTime()
	{
		while (true) { yield return new WaitForSeconds(5f); }
	}
	#endregion

	/// <summary>
	/// Stops every coroutine started by this MonoBehaviour, whether it was started by name or by
	/// IEnumerator.
	/// </summary>
	void _UseNot_All_coroutine()
	{
		StopAllCoroutines();
	}

	/// <summary>
	/// Plays "die" until half done, drops the item, waits for the clip to reach its end, then
	/// destroys the object; each yield return StartCoroutine waits until the nested coroutine has
	/// finished.
	/// </summary>
	IEnumerator Die()
	{
		// 0.5초까지 재생
		yield return StartCoroutine(WaitForAnimation("die", 0.5f, true));
		// 아이템을 드롭
		DropPickupItem();
		// 죽는 애니메이션이 끝날때까지 대기
		yield return StartCoroutine(WaitForAnimation("die", 1f, false));
		// 적을 파괴
		Destroy(gameObject);
	}

	/// <summary>
	/// Adding float.Epsilon and one frame of deltaTime ends the wait a frame early instead of
	/// overshooting ratio: with ratio 1 and deltaTime 0.02 it stops once normalizedTime reaches
	/// 0.98.
	/// </summary>
	IEnumerator WaitForAnimation(string name, float ratio, bool play)
	{
		// 지정한 name의 애니메이션으로 AnimationState를 가져옴
		AnimationState anim = m_Animation[name];

		// 애니메이션을 재생
		if (play)
		{
			m_Animation.Play(name);
		}

		// 지정한 시간이 될 때까지 대기
		while (anim.normalizedTime + float.Epsilon + Time.deltaTime < ratio)
		{
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Shows break leaving the loop on its first pass.
	/// </summary>
	void ref_while()
	{
		bool isEnd = true;
		while (isEnd) { if (isEnd) break; }
	}

	void DropPickupItem()
	{
	}

	//!#Invoke
	public void printInvoke() { print("printInvoke:" + Time.time); }
	/// <summary>
	/// Lowers timerSeconds by one per call; starting from 5, it prints 4, 3, 2, 1, 0 and cancels
	/// its own repeat on the call that reaches 0.
	/// </summary>
	public void CountDownInvoke()
	{
		timerSeconds -= 1;
		print("CountDownInvoke:" + timerSeconds);
		if (timerSeconds < 1) CancelInvoke("CountDownInvoke");
	}
	public int timerSeconds = 5;
	/// <summary>
	/// printInvoke runs once after 5 s; the countdown first fires after 3 s and then every second.
	/// </summary>
	public void Start_invoke()
	{
		Invoke("printInvoke", 5);
		InvokeRepeating("CountDownInvoke", 3, 1);
	}

	/// <summary>
	/// Lowers alpha by 0.1 each frame from 1 toward 0 on the renderer's material, which Unity
	/// instantiates per renderer when .material is read.
	/// </summary>
	IEnumerator FadeIn()
	{
		for (float i = 1f; i >= 0; i -= 0.1f)
		{
			Color c = new Vector4(1f, 1f, 1f, i);
			GetComponent<Renderer>().material.color = c;
			yield return 0;
		}
	}

	/// <summary>
	/// Default keys; when EnableEditCurve is set, Update prints this curve as constructor text with
	/// its current keys through convertToStringFromAnimcurve.
	/// </summary>
	public AnimationCurve AnimCurve_001 = new AnimationCurve(new Keyframe(0, 0, 0, 1.305243f),
	  new Keyframe(0.2398793f, 0.2930004f, 0.9959104f, 0.9959104f),
	  new Keyframe(0.4950764f, 0.5017844f, 0.6769789f, 0.6769789f),
	  new Keyframe(0.7731497f, 0.7051488f, 1.015131f, 1.015131f),
	  new Keyframe(1, 1, 1.578338f, 0));

	/// <summary>
	/// ContainsKey before indexing avoids KeyNotFoundException; Add throws ArgumentException on a
	/// duplicate key.
	/// </summary>
	void ref_Use_Dictionary()
	{
		Dictionary<string, int> dic = new Dictionary<string, int>();
		dic.Add("cat", 2);

		if (dic.ContainsKey("cat"))
		{
			print("int v= is" + dic["cat"]);
		}
		if (dic.ContainsKey("dog") == false)
		{
			Debug.Log("deb: ");
		}
	}

	/// <summary>
	/// Builds four rows of float arrays, seven laps each on the branch taken; new float arrays
	/// already hold zeros, so the inner loops only restate that.
	/// </summary>
	void ref_Use_ListArray2D()
	{
		bool bTestVar = true;
		int RaceLapNumber = 7;
		lfLapTimes = new List<float[]>();

		if (bTestVar)
		{
			for (int i = 0; i < 4; i++)
			{
				lfLapTimes.Add(new float[RaceLapNumber]);
				for (int j = 0; j < RaceLapNumber; j++) { lfLapTimes[i][j] = 0; }
			}
		}
		else
		{
			for (int i = 0; i < 4; i++)
			{
				lfLapTimes.Add(new float[3]);
				for (int j = 0; j < 3; j++) { lfLapTimes[i][j] = 0; }
			}
		}
	}

	/// <summary>
	/// Returns the last enabled camera in Camera.allCameras order, or null when no camera is
	/// enabled, since allCameras only lists enabled cameras.
	/// </summary>
	public static Camera GetCurrentCarmeraActive()
	{
		Camera[] cameraList = new Camera[Camera.allCameras.Length];
		if (cameraList.Length == 0) return null;
		Camera.GetAllCameras(cameraList);
		for (int i = 0; i < Camera.allCamerasCount; i++)
		{
			cameraList[i] = Camera.allCameras[i];
		}

		return cameraList[Camera.allCameras.Length - 1];
	}

	/// <summary>
	/// Keeps only enabled cameras tagged MainCamera and returns the last one, or null if none has
	/// that tag.
	/// </summary>
	public static Camera GetCurrentCarmeraActiveMain()
	{
		Camera[] cameraList = new Camera[Camera.allCameras.Length];
		if (cameraList.Length == 0) return null;
		Camera.GetAllCameras(cameraList);
		for (int i = 0; i < Camera.allCamerasCount; i++)
		{
			cameraList[i] = Camera.allCameras[i];
		}

		Camera[] camGameObjectMainFind = Array.FindAll(cameraList, element => element.tag == "MainCamera");
		if (camGameObjectMainFind.Length == 0) return null;

		return camGameObjectMainFind[camGameObjectMainFind.Length - 1];
	}

	/// <summary>
	/// Walks an array with the non-generic enumerator and resets it to read the first item again.
	/// It then iterates a deferred Where filter, which runs only as MoveNext is called, so "red",
	/// "tan" and "ivy" print at that point.
	/// </summary>
	public static void ref_IEnumrable()
	{
		string[] tempArr = { "amber", "cyan", "red", "tan", "ivy" };

		IEnumerator e = tempArr.GetEnumerator();
		while (e.MoveNext())
		{
			UnityEngine.MonoBehaviour.print(e.Current);
		}
		e.Reset();
		e.MoveNext();
		System.Console.WriteLine(e.Current);

		IEnumerable<string> enumerabletest;
		enumerabletest = tempArr.Where(str => str.Length <= 3);

		IEnumerator<string> enumerator = enumerabletest.GetEnumerator();
		while (enumerator.MoveNext())
		{
			UnityEngine.MonoBehaviour.print(enumerator.Current);
		}

		Console.ReadLine();

		UnityEngine.MonoBehaviour.print("---ref_IEnumrable.end");
	}

	/// <summary>
	/// When set, Update counts visible renderers every frame and logs the total.
	/// </summary>
	public bool EnableDrawCall = false;
	public bool EnableEditCurve = false;
	int drawcalls;
	GameObject[] allObjects;
	/// <summary>
	/// Sets isEd from the running environment, so the static logging checks can tell editor from
	/// player.
	/// </summary>
	void Awake()
	{
		isEd = Application.isEditor;
	}

	/// <summary>
	/// Takes an initial object list; Update fetches a fresh one each frame as well.
	/// </summary>
	void Start()
	{
		if (EnableDrawCall)
		{
			allObjects = (GameObject[])FindObjectsOfType(typeof(GameObject));
		}
	}

	void Update()
	{
		if (EnableDrawCall)
		{
			// FindObjectsOfType returns active objects only, so inactive ones are never counted.
			allObjects = (GameObject[])FindObjectsOfType(typeof(GameObject));

			for (var i = 0; i < allObjects.Length; i++)
			{
				// Ensure the GameObject has a renderer object
				if (allObjects[i] != null)
				{
					var renderer_temp = allObjects[i].GetComponent<Renderer>();
					// isVisible is true when any camera renders the object, the editor Scene view
					// included, so the total counts visible renderers.
					if (renderer_temp)
					{
						// Count the visible objects on the screen
						if (renderer_temp.isVisible) { drawcalls++; }
					}
				}
			}
			Debug.Log("deb: " + drawcalls);
			// Reset after logging so each frame's count starts from zero.
			drawcalls = 0;
		}

		// One-shot: the flag is cleared after printing, so each request prints the curve once.
		if (EnableEditCurve) { 
			print(convertToStringFromAnimcurve(AnimCurve_001));
			EnableEditCurve = false;
		}

		// Same begin/end flag handling as Update_with_thisC, run every frame.
		if (ClickBeginCorc)
		{
			BeginCorc();
			ClickBeginCorc = false;
		}

		if (ClickEndCorc)
		{
			EndCorc();
			ClickEndCorc = false;
		}
		// Starts a pass only while the loop is active and the previous pass has finished its wait.
		if (ActiveCorc && FinCorc) StartCoroutine(CoroutineThis3());
	}

	#region etc_section

	/// <summary>
	/// Assigns inside try; if anything throws, the catch logs the message and the initial true is
	/// returned.
	/// </summary>
	bool ref_TryCatch(bool b1)
	{
		bool b2 = true;
		try
		{ b2 = b1; }
		catch (Exception e)
		{ Debug.Log("deb: TryCatch(): " + e.Message); }
		return b2;
	}

	#endregion

	#region class도형

	/// <summary>
	/// Maps a one-letter code to a rich-text color name for the console: "r" gives red, and any
	/// unknown code falls back to cyan.
	/// </summary>
	public static void LogColor(string str, string col = "c")
	{
		string s = col == "c" ? "cyan"
				: col == "m" ? "magenta"
				: col == "o" ? "orange"
				: col == "y" ? "yellow"
				: col == "g" ? "green"
				: col == "r" ? "red"
				: col == "b" ? "blue"
				: "cyan";

		Debug.Log("<color=" + s + ">" + str + "</color>");
	}

	/// <summary>
	/// Normalizing a point inside the unit circle moves it onto the circle's edge, and the result
	/// is then scaled to radius; if the point is exactly zero, Normalize leaves it at zero.
	/// RandomOnUnitSphere does the same in 3D.
	/// </summary>
	public static Vector2 RandomOnUnitCircle2(float radius)
	{
		Vector2 dir = UnityEngine.Random.insideUnitCircle;	// random direction
		dir.Normalize();
		dir *= radius;
		return dir;
	}

	public static Vector3 RandomOnUnitSphere(float radius)
	{
		Vector3 p = UnityEngine.Random.insideUnitSphere;
		p.Normalize();
		p *= radius;
		return p;
	}

	/// <summary>
	/// Creates a cube primitive, collider included, at Pos with a uniform scale and adds
	/// csFloatText; an empty name gives "(Cube_Spawn)".
	/// </summary>
	public static GameObject InstantiateCubeDummy(Vector3 Pos, string name = "", float ScaleF = 0.1f)
	{
		Vector3 vScale = new Vector3(ScaleF, ScaleF, ScaleF);
		GameObject edgeCube = GameObject.CreatePrimitive(PrimitiveType.Cube);
		edgeCube.name = (name == string.Empty) ? "(Cube_Spawn)" : name;
		edgeCube.transform.position = Pos;
		edgeCube.transform.rotation = Quaternion.identity;
		edgeCube.transform.localScale = vScale;
		edgeCube.AddComponent(typeof(csFloatText));
		return edgeCube;
	}

	/// <summary>
	/// Each assignment overwrites ret, so only the final ScreenToWorldPoint result is returned;
	/// with z 0 that call gives the camera's own position on a perspective camera.
	/// </summary>
	Vector3 ref_CameraCoordinate()
	{
		Vector3 ret = new Vector3();
		int switch_on = 0;
		switch (switch_on)
		{
			case 0:
				Camera cm = Camera.main;
				ret = cm.ViewportToScreenPoint(new Vector3(1, 1, cm.nearClipPlane));
				ret = cm.ViewportToWorldPoint(new Vector3(1, 1, cm.nearClipPlane));		//cam->world로 변환
				ret = cm.WorldToScreenPoint(transform.position);						//world 좌표를 cam 에서-> screen 좌표로 변환
				ret = cm.WorldToViewportPoint(transform.position);						//world 좌표를 뷰에서-> viewport 좌표로 변환
				ret = cm.ScreenToViewportPoint(new Vector3(cm.pixelWidth / 2f, cm.pixelHeight / 2f, 0));		//screen->cam
				ret = cm.ScreenToWorldPoint(new Vector3(cm.pixelWidth / 2f, cm.pixelHeight / 2f, 0));		//screen->world

				Ray ray1 = cm.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
				Ray ray2 = cm.ScreenPointToRay(new Vector3(cm.pixelWidth / 2f, cm.pixelHeight / 2f, 0));
				RaycastHit hit;
				// Physics.Raycast only hits 3D colliders, so objects without one are passed
				// through.
				if (Physics.Raycast(ray2, out hit))
				{ print(hit.transform.name); }

				Debug.DrawRay(ray2.origin, ray2.direction * 10, Color.yellow);
				break;

			default:
				System.Console.WriteLine("Default case");
				break;
		}
		return ret;
	}

	/// <summary>
	/// Scales viewport 0..1 into canvas units, then subtracts the pivot offset: with a 1920x1080
	/// canvas, pivot 0.5 and viewport (0.75, 0.5), the result is (480, 0).
	/// </summary>
	public static Vector2 WorldToCanvasPosition(RectTransform canvas, Camera camera, Vector3 position)
	{
		Vector2 temp = camera.WorldToViewportPoint(position);
		temp.x *= canvas.sizeDelta.x;
		temp.y *= canvas.sizeDelta.y;
		temp.x -= canvas.sizeDelta.x * canvas.pivot.x;
		temp.y -= canvas.sizeDelta.y * canvas.pivot.y;

		return temp;
	}

	void ref_LeanTweenSequence()
	{
		Vector3[] sVal = { new Vector3(0, 0, 0), new Vector3(1, 1, 1), new Vector3(1, -1, 1), new Vector3(-1, -1, 1) };
		float[] delayVal = { 1f, 0.1f, 1f, 0.5f };
		if (Debug.isDebugBuild) { Debug.Log("deb: " + sVal + ", " + delayVal); }
	}

	/// <summary>
	/// Emits C# source for the curve's keys with f suffixes and commas between keys but not after
	/// the last; float ToString follows the current culture's decimal separator.
	/// </summary>
	public static string convertToStringFromAnimcurve(AnimationCurve curve)
	{
		string sAnim = string.Empty;
		for (int i = 0; i < curve.length; i++)
		{
			sAnim += "new Keyframe(" + curve[i].time + "f, " + curve[i].value + "f, "
				+ curve[i].inTangent + "f, " + curve[i].outTangent + "f)";

			if (i < curve.length - 1) { sAnim += ", "; }
		}
		return "AnimationCurve customAnimationCurve = new AnimationCurve( " + sAnim + " );";
	}

	/// <summary>
	/// Removes up to iCount entries from the end, destroying each non-null object; iCount 0 means
	/// all. With 5 items and iCount 2, indexes 4 and 3 are removed and three remain.
	/// </summary>
	public static void RemoveListByCount(ref List<GameObject> ListObj, int iCount = 0)
	{
		int iC = 0;
		if (iCount == 0) iCount = ListObj.Count;

		for (int index = ListObj.Count - 1; index > -1; index--)
		{
			if (iC >= iCount) break;

			if (ListObj[index] != null)
				Destroy(ListObj[index]);
			ListObj.RemoveAt(index);
			iC++;
		}
	}
	#endregion

	#region ani_setting
	/// <summary>
	/// SetTrigger(int) takes a parameter hash id; SetFloat with a damp time and deltaTime moves
	/// Forward toward the value over several frames.
	/// </summary>
	void ref_anim_trigger()
	{
		Animator animator = GetComponent<Animator>();
		int id = 0;
		animator.SetTrigger(id);
		if (animator.GetCurrentAnimatorStateInfo(0).IsName("노드이름"))
		{
			print("ground");
		}

		float forward_x = 0.1f;
		float smoothness = 0.1f;
		float delay = Time.deltaTime;
		animator.SetFloat("Forward", forward_x, smoothness, delay);
	}
	/// <summary>
	/// Compares the layer-0 state's fullPathHash with hashed "Layer.State" paths. With speedPercent
	/// 1, Walk gives max(1, 2) = 2 and Run gives max(1, 0.67) = 1. The Idle test is followed by a
	/// separate if, so Idle also reaches the final else and is set to 1 again.
	/// </summary>
	void ref_anim_speed()
	{
		Animator animator = GetComponent<Animator>();
		float speedPercent = 1;
		AnimatorStateInfo currentState = animator.GetCurrentAnimatorStateInfo(0);
		if (currentState.fullPathHash == Animator.StringToHash("Base Layer.Idle"))
		{
			animator.speed = 1;
		}
		if (currentState.fullPathHash == Animator.StringToHash("Base Layer.Walk"))
		{
			animator.speed = Math.Max(1, (speedPercent + 1));
		}
		else if (currentState.fullPathHash == Animator.StringToHash("Base Layer.Run"))
		{
			animator.speed = Math.Max(1, ((speedPercent - 2) / 3 + 1));
		}
		else
		{
			animator.speed = 1;
		}
	}
	void ref_anim_runtime()
	{
		GameObject _myGameObject = this.gameObject;
		Animator anim = _myGameObject.GetComponent<Animator>();
		// Resources.Load only searches Resources folders; a missing path gives null, which leaves
		// the Animator with no controller.
		anim.runtimeAnimatorController = Resources.Load("path_to_your_controller") as RuntimeAnimatorController;
	}
	#endregion

	#region UI
	// Tag로 부모 찾기
	static public GameObject FindParentWithTag(GameObject childObject, string tag)
	{
		// Walks up from the child's parent, never testing the child itself, and returns the
		// nearest ancestor with the tag, or null after reaching the root.
		Transform t = childObject.transform;
		while (t.parent != null)
		{
			if (t.parent.tag == tag)
			{
				return t.parent.gameObject;
			}
			t = t.parent;
		}
		return null; // Could not find a parent with given tag.
	}
	/// <summary>
	/// Same upward walk, returning the nearest ancestor that carries a T.
	/// </summary>
	static public GameObject FindParentWithComponent<T>(GameObject childObject) where T : Component
	{
		Transform t = childObject.transform;
		while (t.parent != null)
		{
			if (t.parent.GetComponent<T>() != null)
			{
				return t.parent.gameObject;
			}
			t = t.parent;
		}
		return null; // Could not find a parent with given component.
	}

	/// <summary>
	/// Finds the nearest ancestor CanvasScaler and returns its reference resolution; with none
	/// found it logs a message, and reading the component on the next line then throws.
	/// </summary>
	public Vector2 GetRefResolutionByParent(GameObject GoParent)
	{
		GameObject goCanvasScaler = FindParentWithComponent<CanvasScaler>(GoParent);
		if (goCanvasScaler == null)
		{
			LogColor("CanvasScaler null!!");
		}

		var csCSParent = goCanvasScaler.GetComponent<CanvasScaler>();
		return new Vector2(csCSParent.referenceResolution.x, csCSParent.referenceResolution.y);
	}

	/// <summary>
	/// Projects a screen point onto the canvas rectangle's plane in world space; when the ray
	/// misses that plane the out value is zero and is returned as is.
	/// </summary>
	static public Vector3 GetPosWoldFromLocalUI(Vector2 screenPos, Camera m_Parent_Camera, Canvas m_Parent_Canvas)
	{
		RectTransform sc = m_Parent_Canvas.GetComponent<RectTransform>();
		Vector3 desiredWorldPoint = Vector3.zero;
		bool blocal = RectTransformUtility.ScreenPointToWorldPointInRectangle(sc, screenPos, m_Parent_Camera, out desiredWorldPoint);
		if (blocal)
		{
			// UI 좌표를 World 좌표로 변경
		}
		return desiredWorldPoint;
	}

	/// <summary>
	/// Gives the point in rect's local space; cam should be null for a Screen Space Overlay canvas.
	/// </summary>
	Vector2 GetPosAnchoredLocal(Vector2 pixelv, Camera cam, RectTransform rect)
	{
		Vector2 myPosition = new Vector2(0.0f, 0.0f);								// Destination Set
		bool blocal = RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, pixelv, cam, out myPosition);
		if (blocal)
		{
			// UI 좌표를 Local 좌표로 변경
		}
		return myPosition;
	}

	/// <summary>
	/// Same conversion for a screen x at y 0, the bottom edge of the screen.
	/// </summary>
	Vector2 GetPosAnchoredLocalx(float x, Camera cam, RectTransform rect)
	{
		Vector2 ps = new Vector2(x, 0.0f); //< Value to pass
		Vector2 po = new Vector2(0.0f, 0.0f);							// Destination Set
		bool blocal = RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, ps, cam, out po);
		if (blocal)
		{
			// UI 좌표를 Local 좌표로 변경
		}
		return po;
	}

	/// <summary>
	/// Divides both sides by their greatest common divisor, found with Euclid's loop: 1920x1080
	/// gives gcd 120 and a 16:9 ratio, which is logged in cyan. A zero side ends the loop at once
	/// with the other side as divisor, and both sides zero divide by zero.
	/// </summary>
	public static Vector2 getApectSize(int xSize = 1920, int ySize = 1080)
	{
		int a, b, t, xr, yr, r;
		int x = xSize;
		int y = ySize;

		if (x < y)
		{
			a = x;
			b = y;
		}
		else
		{
			a = y;
			b = x;
		}
		while (a % b != 0)
		{
			t = a % b;
			a = b;
			b = t;
		}
		r = b;   // gcd
		xr = x / r;
		yr = y / r;
		csUtil.LogColor("" + xSize + "," + ySize + "==" + xr + ":" + yr);
		return new Vector2(xr, yr);
	}

	public int modInt(int anyNumber, int divNumber)
	{
		// For example (-8 % 7 + 7) % 7 gives 6; a divNumber of 0 throws DivideByZeroException.
		return ((anyNumber % divNumber) + divNumber) % divNumber;
		// 기본 % 연산은 음수 % 양수의 결과가 음수가 되는 문제가 있다.
		// 예를 들면 "-8 % 7" 은 "-1" 이 된다.
		// 이 문제를 해결하기 위해 대체 수식을 modInt로 만들었다.
	}
	#endregion

	#region for PC portrait
	/// <summary>
	/// Only the Windows standalone player is switched to a fixed windowed portrait size; other
	/// platforms are left unchanged.
	/// </summary>
	public static void SetPortraitWithPC()
	{
		if (Application.platform == RuntimePlatform.WindowsPlayer)
		{
			Screen.SetResolution(507, 900, false);
		}
	}
	#endregion

	#region Basic_UIEvent_ButtonClickCall
	/// <summary>
	/// Throws if go has no Button, because GetComponent then returns null.
	/// </summary>
	public static void buttonInteractiveOn(GameObject go)
	{
		go.GetComponent<Button>().interactable = true;

	}
	public static void buttonInteractiveOff(GameObject go)
	{
		go.GetComponent<Button>().interactable = false;
	}

	#endregion

	#region PlayerPref basefunc

	/// <summary>
	/// Saves right after setting, so each call flushes PlayerPrefs to storage.
	/// </summary>
	public static void saveStringToPref(string sName, string sComment)
	{
		if (isEd && logOn)
		{
			print("save " + sName + ": " + sComment);
		}
		PlayerPrefs.SetString(sName, sComment);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Returns "vacant" for a missing key; the list parsers below turn that into no items and a
	/// remain of "vacant".
	/// </summary>
	public static string loadToStringFromPref(string sName)
	{
		string val = (PlayerPrefs.HasKey(sName)) ? PlayerPrefs.GetString(sName) : "vacant";
		if (isEd && logOn)
		{
			print("load " + sName + ": " + val);
		}
		return val;
	}

	/// <summary>
	/// Regex.Split treats partition as a pattern. Every piece but the last is an item, and the
	/// piece after the final delimiter is returned as remain: "3&lt;i&gt;5&lt;i&gt;" gives 3 and 5
	/// with an empty remain, while "3&lt;i&gt;5" gives only 3 with remain "5". Items are appended;
	/// the list is not cleared.
	/// </summary>
	public static void parsingFromStringToIntList_pref(string data, string partition, ref List<int> list, out string remain)
	{
		string[] belrovikDataSets = Regex.Split(data, partition);
		remain = belrovikDataSets[(belrovikDataSets.Length - 1)];
		for (var i = 0; i < belrovikDataSets.Length - 1; i++)
		{
			var aa = int.Parse(belrovikDataSets[i]);
			list.Add(aa);
		}
	}

	/// <summary>
	/// Same split, with items parsed by float.Parse under the current culture.
	/// </summary>
	public static void parsingFromStringToFloat_pref(string data, string partition, ref List<float> list, out string remain)
	{
		string[] belrovikDataSets = Regex.Split(data, partition);
		remain = belrovikDataSets[(belrovikDataSets.Length - 1)];

		for (var i = 0; i < belrovikDataSets.Length - 1; i++)
		{
			var aa = float.Parse(belrovikDataSets[i]);
			list.Add(aa);
		}
	}

	/// <summary>
	/// Same split, with items kept as text.
	/// </summary>
	public static void parsingFromStringToString_pref(string data, string partition, ref List<string> list, out string remain)
	{
		string[] belrovikDataSets = Regex.Split(data, partition);
		remain = belrovikDataSets[(belrovikDataSets.Length - 1)];
		for (var i = 0; i < belrovikDataSets.Length - 1; i++)
		{
			list.Add(belrovikDataSets[i]);
		}
	}

	/// <summary>
	/// Each item is split again on "&lt;f&gt;" into r, g, b and a in that order; fewer than four
	/// parts throws IndexOutOfRangeException.
	/// </summary>
	public static void parsingFromStringToColor_pref(string data, string partition, ref List<Color> list, out string remain)
	{
		string[] belrovikDataSets = Regex.Split(data, partition);
		remain = belrovikDataSets[(belrovikDataSets.Length - 1)];
		for (var i = 0; i < belrovikDataSets.Length - 1; i++)
		{
			Color color = new Color();
			string[] belrovikDatasetsTemp = Regex.Split(belrovikDataSets[i], "<f>");
			for (var j = 0; j < 4; j++)
			{
				color[j] = float.Parse(belrovikDatasetsTemp[j]);
			}
			list.Add(color);
		}
	}

	// Vector2 = {x,y}
	public static void parsingFromPrefToVector2(string data, string partition, ref List<Vector2> list, out string remain)
	{
		// Each item's "<f>" parts fill x and then y; any further parts are ignored.
		string[] datasets = Regex.Split(data, partition);
		remain = datasets[(datasets.Length - 1)];
		for (var i = 0; i < datasets.Length - 1; i++)
		{
			Vector2 val = new Vector2();
			string[] datasetsTemp = Regex.Split(datasets[i], "<f>");
			for (var j = 0; j < 2; j++)
			{
				val[j] = float.Parse(datasetsTemp[j]);
			}
			list.Add(val);
		}
	}

	// Vector3 = {x,y,z}
	public static void parsingFromPrefToVector3(string data, string partition, ref List<Vector3> list, out string remain)
	{
		// Each item's "<f>" parts fill x, y and z in order; fewer than three parts throws
		// IndexOutOfRangeException.
		string[] datasets = Regex.Split(data, partition);
		remain = datasets[(datasets.Length - 1)];
		for (var i = 0; i < datasets.Length - 1; i++)
		{
			Vector3 val = new Vector3();
			string[] datasetsTemp = Regex.Split(datasets[i], "<f>");
			for (var j = 0; j < 3; j++)
			{
				val[j] = float.Parse(datasetsTemp[j]);
			}
			list.Add(val);
		}
	}

	/// <summary>
	/// Writes each value followed by "&lt;i&gt;", the format parsingFromStringToIntList_pref reads
	/// back in full with an empty remain; an empty list gives an empty string.
	/// </summary>
	public static string convertToStringFromIntList_pref(ref List<int> list)
	{
		string belrovikTxt = string.Empty;
		for (var i = 0; i < list.Count; i++)
		{ belrovikTxt = belrovikTxt + list[i].ToString() + "<i>"; }
		return belrovikTxt;
	}

	/// <summary>
	/// Saves under one key and loads from another; a missing key loads as "vacant", which parses to
	/// an empty list.
	/// </summary>
	void ref_Pref()
	{
		List<int> listInput1 = new List<int>();
		for (int i = 0; i < 12; i++) { listInput1.Add(UnityEngine.Random.Range(0, 10)); }
		// # Saving Array of "int[]" for Pref
		string listinputtxt = convertToStringFromIntList_pref(ref listInput1);
		print(listinputtxt);

		saveStringToPref("stage_" + 234.ToString(), listinputtxt);

		// # Loading Array Into "int[]" for Pref
		string listloadtxt = loadToStringFromPref("stage_" + 211.ToString());
		List<int> listLoad = new List<int>();
		string str = string.Empty;
		parsingFromStringToIntList_pref(listloadtxt, "<i>", ref listLoad, out str);
		print(convertStringByList(listLoad));
	}
	#endregion

	#region UI_Listener_Button_Toggle_Option
	/// <summary>
	/// The lambda captures idx, so clickButton receives 0 on every click.
	/// </summary>
	void Start_ListenerButton()
	{
		// Get the GameObject's UI Button component
		// and assign it to the button variable.
		Button button = GetComponent<Button>();
		int idx = 0;
		// Add an OnClick listener to the button
		// Calls the clickButton function when the button
		// is clicked.
		button.onClick.AddListener(() => clickButton(idx));
	}

	void clickButton(int idx)
	{
	}

	void Destroy_ListenerButton()
	{
		// Get the GameObject's UI Button component
		// and assign it to the button variable.
		Button button = GetComponent<Button>();
		int idx = 0;

		// Remove the OnClick listener
		button.onClick.RemoveListener(() => clickButton(idx));
	}

	/// <summary>
	/// The listener forwards the toggle's new isOn value to clickToggle.
	/// </summary>
	void Start_ListenerToggle()
	{
		// Get the GameObject's UI Toggle component.
		Toggle toggle = GetComponent<Toggle>();

		// Add an OnValueChanged listener to the toggle.
		// Calls the clickToggle function when the toggle
		// is clicked.
		toggle.onValueChanged.AddListener((value) => clickToggle(value));
	}

	// This function runs when the toggle is clicked.
	void clickToggle(bool val)
	{
	}

	void Destroy_ListenerToggle()
	{
		// Get the GameObject's UI Toggle component
		Toggle toggle = GetComponent<Toggle>();

		// Remove the OnValueChanged listener
		bool value = true;
		// RemoveAllListeners clears only listeners added from script; ones set up in the Inspector
		// stay attached.
		toggle.onValueChanged.RemoveAllListeners();
		if (Debug.isDebugBuild) { Debug.Log("deb: " + value + ", "); }
	}

	/// <summary>
	/// Replaces the field's onEndEdit event with a fresh SubmitEvent holding submitText, so script
	/// listeners added to the old event no longer fire.
	/// </summary>
	void Start_ListenerInputField()
	{
		InputField input = GetComponent<InputField>();

		InputField.SubmitEvent se = new InputField.SubmitEvent();
		se.AddListener(submitText);

		input.onEndEdit = se;
	}

	// This function runs when the user is done editing the
	// input field.
	void submitText(string arg0)
	{
		print(arg0);
	}

	void Destroy_ListenerInputField()
	{
		// Get the GameObject's UI InputField component
		InputField input = GetComponent<InputField>();

		// Remove the OnEndEdit listener
		string value = string.Empty;
		input.onEndEdit.RemoveAllListeners();
		if (Debug.isDebugBuild) { Debug.Log("deb: " + value + ", "); }
	}

	/// <summary>
	/// The listener forwards the slider's new value to clickSlider.
	/// </summary>
	void Start_ListenerSlider()
	{
		// Get the GameObject's UI Slider component.
		Slider slider = GetComponent<Slider>();

		// Add an OnValueChanged listener to the slider.
		// Calls the clickSlider function when the slider is
		// moved
		slider.onValueChanged.AddListener((value) => clickSlider(value));
	}

	// This function runs when the slider is moved.
	void clickSlider(float val)
	{
	}

	/// <summary>
	/// As with the toggle, only script-added listeners are removed.
	/// </summary>
	void Destroy_ListenerSlider()
	{
		// Get the GameObject's UI Slider component.
		Slider slider = GetComponent<Slider>();
		bool value = true;
		// Remove the OnValueChanged listener
		slider.onValueChanged.RemoveAllListeners();
		if (Debug.isDebugBuild) { Debug.Log("deb: " + value + ", "); }
	}
	#endregion

	#region StopWatch & Time / DataTime / Elapsed func
	/// <summary>
	/// Times 1000 print calls with a Stopwatch, round-trips the elapsed TimeSpan through its string
	/// form, then compares a fixed parsed DateTime with now and builds a days, hours, minutes and
	/// seconds message when that time lies ahead.
	/// </summary>
	void Start_stopwatch()
	{
		// # method of API - stopwatch(System.Diagnostics namespace 포함)
		System.Diagnostics.Stopwatch stopWatch = new Stopwatch();

		stopWatch.Start();
		for (int i = 0; i < 1000; i++) { print(i); }
		if (stopWatch.IsRunning) stopWatch.Stop();
		TimeSpan ts = stopWatch.Elapsed;
		stopWatch.Reset();

		// Format and display the TimeSpan value.
		string elapsedTime = ts.ToString();
		ts = System.TimeSpan.Parse(elapsedTime);
		print("TimeSpan:" + ts.ToString() + ", " + elapsedTime);

		DateTime myDateTime = DateTime.Parse("2008-05-01T07:34:42-5:00");
		print(myDateTime);

		// # method of API - DateTime structure(using System; 포함)
		TimeSpan remainTimeSpan = myDateTime.Subtract(DateTime.Now);
		// Now minus now is close to zero, so the comparison asks whether the target time is still
		// in the future.
		TimeSpan keepSpan = DateTime.Now.Subtract(DateTime.Now);

		string toActive;

		if (remainTimeSpan.CompareTo(keepSpan) > 0)
		{
			toActive = (remainTimeSpan.Days + "일 " +
				remainTimeSpan.Hours + "시간 " +
				remainTimeSpan.Minutes + "분 " +
				remainTimeSpan.Seconds + "초 남았습니다.");
		}
		else { toActive = myDateTime.ToString(); }
		if (Debug.isDebugBuild) { Debug.Log("deb: " + toActive + ", "); }
	}

	/// <summary>
	/// Shared scratch value for the static time helpers, overwritten on every call.
	/// </summary>
	static TimeSpan _timeSpan;
	/// <summary>
	/// Formats seconds as mm:ss from the Minutes and Seconds parts only: 125.7 gives "02:05", and
	/// 3725 also gives "02:05" because the hour is dropped.
	/// </summary>
	public static string getTimeStringFromFloat(float timerRemain)
	{
		_timeSpan = System.TimeSpan.FromSeconds(timerRemain);
		return string.Format("{0:D2}:{1:D2}", _timeSpan.Minutes, _timeSpan.Seconds);
	}

	public static float getTimeFloatFromTimeSpan(System.TimeSpan tspan)
	{
		return (float)tspan.TotalSeconds;
	}

	/// <summary>
	/// Parses TimeSpan text such as "00:01:30" to 90 seconds; text TimeSpan.Parse cannot read
	/// throws FormatException.
	/// </summary>
	public static float getTimeFloatFromString(string stime)
	{
		_timeSpan = System.TimeSpan.Parse(stime);
		return (float)_timeSpan.TotalSeconds;
	}
	#endregion

	#region struct
	/// <summary>
	/// A value type, so array elements are copied on read; asrAttrA starts with three default
	/// entries whose structName is null.
	/// </summary>
	public struct srBlock1
	{
		public string structName;
		public bool bX, bY;
	}

	public static srBlock1[] asrAttrA = new srBlock1[3];
	public static srBlock1[] asrAttrB = {
		new srBlock1 { bX = true, bY = true }, new srBlock1 { bX = true, bY = true } };
	#endregion

	public class cComparfloat
	{
		public int iVal { get; set; }
		public float fVal { get; set; }
	}

	//#Comparer_Sort
	public class floatDescendingSorter : IComparer<cComparfloat>
	{
		/// <summary>
		/// Returns -1 when x.fVal is smaller, so List.Sort puts smaller values first, and equal
		/// values compare as 0.
		/// </summary>
		public int Compare(cComparfloat x, cComparfloat y)
		{
			if (x.fVal < y.fVal) { return -1; }
			else if (x.fVal.Equals(y.fVal)) { return 0; }
			else { return 1; }
		}
	}
	/// <summary>
	/// Compares GameObject names case-insensitively for non-generic sorts such as Array.Sort with
	/// an IComparer; arguments that are not GameObjects throw InvalidCastException.
	/// </summary>
	public class nameSorter : IComparer
	{
		int IComparer.Compare(System.Object x, System.Object y)
		{
			return (new CaseInsensitiveComparer()).Compare(((GameObject)x).name, ((GameObject)y).name);
		}
	}

	public class Tile
	{
	}

	/// <summary>
	/// initTestMap calls the supplied delegate once for cell (1, 1, 1) and logs the tile it
	/// returns.
	/// </summary>
	public class GridMap : MonoBehaviour
	{
		/// <summary>
		/// Maps a grid cell to a tile, or to null for an empty cell.
		/// </summary>
		public delegate Tile MapPosToPrefab(int x, int y, int z);

		public void initTestMap(Vector3 mapSize, MapPosToPrefab function, Vector3 tileSize)
		{
			int x = 1, y = 1, z = 1;
			Tile tempPrefab = function(x, y, z);
			if (Debug.isDebugBuild) { Debug.Log("deb: " + x + ", " + y + ", " + z + ", " + tempPrefab); }
		}
	}

	/// <summary>
	/// Hands its own mapToTile to GridMap through a lambda, so cells are decided from a Perlin
	/// height field.
	/// </summary>
	public class LevelGenerator : MonoBehaviour
	{
		Vector3 size = new Vector3();
		Vector3 tileSize = new Vector3();
		float ruffness, seed, amplitude;
		GridMap map = new GridMap();

		public void instantiate()
		{
			map.initTestMap(size, (x, y, z) => {
				return mapToTile(x, y, z);
			}, tileSize);
		}

		public Tile mapToTile(int x, int y, int z)
		{
			// Samples Perlin noise at the scaled, seeded cell position divided by size; a cell is
			// filled when z is at or below noise times amplitude, e.g. noise 0.6 with amplitude 10
			// fills z from 0 to 6.
			Vector2 perlinXY = new Vector2(x, y) * ruffness + new Vector2(seed, seed);
			float perin = Mathf.PerlinNoise(perlinXY.x / size.x, perlinXY.y / size.y);
			Tile tile = new Tile();
			if (z <= perin * amplitude) return tile;
			return null;
		}
	}

	/// <summary>
	/// Holds a callback set by its owner and calls it from Update when fire is requested; with no
	/// callback set, nothing happens.
	/// </summary>
	public class AimController : MonoBehaviour
	{
		private Action mFireDelegate;

		public void SetFireDelegate(Action a)
		{
			mFireDelegate = a;
		}

		void AttemptToFire()
		{
			if (mFireDelegate != null)
				mFireDelegate();
		}

		void Update()
		{
			bool fireClicked = true;
			if (fireClicked) { AttemptToFire(); }
		}
	}

	/// <summary>
	/// Wires OnBlockFired into a new AimController, so each shot marks a block in flight and hides
	/// the instructions.
	/// </summary>
	public class PlayGui
	{
		bool mBlockInFlight = false;
		bool mShowInstructions = false;

		void SetupObjects(bool canPlay)
		{
			GameObject mAimer = new GameObject();
			mAimer.AddComponent<AimController>().SetFireDelegate(OnBlockFired);
		}

		void OnBlockFired()
		{
			mBlockInFlight = true;
			mShowInstructions = false;
			if (Debug.isDebugBuild) { Debug.Log("deb: " + mBlockInFlight + ", " + mShowInstructions + ", "); }
		}
	}
}
