using UnityEngine;

/// <summary>
/// The hero's aiming; gameUI1 switches it off while a pause or end screen is up and on again on resume.
/// </summary>
public class HeroAiming : MonoBehaviour {
}
