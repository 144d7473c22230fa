using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// A player's input, one command a line: what the wired buttons, the touch screen and the other
/// scripts do in Unity, and a look at the objects.
/// </summary>
public static class Commands
{
	sealed class CommandException : Exception
	{
		public CommandException(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// Runs one command, then one frame. False once the command was quit.
	/// </summary>
	public static bool Run(string line)
	{
		string[] words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
		try
		{
			switch (words.Length > 0 ? words[0] : "")
			{
				case "":
					break;
				case "call":
					Call(Find(words[1]), words[2], words.Skip(3).ToArray());
					break;
				case "press":
					CrossPlatformInputManager.SetButtonDown(words[1]);
					break;
				case "set":
					Set(Find(words[1]), string.Join(" ", words.Skip(2)));
					break;
				case "touch":
					Touch(words[1], Find(words[2]), new PointerEventData { position = new Vector2(Number(words[3]), Number(words[4])) });
					break;
				case "move":
					Find(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
					break;
				case "wait":
					for (int frames = (int)Math.Round(Number(words[1]) / Engine.FRAME_TIME); frames > 1; frames--)
					{
						Engine.Frame();
					}
					break;
				case "show":
					Console.WriteLine(Describe(Find(words[1]), true));
					break;
				case "screen":
					Screen();
					break;
				case "quit":
					Engine.Quit();
					return false;
				default:
					throw new CommandException("unknown command: " + words[0]);
			}
		}
		catch (Exception e) when (e is CommandException || e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
		{
			Console.WriteLine("error: " + (e is IndexOutOfRangeException ? "missing arguments in: " + line : e.Message));
		}
		Engine.Frame();
		return true;
	}

	static GameObject Find(string name)
	{
		return Engine.Find(name) ?? throw new CommandException("no object named " + name);
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Calls a public method of one of the object's components, as a wired button does.
	/// </summary>
	static void Call(GameObject gameObject, string name, string[] args)
	{
		foreach (Component component in gameObject.GetComponents<Component>())
		{
			MethodInfo method = component.GetType().GetMethods().FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
			if (method != null)
			{
				object[] values = method.GetParameters().Select((parameter, i) => Argument(args[i], parameter.ParameterType)).ToArray();
				try
				{
					method.Invoke(component, values);
				}
				catch (TargetInvocationException e)
				{
					Debug.LogException(e.InnerException);
				}
				return;
			}
		}
		throw new CommandException("no method " + name + " with " + args.Length + " arguments on " + gameObject.name);
	}

	/// <summary>
	/// A number, true or false, an enum name, a text, or the name of an object whose component the
	/// parameter takes.
	/// </summary>
	static object Argument(string text, Type type)
	{
		if (type == typeof(string))
		{
			return text;
		}
		if (type.IsEnum)
		{
			return Enum.Parse(type, text);
		}
		if (type.IsPrimitive || type == typeof(decimal))
		{
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}
		GameObject gameObject = Find(text);
		return type == typeof(GameObject) ? gameObject : gameObject.GetComponent(type) ?? throw new CommandException(text + " has no " + type.Name);
	}

	static void Set(GameObject gameObject, string value)
	{
		Slider slider = gameObject.GetComponent<Slider>();
		InputField input = gameObject.GetComponent<InputField>();
		if (slider)
		{
			slider.value = Number(value);
		}
		else if (input)
		{
			input.text = value;
		}
		else
		{
			throw new CommandException(gameObject.name + " has no slider or input field");
		}
	}

	static void Touch(string phase, GameObject gameObject, PointerEventData data)
	{
		List<Component> handlers = gameObject.GetComponents<Component>();
		switch (phase)
		{
			case "down":
				handlers.OfType<IPointerDownHandler>().ToList().ForEach(handler => handler.OnPointerDown(data));
				break;
			case "drag":
				handlers.OfType<IDragHandler>().ToList().ForEach(handler => handler.OnDrag(data));
				break;
			case "up":
				handlers.OfType<IPointerUpHandler>().ToList().ForEach(handler => handler.OnPointerUp(data));
				break;
			default:
				throw new CommandException("touch takes down, drag or up");
		}
	}

	/// <summary>
	/// Every active object under the canvas, with its text or value.
	/// </summary>
	static void Screen()
	{
		foreach (GameObject gameObject in Engine.Objects)
		{
			Transform root = gameObject.transform;
			while (root.parent)
			{
				root = root.parent;
			}
			if (root.name == "Canvas" && gameObject.activeInHierarchy)
			{
				Console.WriteLine("  " + Describe(gameObject, false));
			}
		}
	}

	static string Describe(GameObject gameObject, bool whole)
	{
		string line = gameObject.name;
		if (whole)
		{
			line += ": " + (gameObject.activeInHierarchy ? "active" : gameObject.activeSelf ? "inactive parent" : "inactive") + ", position " + gameObject.transform.position + ", rotation " + gameObject.transform.eulerAngles;
		}
		Text text = gameObject.GetComponent<Text>();
		Slider slider = gameObject.GetComponent<Slider>();
		InputField input = gameObject.GetComponent<InputField>();
		CanvasGroup group = gameObject.GetComponent<CanvasGroup>();
		line += text ? " \"" + text.text + "\"" : slider ? " value " + slider.value : input ? " input \"" + input.text + "\"" : "";
		line += group ? " alpha " + group.alpha.ToString("0.##", CultureInfo.InvariantCulture) : "";
		if (whole)
		{
			// The public values of the game's own components.
			foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour>().Where(b => b.GetType().Assembly != typeof(Engine).Assembly))
			{
				foreach (FieldInfo field in behaviour.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.FieldType.IsPrimitive || f.FieldType.IsEnum || f.FieldType == typeof(string)))
				{
					line += ", " + field.Name + " " + Convert.ToString(field.GetValue(behaviour), CultureInfo.InvariantCulture);
				}
			}
		}
		return line;
	}
}
