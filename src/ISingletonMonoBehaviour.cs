using UnityEngine;

/// <summary>
/// Internal, so only types in this assembly can implement it.
/// </summary>
internal interface ISingletonMonoBehaviour {
	/// <summary>
	/// if true, the gameobject will be singleton registered
	/// </summary>
	bool isSingletonObject {
		get;
	}

}
