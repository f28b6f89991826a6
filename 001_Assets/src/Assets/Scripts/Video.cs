/*
 * Declares Video, a MonoBehaviour component with no fields or methods.
 */
using UnityEngine;

public class Video : MonoBehaviour {
}
