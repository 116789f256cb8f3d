// Stand-in for the game engine (UnityEngine): Screen, GUI, Input, Gizmos, Debug, Application and the script attributes.
using System;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	// Immediate-mode GUI: nothing is drawn; Button is true in the OnGUI pass when the host's click is inside its rect.
	public static class GUI
	{
		internal static Vector2? click;
		internal static bool inOnGUI;

		public static bool Button(Rect position, string text) { return inOnGUI && click.HasValue && position.Contains(click.Value); }
		public static void Box(Rect position, string text) { }
	}

	// Objects of every loaded scene, inactive ones too.
	public static class Resources
	{
		public static T[] FindObjectsOfTypeAll<T>() where T : Object { return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<T>(Object.FindObjectsOfType(typeof(T), true))); }
	}

	// The pointer, set by the host (EngineHost.Press / Release).
	public static class Input
	{
		public static Vector3 mousePosition;
	}

	// Editor drawing only: does nothing here.
	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius) { }
	}

	// Printed through the host log.
	public static class Debug
	{
		public static void Log(object message) { EngineHost.Log("[log] " + message); }
		public static void LogError(object message) { EngineHost.Log("[error] " + message); }
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		// At the end of this frame the scene is unloaded and the host's SceneLoader builds the named one; a name
		// the host has not (EngineHost.HasScene) logs an error and the scene stays.
		public static void LoadLevel(string name) { Loop.levelToLoad = name; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute
	{
		public readonly float min, max;
		public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	// AddComponent adds these first when they are missing.
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
	}
}
