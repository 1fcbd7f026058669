// Stand-ins for outside code the scripts call: Unity's Standard Assets (the first-person controller
// and the depth-of-field image effect, plain components here) and UnityScript's parseInt.
namespace UnityStandardAssets.Characters.FirstPerson
{
	public class FirstPersonController : UnityEngine.MonoBehaviour { }
}

namespace UnityStandardAssets.ImageEffects
{
	public class DepthOfFieldDeprecated : UnityEngine.MonoBehaviour { }
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(string value) => int.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
	}
}
