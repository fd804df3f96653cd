using System.IO;
using UnityEngine;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays a level through the example's session, as a player types the commands.</summary>
static class Game {
	static StringWriter output;

	public static string Play(string level, params string[] commands) {
		output = new StringWriter();
		Session.Start(level, output);
		return output + Then(commands);
	}

	public static string Then(params string[] commands) {
		var start = output.GetStringBuilder().Length;
		foreach (var c in commands) Session.Run(c, output);
		return output.ToString().Substring(start);
	}

	public static T Script<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }
	public static void JeepTo(string jeep, float z) { GameObject.Find(jeep).transform.position = new Vector3(-9.035055f, 2, z); }
	public static Vector3 At(string name) { return GameObject.Find(name).transform.position; }
}
