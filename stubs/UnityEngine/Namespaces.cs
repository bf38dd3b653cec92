// A stand-in for the Unity engine: namespaces that the game's files import but use nothing from.

namespace UnityEngine.UI
{
	// Placeholder: a namespace needs a type to exist.
	internal class Placeholder
	{
	}
}

namespace UnityEngine.SceneManagement
{
	// Placeholder: a namespace needs a type to exist.
	internal class Placeholder
	{
	}
}

namespace UnityEngine.SocialPlatforms
{
	// Placeholder: a namespace needs a type to exist.
	internal class Placeholder
	{
	}
}
