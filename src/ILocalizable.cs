/*
 * Contract for objects that report the key used to look up their localized text.
 */
using UnityEngine;

public interface ILocalizable {
	string GetLocalizeKey();
}
