// Stand-in for EasyTouch Controls' ETCInput: the singleton that holds the registered controls by
// their GameObject's name, and the static calls that set and read a control's settings and state
// by control name, and an axis's settings, value and state by axis name (the first registered
// control that has an axis of that name).
//
// Unknown names, one rule for all: a name that no registered live control (or its axes) holds,
// or a control of another kind than the call needs (a button for GetControlJoystick, a D-pad for
// SetJoystickThumbSprite, ...), is logged as a warning; a Set* call then changes nothing and a
// Get* call returns its type's default (false, 0, null, the enum's first value).
using System.Collections.Generic;
using UnityEngine;

public class ETCInput : MonoBehaviour
{
    public static ETCInput _instance;

    /// <summary>The singleton: the one in the scene, else a new "InputManager" object.</summary>
    public static ETCInput instance
    {
        get
        {
            if (_instance == null) _instance = FindObjectOfType<ETCInput>();
            if (_instance == null) _instance = new GameObject("InputManager").AddComponent<ETCInput>();
            return _instance;
        }
    }

    readonly Dictionary<string, ETCBase> controls = new Dictionary<string, ETCBase>();

    /// <summary>Makes this object the singleton that the static calls use.</summary>
    public void Create() { _instance = this; }

    /// <summary>Registers under the GameObject's name; a later control of the same name replaces it.</summary>
    public void RegisterControl(ETCBase ctrl) { controls[ctrl.gameObject.name] = ctrl; }

    public void UnRegisterControl(ETCBase ctrl)
    {
        string key = ctrl.gameObject.name;
        if (controls.TryGetValue(key, out ETCBase c) && c == ctrl) controls.Remove(key);
    }

    public static void Register(ETCBase ctrl) { instance.RegisterControl(ctrl); }
    public static void UnRegister(ETCBase ctrl) { instance.UnRegisterControl(ctrl); }

    static T Control<T>(string name) where T : ETCBase
    {
        if (name != null && instance.controls.TryGetValue(name, out ETCBase c) && c != null && c is T t) return t;
        Debug.LogWarning("ETCInput: no " + typeof(T).Name + " named " + name);
        return null;
    }

    static ETCBase Ctrl(string name) { return Control<ETCBase>(name); }

    static ETCAxis Axis(string name)
    {
        foreach (ETCBase c in instance.controls.Values)
        {
            if (c == null) continue;
            foreach (ETCAxis a in c.Axes) if (a.name == name) return a;
        }
        Debug.LogWarning("ETCInput: no axis named " + name);
        return null;
    }

    // ---- controls, by control name ----

    public static void SetControlVisible(string name, bool value) { ETCBase c = Ctrl(name); if (c != null) c.visible = value; }
    public static bool GetControlVisible(string name) { ETCBase c = Ctrl(name); return c != null && c.visible; }
    public static void SetControlActivated(string name, bool value) { ETCBase c = Ctrl(name); if (c != null) c.activated = value; }
    public static bool GetControlActivated(string name) { ETCBase c = Ctrl(name); return c != null && c.activated; }
    public static void SetControlSwipeIn(string name, bool value) { ETCBase c = Ctrl(name); if (c != null) c.isSwipeIn = value; }
    public static bool GetControlSwipeIn(string name) { ETCBase c = Ctrl(name); return c != null && c.isSwipeIn; }
    public static void SetControlSwipeOut(string name, bool value) { ETCBase c = Ctrl(name); if (c != null) c.isSwipeOut = value; }

    /// <summary>The library's signature takes a second bool; the setting read does not depend on it.</summary>
    public static bool GetControlSwipeOut(string name, bool value) { ETCBase c = Ctrl(name); return c != null && c.isSwipeOut; }

    public static void SetDPadAxesCount(string name, ETCBase.DPadAxis value) { ETCBase c = Ctrl(name); if (c != null) c.dPadAxisCount = value; }
    public static ETCBase.DPadAxis GetDPadAxesCount(string name) { ETCBase c = Ctrl(name); return c != null ? c.dPadAxisCount : default(ETCBase.DPadAxis); }

    public static ETCJoystick GetControlJoystick(string name) { return Control<ETCJoystick>(name); }
    public static ETCDPad GetControlDPad(string name) { return Control<ETCDPad>(name); }
    public static ETCTouchPad GetControlTouchPad(string name) { return Control<ETCTouchPad>(name); }
    public static ETCButton GetControlButton(string name) { return Control<ETCButton>(name); }

    public static void SetControlSprite(string name, Sprite sprite, Color color)
    {
        ETCBase c = Ctrl(name);
        if (c == null) return;
        c.image.sprite = sprite;
        c.image.color = color;
    }

    public static void SetJoystickThumbSprite(string name, Sprite sprite, Color color)
    {
        ETCJoystick j = Control<ETCJoystick>(name);
        if (j == null) return;
        j.thumbImage.sprite = sprite;
        j.thumbImage.color = color;
    }

    public static void SetButtonPressedSprite(string name, Sprite sprite, Color color)
    {
        ETCButton b = Control<ETCButton>(name);
        if (b == null) return;
        b.pressedSprite = sprite;
        b.pressedColor = color;
    }

    public static void SetTurnMoveSpeed(string name, float speed) { ETCJoystick j = Control<ETCJoystick>(name); if (j != null) j.tmSpeed = speed; }

    // ---- buttons, by control name ----

    public static bool GetButtonDown(string name) { ETCButton b = Control<ETCButton>(name); return b != null && b.isDown; }
    public static bool GetButton(string name) { ETCButton b = Control<ETCButton>(name); return b != null && b.isPressed; }
    public static bool GetButtonUp(string name) { ETCButton b = Control<ETCButton>(name); return b != null && b.isUp; }
    public static float GetButtonValue(string name) { ETCButton b = Control<ETCButton>(name); return b != null ? b.axis.axisValue : 0; }

    // ---- axes, by axis name ----

    public static float GetAxis(string axis) { ETCAxis a = Axis(axis); return a != null ? a.axisValue : 0; }
    public static void ResetAxis(string axis) { ETCAxis a = Axis(axis); if (a != null) a.Reset(); }
    public static void SetAxisSpeed(string axis, float v) { ETCAxis a = Axis(axis); if (a != null) a.speed = v; }
    public static float GetAxisSpeed(string axis) { ETCAxis a = Axis(axis); return a != null ? a.speed : 0; }
    public static void SetAxisGravity(string axis, float v) { ETCAxis a = Axis(axis); if (a != null) a.gravity = v; }
    public static void SetAxisEnabled(string axis, bool v) { ETCAxis a = Axis(axis); if (a != null) a.enable = v; }
    public static bool GetAxisEnabled(string axis) { ETCAxis a = Axis(axis); return a != null && a.enable; }
    public static void SetAxisInverted(string axis, bool v) { ETCAxis a = Axis(axis); if (a != null) a.invertedAxis = v; }
    public static bool GetAxisInverted(string axis) { ETCAxis a = Axis(axis); return a != null && a.invertedAxis; }
    public static void SetAxisDeadValue(string axis, float v) { ETCAxis a = Axis(axis); if (a != null) a.deadValue = v; }
    public static float GetAxisDeadValue(string axis) { ETCAxis a = Axis(axis); return a != null ? a.deadValue : 0; }
    public static void SetAxisSensitivity(string axis, float v) { ETCAxis a = Axis(axis); if (a != null) a.sensitivity = v; }
    public static float GetAxisSensitivity(string axis) { ETCAxis a = Axis(axis); return a != null ? a.sensitivity : 0; }
    public static void SetAxisThreshold(string axis, float v) { ETCAxis a = Axis(axis); if (a != null) a.axisThreshold = v; }
    public static float GetAxisThreshold(string axis) { ETCAxis a = Axis(axis); return a != null ? a.axisThreshold : 0; }
    public static void SetAxisInertia(string axis, bool v) { ETCAxis a = Axis(axis); if (a != null) a.isEnertia = v; }
    public static bool GetAxisInertia(string axis) { ETCAxis a = Axis(axis); return a != null && a.isEnertia; }
    public static void SetAxisInertiaSpeed(string axis, float v) { ETCAxis a = Axis(axis); if (a != null) a.inertiaSpeed = v; }
    public static float GetAxisInertiaSpeed(string axis) { ETCAxis a = Axis(axis); return a != null ? a.inertiaSpeed : 0; }
    public static void SetAxisInertiaThreshold(string axis, float v) { ETCAxis a = Axis(axis); if (a != null) a.inertiaThreshold = v; }
    public static float GetAxisInertiaThreshold(string axis) { ETCAxis a = Axis(axis); return a != null ? a.inertiaThreshold : 0; }
    public static void SetAxisAutoStabilization(string axis, bool v) { ETCAxis a = Axis(axis); if (a != null) a.isAutoStab = v; }
    public static bool GetAxisAutoStabilization(string axis) { ETCAxis a = Axis(axis); return a != null && a.isAutoStab; }
    public static void SetAxisAutoStabilizationSpeed(string axis, float v) { ETCAxis a = Axis(axis); if (a != null) a.autoStabSpeed = v; }
    public static float GetAxisAutoStabilizationSpeed(string axis) { ETCAxis a = Axis(axis); return a != null ? a.autoStabSpeed : 0; }
    public static void SetAxisAutoStabilizationThreshold(string axis, float v) { ETCAxis a = Axis(axis); if (a != null) a.autoStabThreshold = v; }
    public static float GetAxisAutoStabilizationThreshold(string axis) { ETCAxis a = Axis(axis); return a != null ? a.autoStabThreshold : 0; }
    public static void SetAxisClampRotation(string axis, bool v) { ETCAxis a = Axis(axis); if (a != null) a.isClampRotation = v; }
    public static bool GetAxisClampRotation(string axis) { ETCAxis a = Axis(axis); return a != null && a.isClampRotation; }

    public static void SetAxisClampRotationValue(string axis, float min, float max)
    {
        ETCAxis a = Axis(axis);
        if (a == null) return;
        a.minAngle = min;
        a.maxAngle = max;
    }

    public static void SetAxisClampRotationMinValue(string axis, float v) { ETCAxis a = Axis(axis); if (a != null) a.minAngle = v; }
    public static void SetAxisClampRotationMaxValue(string axis, float v) { ETCAxis a = Axis(axis); if (a != null) a.maxAngle = v; }
    public static float GetAxisClampRotationMinValue(string axis) { ETCAxis a = Axis(axis); return a != null ? a.minAngle : 0; }
    public static float GetAxisClampRotationMaxValue(string axis) { ETCAxis a = Axis(axis); return a != null ? a.maxAngle : 0; }
    public static void SetAxisDirecTransform(string axis, Transform t) { ETCAxis a = Axis(axis); if (a != null) a.directTransform = t; }
    public static Transform GetAxisDirectTransform(string axis) { ETCAxis a = Axis(axis); return a != null ? a.directTransform : null; }
    public static void SetAxisDirectAction(string axis, ETCAxis.DirectAction v) { ETCAxis a = Axis(axis); if (a != null) a.directAction = v; }
    public static ETCAxis.DirectAction GetAxisDirectAction(string axis) { ETCAxis a = Axis(axis); return a != null ? a.directAction : default(ETCAxis.DirectAction); }
    public static void SetAxisAffectedAxis(string axis, ETCAxis.AxisInfluenced v) { ETCAxis a = Axis(axis); if (a != null) a.axisInfluenced = v; }
    public static ETCAxis.AxisInfluenced GetAxisAffectedAxis(string axis) { ETCAxis a = Axis(axis); return a != null ? a.axisInfluenced : default(ETCAxis.AxisInfluenced); }
    public static void SetAxisOverTime(string axis, bool v) { ETCAxis a = Axis(axis); if (a != null) a.isValueOverTime = v; }
    public static bool GetAxisOverTime(string axis) { ETCAxis a = Axis(axis); return a != null && a.isValueOverTime; }
    public static void SetAxisOverTimeStep(string axis, float v) { ETCAxis a = Axis(axis); if (a != null) a.overTimeStep = v; }
    public static float GetAxisOverTimeStep(string axis) { ETCAxis a = Axis(axis); return a != null ? a.overTimeStep : 0; }
    public static void SetAxisOverTimeMaxValue(string axis, float v) { ETCAxis a = Axis(axis); if (a != null) a.maxOverTimeValue = v; }
    public static float GetAxisOverTimeMaxValue(string axis) { ETCAxis a = Axis(axis); return a != null ? a.maxOverTimeValue : 0; }

    // ---- axis directions: Up/Down on a vertical axis, Right/Left on a horizontal one ----

    public static bool GetAxisDownUp(string axis) { ETCAxis a = Axis(axis); return a != null && a.Down(true, 1); }
    public static bool GetAxisDownDown(string axis) { ETCAxis a = Axis(axis); return a != null && a.Down(true, -1); }
    public static bool GetAxisDownRight(string axis) { ETCAxis a = Axis(axis); return a != null && a.Down(false, 1); }
    public static bool GetAxisDownLeft(string axis) { ETCAxis a = Axis(axis); return a != null && a.Down(false, -1); }
    public static bool GetAxisPressedUp(string axis) { ETCAxis a = Axis(axis); return a != null && a.Pressed(true, 1); }
    public static bool GetAxisPressedDown(string axis) { ETCAxis a = Axis(axis); return a != null && a.Pressed(true, -1); }
    public static bool GetAxisPressedRight(string axis) { ETCAxis a = Axis(axis); return a != null && a.Pressed(false, 1); }
    public static bool GetAxisPressedLeft(string axis) { ETCAxis a = Axis(axis); return a != null && a.Pressed(false, -1); }
}
