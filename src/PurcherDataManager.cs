/*
 * Singleton MonoBehaviour that has an empty Start and no other members.
 */
using UnityEngine;


public class PurcherDataManager : Singleton_Mono<PurcherDataManager>{


	void Start () {
	
	}
	
}
