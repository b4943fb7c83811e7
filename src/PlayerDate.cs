/*
 * Declares an empty MonoBehaviour with no state or behaviour of its own.
 */
using UnityEngine;

public class PlayerDate : MonoBehaviour {

}
