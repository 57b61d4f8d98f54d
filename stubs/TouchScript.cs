// Stand-in for the touch library: only its three namespaces, which the scripts name and don't use.
namespace TouchScript
{
	/// <summary>Placeholder so the namespace exists.</summary>
	public class TouchManager { }
}

namespace TouchScript.Gestures
{
	/// <summary>Placeholder so the namespace exists.</summary>
	public class Gesture { }
}

namespace TouchScript.Hit
{
	/// <summary>Placeholder so the namespace exists.</summary>
	public class TouchHit { }
}
