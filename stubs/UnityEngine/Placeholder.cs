namespace UnityEngine { public class MonoBehaviour {} }
namespace UnityEngine.UI {}
namespace UnityEngine.SceneManagement {}
namespace UnityEngine.SocialPlatforms {}
