using UnityEngine;

namespace Goon.Prototype
{
	/// <summary>
	/// Has empty Start and Update methods and does nothing.
	/// </summary>
	[AddComponentMenu("Goon/Prototype/ProtoScoreMan")]
	public class ProtoScoreMan : MonoBehaviour
	{
		// Use this for initialization
		void Start ()
		{
		
		}
	
		// Update is called once per frame
		void Update ()
		{
		
		}
	}
}
