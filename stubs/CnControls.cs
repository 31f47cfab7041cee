// Stand-in for the CnControls on-screen input asset: the virtual axes and buttons that its
// on-screen stick and buttons report. The host feeds them through SetAxis and PressButton.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace CnControls
{
    public static class CnInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly Dictionary<string, int> buttons = new Dictionary<string, int>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
        public static bool GetButtonDown(string buttonName) => buttons.TryGetValue(buttonName, out var f) && f == Time.frameCount;

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        /// <summary>The button reports a press in the next frame.</summary>
        public static void PressButton(string buttonName) => buttons[buttonName] = Time.frameCount + 1;
    }

    /// <summary>The on-screen stick: letting go puts both of its axes back at 0.</summary>
    public class SimpleJoystick : MonoBehaviour
    {
        public void OnPointerUp(PointerEventData eventData)
        {
            CnInputManager.SetAxis("Horizontal", 0);
            CnInputManager.SetAxis("Vertical", 0);
        }
    }
}
