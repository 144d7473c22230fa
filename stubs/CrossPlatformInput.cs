// Stand-in for Standard Assets' cross-platform input: virtual buttons that the host presses, and the
// on-screen Joystick, whose handle follows the pointer within its range.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static HashSet<string> s_Pressed = new HashSet<string>();
		static HashSet<string> s_Down = new HashSet<string>();

		/// <summary>
		/// Presses a virtual button: GetButtonDown answers true for it during the next frame.
		/// </summary>
		public static void SetButtonDown(string name)
		{
			s_Pressed.Add(name);
		}

		public static bool GetButtonDown(string name)
		{
			return s_Down.Contains(name);
		}

		internal static void NextFrame()
		{
			s_Down = s_Pressed;
			s_Pressed = new HashSet<string>();
		}

		internal static void Reset()
		{
			s_Pressed.Clear();
			s_Down.Clear();
		}
	}

	public class Joystick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
	{
		public int MovementRange = 100;

		public void OnPointerDown(PointerEventData data)
		{
			OnDrag(data);
		}

		/// <summary>
		/// The handle goes to the pointer, at most MovementRange from its background's centre.
		/// </summary>
		public void OnDrag(PointerEventData data)
		{
			Vector3 offset = (Vector3)data.position - transform.parent.position;
			if (offset.magnitude > MovementRange)
			{
				offset = offset.normalized * MovementRange;
			}
			transform.position = transform.parent.position + offset;
		}

		public void OnPointerUp(PointerEventData data)
		{
			transform.localPosition = Vector3.zero;
		}
	}
}
