using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the objects the map shows, and takes eaten ones off it.
/// </summary>
public class MapHandler : MonoBehaviour {

	public static MapHandler Instance;

	public List<GameObject> mg_mapObjects = new List<GameObject>();

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Removes _obj from the map, or the map entry that holds it when _obj is a child of that entry
	/// (the eaten collider often sits under the object the map shows).
	/// </summary>
	public void CheckForDestroyedObjects(GameObject _obj)
	{
		if (_obj == null)
			return;

		if (mg_mapObjects.Remove(_obj))
		{
			Debug.Log("Removed from map: " + _obj.name);
			return;
		}

		Transform _holder = _obj.transform.parent;
		while (_holder != null)
		{
			if (mg_mapObjects.Remove(_holder.gameObject))
			{
				Debug.Log("Removed from map: " + _holder.gameObject.name);
				return;
			}
			_holder = _holder.parent;
		}
	}
}
