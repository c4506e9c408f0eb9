using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new run of the program would: the statics of the game and the engine as
/// they were first, a fresh engine, PlayerPrefs in memory, the output captured. A test fails if a
/// script threw or logged an error that the test did not expect.
/// </summary>
public abstract class SceneTest : IDisposable
{
	static readonly List<(FieldInfo field, object value)> statics = typeof(CameraController).Assembly.GetTypes()
		.Concat(typeof(Host).Assembly.GetTypes())
		.Where(t => !t.ContainsGenericParameters)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.Select(f => (f, f.GetValue(null))).ToList();

	protected readonly StringWriter output = new StringWriter();

	protected SceneTest()
	{
		foreach ((FieldInfo field, object value) in statics)
			field.SetValue(null, value);
		Host.Reset();
		Host.output = output;
		Playtomic.calls.Clear();
		PlayerPrefs.path = null;
	}

	/// <summary>Starts the level as the program does and runs its first frame.</summary>
	protected static void Start(int level)
	{
		GameScene.Load(level);
		Commands.Frames(1);
	}

	/// <summary>Runs the example's commands, one a line; returns what they printed.</summary>
	protected string Run(params string[] commands)
	{
		StringWriter printed = new StringWriter();
		foreach (string command in commands)
			Commands.Run(command, printed);
		return printed.ToString();
	}

	protected static T Part<T>(string objectName) where T : class
	{
		return GameObject.Find(objectName).GetComponent<T>();
	}

	public virtual void Dispose()
	{
		Assert.Empty(Host.errors);
	}
}
