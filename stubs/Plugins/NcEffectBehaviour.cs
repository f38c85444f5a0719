// Stand-in for the effect package's base class (not the package): the speed hook and its runtime broadcast.
using UnityEngine;

public class NcEffectBehaviour : MonoBehaviour {
	public virtual void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime) {
	}

	// Tells every NcEffectBehaviour of target and its children of a speed change at runtime.
	public static void AdjustSpeedRuntime(GameObject target, float fSpeedRate) {
		foreach (Component component in target.components.ToArray())
			if (component is NcEffectBehaviour effect)
				effect.OnUpdateEffectSpeed(fSpeedRate, true);
		foreach (Transform child in target.transform.children.ToArray())
			AdjustSpeedRuntime(child.gameObject, fSpeedRate);
	}
}
