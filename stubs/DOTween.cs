// Stand-in for DOTween (not DOTween): the path component, which the level only holds.
using UnityEngine;

namespace DG.Tweening {
	/// <summary>
	/// An empty component in this stub, whereas DOTween's moves its object along a path.
	/// </summary>
	public class DOTweenPath : MonoBehaviour {
	}
}
