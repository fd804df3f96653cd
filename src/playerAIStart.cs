using UnityEngine;

/// <summary>
/// The hero's AI in the demo cutscene; cutscene switches it on once Camera2 is live.
/// </summary>
public class playerAIStart : MonoBehaviour {
}
