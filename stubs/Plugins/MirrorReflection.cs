// Stand-in for the MirrorReflection water/floor reflection asset: a component whose presence
// PartQual checks. It renders nothing.
using UnityEngine;

public class MirrorReflection : MonoBehaviour
{
}
