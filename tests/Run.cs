using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the example does, one at a time, in a fresh save folder, with
// the game's statics as a new run has them, and reads what the game printed.
public abstract class Run : IDisposable
{
	static readonly List<(FieldInfo field, object value)> fresh = Snapshot();
	readonly string save = Directory.CreateTempSubdirectory().FullName;
	protected readonly StringWriter output = new StringWriter();

	protected Run()
	{
		Console.SetOut(output);
		Application.persistentDataPath = save;
		Restart();
	}

	public void Dispose()
	{
		Directory.Delete(save, true);
	}

	static List<(FieldInfo, object)> Snapshot()
	{
		List<(FieldInfo, object)> statics = new List<(FieldInfo, object)>();
		foreach (Type type in typeof(GameDatas).Assembly.GetTypes())
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsLiteral && !field.IsInitOnly)
					statics.Add((field, Copy(field.GetValue(null))));
		return statics;
	}

	static object Copy(object value)
	{
		return value is Array array ? array.Clone() : value;
	}

	// The game closed and started again on the same save.
	protected static void Restart()
	{
		foreach (var (field, value) in fresh)
			field.SetValue(null, Copy(value));
		Player.Reset();
		Program.Begin();
	}

	protected static void Click(string name)
	{
		Assert.True(Program.Click(name), name + " is not shown");
	}

	protected static void Wait(float seconds)
	{
		Program.Wait(seconds);
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name);
	}

	protected static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<TextMesh>().text;
	}

	protected static string Art(string name)
	{
		return GameObject.Find(name).renderer.material.mainTexture.name;
	}

	protected static bool InputBlocked()
	{
		return MenuController.Instance.collision.GetComponent<BoxCollider>().enabled;
	}

	protected int Printed(string line)
	{
		return Array.FindAll(output.ToString().Split('\n'), l => l.Trim() == line).Length;
	}
}
