// Stand-ins for the small plug-ins the scripts call: 2D Toolkit (tk2d sprites, camera and buttons),
// FingerGestures (drags, fed by the host), GameAnalytics (events printed and kept) and the ObjectPool
// script (a pool kept per prefab).
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public int spriteId { get; private set; }

	public void SetSprite(int newSpriteId)
	{
		spriteId = newSpriteId;
	}
}

public class tk2dCamera : MonoBehaviour
{
}

public class tk2dUIItem : MonoBehaviour
{
}

public class tk2dButton : MonoBehaviour
{
}

public class FingerGestures
{
	public enum SwipeDirection
	{
		Right,
		Left,
		Up,
		Down
	}
}

public class DragGesture
{
	public Vector2 DeltaMove;
}

public class DragRecognizer : MonoBehaviour
{
	public event Action<DragGesture> OnGesture;

	/// <summary>The host feeds one drag of the finger by delta pixels.</summary>
	public void Feed(Vector2 delta)
	{
		if (OnGesture != null)
			OnGesture(new DragGesture { DeltaMove = delta });
	}
}

public static class GA
{
	public static readonly GA_API API = new GA_API();
}

public class GA_API
{
	public readonly GA_Design Design = new GA_Design();
}

public class GA_Design
{
	public readonly List<string> events = new List<string>();

	public void NewEvent(string eventName)
	{
		events.Add(eventName);
		Console.WriteLine("[GA] " + eventName);
	}
}

public static class ObjectPoolExtensions
{
	static readonly Dictionary<Component, List<Component>> pools = new Dictionary<Component, List<Component>>();

	public static void CreatePool<T>(this T prefab) where T : Component
	{
		if (!pools.ContainsKey(prefab))
			pools[prefab] = new List<Component>();
	}
}
