using UnityEngine;

/// <summary>
/// The look-at camera; issnipper is true while it shows the sniper view, and gameplay then skips
/// the muzzle flash.
/// </summary>
public class SmoothLookAt : MonoBehaviour {
	public static bool issnipper;
}
