// Stand-in for the touch-controls kit, not the kit itself: its buttons are set held or released by the
// host (the start and the tests) for each frame, and read by src/ by name.
using System.Collections.Generic;
using UnityEngine;

namespace TouchControlsKit
{
	public class TCKButton : MonoBehaviour
	{
	}

	public static class TCKInput
	{
		// The Time.time at which each held button was pressed.
		static readonly Dictionary<string, float> pressedAt = new Dictionary<string, float>();

		public static void SetButton(string buttonName, bool held)
		{
			if (!held) {
				pressedAt.Remove(buttonName);
			} else if (!pressedAt.ContainsKey(buttonName)) {
				pressedAt[buttonName] = Time.time;
			}
		}

		public static bool GetButton(string buttonName)
		{
			return pressedAt.ContainsKey(buttonName);
		}

		/// <summary>True only on the first frame of a press.</summary>
		public static bool GetButtonClick(string buttonName)
		{
			float time;
			return pressedAt.TryGetValue(buttonName, out time) && time == Time.time;
		}
	}
}
