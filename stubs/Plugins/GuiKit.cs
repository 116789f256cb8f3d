// Stand-in for the GUI kit (df* types): controls that keep what is set, for the host to print,
// event bindings made by the host (as the kit's scene bindings), tweens, and the GUI manager.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// One scene binding: when the source raises eventName, target's methodName is called.
public class dfEventBinding
{
	public string EventName;
	public Component Target;
	public string MethodName;

	// Calls the method (private too) with the arguments its parameter list asks for, each taken
	// from args by type.
	public void Invoke(object[] args)
	{
		var method = FindMethod(Target.GetType(), MethodName);
		var parameters = method.GetParameters();
		var values = new object[parameters.Length];
		for (int i = 0; i < parameters.Length; i++)
			foreach (var arg in args)
				if (parameters[i].ParameterType.IsInstanceOfType(arg)) { values[i] = arg; break; }
		method.Invoke(Target, values);
	}

	public static MethodInfo FindMethod(System.Type type, string name, System.Type[] parameterTypes = null)
	{
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		for (; type != null; type = type.BaseType)
		{
			var method = parameterTypes == null ? type.GetMethod(name, flags) : type.GetMethod(name, flags, null, parameterTypes, null);
			if (method != null)
				return method;
		}
		return null;
	}

	public static void Raise(List<dfEventBinding> bindings, string eventName, object[] args)
	{
		foreach (var binding in bindings.ToArray())
			if (binding.EventName == eventName)
				binding.Invoke(args);
	}
}

public class dfMouseEventArgs
{
}

public class dfControl : MonoBehaviour
{
	public bool IsVisible = true;
	public bool IsEnabled = true;
	public float Opacity = 1;
	public Color Color = Color.white;
	public Vector3 RelativePosition;
	public float Width;
	public float Height;

	List<dfEventBinding> bindings = new List<dfEventBinding>();

	// This control and every dfControl above it visible, and its object active.
	public bool IsShown
	{
		get
		{
			if (!gameObject.activeInHierarchy)
				return false;
			for (var t = transform; t != null; t = t.parent)
			{
				var control = t.GetComponent<dfControl>();
				if (control != null && !control.IsVisible)
					return false;
			}
			return true;
		}
	}

	public void Bind(string eventName, Component target, string methodName)
	{
		bindings.Add(new dfEventBinding { EventName = eventName, Target = target, MethodName = methodName });
	}

	public void Raise(string eventName, params object[] args)
	{
		dfEventBinding.Raise(bindings, eventName, args);
	}

	// A host tap: MouseDown then Click, each sent as OnMouseDown/OnClick(dfControl, dfMouseEventArgs)
	// to the scripts on this object and then raised to the bindings.
	public void Tap()
	{
		if (!IsShown || !IsEnabled)
			return;
		var args = new dfMouseEventArgs();
		Signal("OnMouseDown", args);
		Raise("MouseDown", this, args);
		Signal("OnClick", args);
		Raise("Click", this, args);
	}

	void Signal(string methodName, dfMouseEventArgs args)
	{
		var parameterTypes = new[] { typeof(dfControl), typeof(dfMouseEventArgs) };
		foreach (var script in gameObject.GetComponents<MonoBehaviour>())
		{
			var method = dfEventBinding.FindMethod(script.GetType(), methodName, parameterTypes);
			if (method != null)
				method.Invoke(script, new object[] { this, args });
		}
	}
}

public class dfPanel : dfControl
{
}

public class dfLabel : dfControl
{
	public string Text = "";
	public float TextScale = 1;
}

public class dfButton : dfControl
{
}

public class dfTextbox : dfControl
{
	public string Text = "";
	public Color TextColor = Color.white;
}

public class dfSlider : dfControl
{
	float current;

	// Raises "ValueChanged" when the value changes.
	public float Value
	{
		get { return current; }
		set
		{
			if (current == value)
				return;
			current = value;
			Raise("ValueChanged", this, value);
		}
	}
}

public class dfSprite : dfControl
{
	public string SpriteName;
}

public class dfSlicedSprite : dfSprite
{
	public float FillAmount = 1;
}

public class dfGUIManager : MonoBehaviour
{
	public float PixelsPerUnit = 1;

	// Plain projection with no camera: world x,y scaled by PixelsPerUnit around the screen centre;
	// GUI y grows downward.
	public Vector3 WorldPointToGUI(Vector3 worldPoint)
	{
		return new Vector3(Screen.width / 2f + worldPoint.x * PixelsPerUnit, Screen.height / 2f - worldPoint.y * PixelsPerUnit, 0);
	}
}

public class dfTweenPlayableBase : MonoBehaviour
{
	List<dfEventBinding> bindings = new List<dfEventBinding>();

	public void Bind(string eventName, Component target, string methodName)
	{
		bindings.Add(new dfEventBinding { EventName = eventName, Target = target, MethodName = methodName });
	}

	public void Raise(string eventName, params object[] args)
	{
		dfEventBinding.Raise(bindings, eventName, args);
	}
}

// Runs over Length seconds in Update; when done raises "TweenCompleted" with itself as sender.
public class dfTweenComponentBase : dfTweenPlayableBase
{
	public float Length = 1;
	public bool IsPlaying { get; private set; }
	float elapsed;

	public void Play()
	{
		elapsed = 0;
		IsPlaying = true;
		Apply(0);
	}

	void Update()
	{
		if (!IsPlaying)
			return;
		elapsed += Time.deltaTime;
		float t = Length > 0 && elapsed < Length ? elapsed / Length : 1;
		Apply(t);
		if (t < 1)
			return;
		IsPlaying = false;
		Raise("TweenCompleted", (dfTweenPlayableBase)this);
	}

	protected virtual void Apply(float t)
	{
	}
}

// Sets the member MemberName (field or property) of Target to the value at t, if a target is given.
public class dfTweenComponent<T> : dfTweenComponentBase
{
	public T StartValue;
	public T EndValue;
	public Component Target;
	public string MemberName;

	protected override void Apply(float t)
	{
		if (Target == null)
			return;
		object value = Evaluate(t);
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		var property = Target.GetType().GetProperty(MemberName, flags);
		if (property != null)
			property.SetValue(Target, value);
		else
			Target.GetType().GetField(MemberName, flags).SetValue(Target, value);
	}

	protected virtual T Evaluate(float t)
	{
		return EndValue;
	}
}

public class dfTweenFloat : dfTweenComponent<float>
{
	protected override float Evaluate(float t)
	{
		return StartValue + (EndValue - StartValue) * t;
	}
}

public class dfTweenVector3 : dfTweenComponent<Vector3>
{
	protected override Vector3 Evaluate(float t)
	{
		return StartValue + (EndValue - StartValue) * t;
	}
}
