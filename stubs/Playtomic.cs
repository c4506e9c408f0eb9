// Stand-in for the Playtomic analytics service: records and prints each call, sends nothing.
using System.Collections.Generic;
using UnityEngine;

public static class Playtomic
{
	/// <summary>Every call so far, as "Log.Play()" and the like.</summary>
	public static readonly List<string> calls = new List<string>();

	static void Record(string call)
	{
		calls.Add(call);
		Host.output.WriteLine("Playtomic " + call);
	}

	public static void Initialize(int gameId, string guid, string apiKey)
	{
		Record("Initialize(" + gameId + ", " + guid + ", " + apiKey + ")");
	}

	public static class Log
	{
		public static void View() { Record("Log.View()"); }
		public static void Play() { Record("Log.Play()"); }
		public static void SetReferrer(string referrer) { Record("Log.SetReferrer(" + referrer + ")"); }

		public static void CustomMetric(string name, string group = null)
		{
			Record("Log.CustomMetric(" + name + (group == null ? "" : ", " + group) + ")");
		}

		public static void LevelCounterMetric(string name, int level)
		{
			Record("Log.LevelCounterMetric(" + name + ", " + level + ")");
		}

		public static void LevelAverageMetric(string name, int level, int value)
		{
			Record("Log.LevelAverageMetric(" + name + ", " + level + ", " + value + ")");
		}
	}
}
