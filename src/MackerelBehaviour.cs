/*
 * An empty MonoBehaviour; attached, it adds no fields or behaviour.
 */
using UnityEngine;

public class MackerelBehaviour : MonoBehaviour {

}
