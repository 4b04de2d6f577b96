// Stand-in for Unity's UnityEngine.SocialPlatforms namespace, which two scripts import and use
// nothing from.
namespace UnityEngine.SocialPlatforms
{
	public enum TimeScope { Today, Week, AllTime }
}
