/*
 * Declares a plain MonoBehaviour whose Start and Update hooks do nothing when Unity calls them.
 */
using UnityEngine;
public class ScareSheeple : MonoBehaviour
{
	void Start () {
	}

	void Update () {
	}
}
