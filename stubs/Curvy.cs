// Stand-in for the Curvy spline package's FollowSpline: a Behaviour and nothing more, since
// there are no splines here and the targets stay where they are placed.
using UnityEngine;

namespace FluffyUnderware.Curvy
{
	public class FollowSpline : MonoBehaviour { }
}
