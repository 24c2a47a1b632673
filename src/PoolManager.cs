using UnityEngine;
using System.Collections.Generic;

public class PoolManager : MonoBehaviour {
	
	public GameObject[] mg_particlePrefabs;
	
	private Dictionary<string,GameObject> poolDictionary = new Dictionary<string, GameObject>();
	// Use this for initialization
	void Start () {
		InitialPoolSetUp();
	}
	
	//Called Once To Setup Pool System
	public void InitialPoolSetUp() {
		foreach (GameObject part in mg_particlePrefabs) {
			// Dictionary.Add throws on a repeated key, so two prefabs with the same name stop
			// setup at the duplicate; a null entry fails on part.name.
			poolDictionary.Add(part.name,part);
		}
	}
	
	public void InitialInstantiateCall() {
		
	}
}
