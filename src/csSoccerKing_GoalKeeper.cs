/*
 * Plays goalkeeper animator states: reset goes back to "stand" and playRandom picks one of eight
 * punch states. Update lets the Inspector toggles trigger the same actions once each, clearing
 * each toggle after use.
 */
using UnityEngine;

public class csSoccerKing_GoalKeeper : MonoBehaviour {
	Animator _animator;
	string[] _namesL = new string[]{"punch_6L", "punch_7L", "punch_8L", "punch_9L"};
	string[] _namesR = new string[]{"punch_6R", "punch_7R", "punch_8R", "punch_9R"};
	[Header("---테스트")]
	public bool useReset;
	public bool usePunch;
	// Use this for initialization
	void Start () {
		_animator = gameObject.GetComponent<Animator>();
	}

	public void reset()
	{
		_animator.Play("stand");
	}

	public void playRandom()
	{
		// Random.Range with int bounds excludes the upper bound, so the side is 0 or 1 and the
		// index is 0 to 3, matching the four names in each array.
		bool randomR = (Random.Range(0, 2) == 0) ? true : false;
		int randomIndex = Random.Range(0, 4);
		
		if(randomR)
		{
			_animator.Play(_namesR[randomIndex]);
		}
		else
		{
			_animator.Play(_namesL[randomIndex]);
		}
	}
	// Update is called once per frame
	void Update () {
		if(useReset)
		{
			_animator.Play("stand");
			useReset = false;
		}

		if(usePunch)
		{
			bool randomR = (Random.Range(0, 2) == 0) ? true : false;
			int randomIndex = Random.Range(0, 4);
			
			if(randomR)
			{
				_animator.Play(_namesR[randomIndex]);
			}
			else
			{
				_animator.Play(_namesL[randomIndex]);
			}

			usePunch = false;
		}
	}
}
