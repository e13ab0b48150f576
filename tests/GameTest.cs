using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so tests run one at a time, each from a fresh start.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Puts every static of the game, the stand-ins and the host back as it was at first load, then
/// starts the game on SplashScene with the settings loaded, as the host does.
/// </summary>
public abstract class GameTest
{
	static readonly List<(FieldInfo field, object value)> initial = Statics ().Where (f => !f.IsInitOnly)
		.Select (f => (f, f.GetValue (null))).ToList ();

	protected GameTest ()
	{
		foreach (object value in Statics ().Where (f => f.IsInitOnly).Select (f => f.GetValue (null))) {
			(value as IList)?.Clear ();
			(value as IDictionary)?.Clear ();
		}
		foreach ((FieldInfo field, object value) in initial)
			field.SetValue (null, value);
		Game.Start ();
	}

	static IEnumerable<FieldInfo> Statics ()
	{
		return new[] { typeof (PlayerManagment), typeof (UnityEngine.Object), typeof (Game) }
			.SelectMany (t => t.Assembly.GetTypes ())
			.Where (t => !t.IsGenericTypeDefinition && !t.Name.Contains ('<'))
			.SelectMany (t => {
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor (t.TypeHandle);
				return t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			})
			.Where (f => !f.IsLiteral);
	}

	protected static string Run (params string[] commands)
	{
		return string.Join ("\n", commands.Select (Game.Run));
	}

	protected static GameObject Find (string name)
	{
		return Engine.Find (name);
	}

	protected static T Get<T> (string name)
	{
		return Find (name).GetComponent<T> ();
	}

	protected static int Painted (string image)
	{
		return Game.Painted (Get<UnityEngine.UI.Image> (image).sprite.texture);
	}

	protected static bool Logged (string text)
	{
		return Debug.Logged.Any (l => l.Contains (text));
	}

	/// <summary>The splash pop-up that the settings' update check raised, answered "skip".</summary>
	protected static void SkipUpdate ()
	{
		Run ("call CustomPopUpScript CustomPopUpButtonClick 2");
	}
}
