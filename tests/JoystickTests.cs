/*
 * Tests the on-screen controls end to end: each control is a new GameObject whose component Lua
 * registers with ETCInput. Lua then configures and reads controls by GameObject name and axes by
 * axis name. A test presses or releases a control from C#, runs a frame so the controls update
 * their states, then reads those states through Lua functions it defined earlier.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The on-screen controls from Lua through the static library ETCInput: controls registered by
/// their GameObject's name, axes found by axis name, states updated by the controls each frame.
/// </summary>
public class JoystickTests {
    /// <summary>
    /// Registration goes through Lua's Reg, so StartWithControls must run first. The GameObject's
    /// name becomes the control name that Lua uses later.
    /// </summary>
    static T Control<T>(string name) where T : ETCBase {
        T c = new GameObject(name).AddComponent<T>();
        GameHost.Lua.CallFunction("Reg", c.gameObject, typeof(T).Name);
        return c;
    }

    static void StartWithControls() {
        GameHost.StartGame();
        GameHost.RunLua("function Reg(go, t) ETCInput.Register(go:GetComponent(t)) end");
    }

    [Fact]
    public void LuaConfiguresAndReadsAJoystickAxisByName() {
        StartWithControls();
        var move = Control<ETCJoystick>("Move");
        move.axisX.name = "MoveX";
        object[] r = GameHost.RunLua(@"
            ETCInput.SetAxisSpeed('MoveX', 3)
            ETCInput.SetAxisDeadValue('MoveX', 0.25)
            ETCInput.SetAxisInverted('MoveX', true)
            ETCInput.SetAxisClampRotationValue('MoveX', -30, 45)
            ETCInput.SetControlVisible('Move', false)
            return ETCInput.GetAxisSpeed('MoveX'), ETCInput.GetAxisDeadValue('MoveX'), ETCInput.GetAxisInverted('MoveX'),
                ETCInput.GetAxisClampRotationMinValue('MoveX'), ETCInput.GetAxisClampRotationMaxValue('MoveX'),
                ETCInput.GetControlJoystick('Move'), ETCInput.GetControlVisible('Move'), ETCInput.GetAxisInverted('Vertical')");
        // Lua numbers come back as doubles, and GetControlJoystick returns the same component. The
        // untouched Vertical axis is not inverted.
        Assert.Equal(new object[] { 3.0, 0.25, true, -30.0, 45.0, move, false, false }, r);

        // The axis values follow the touch: under the dead value nothing, the inverted axis negated.
        GameHost.RunLua("function Axes() return ETCInput.GetAxis('MoveX'), ETCInput.GetAxis('Vertical') end");
        // X at 0.2 is under the 0.25 dead value and reads 0, while Y passes through as 0.5. Next,
        // X at 0.75 is inverted to -0.75, which shows the speed of 3 does not scale the value
        // read.
        move.Press(0.2f, 0.5f);
        GameHost.Frames(1);
        Assert.Equal(new object[] { 0.0, 0.5 }, GameHost.Lua.CallFunction("Axes"));
        move.Press(0.75f, 0);
        GameHost.Frames(1);
        Assert.Equal(new object[] { -0.75, 0.0 }, GameHost.Lua.CallFunction("Axes"));
    }

    [Fact]
    public void ButtonAndAxisStatesFollowTheTouchAcrossFrames() {
        StartWithControls();
        var fire = Control<ETCButton>("Fire");
        var pad = Control<ETCDPad>("Pad");
        GameHost.RunLua(@"
            function Btn() return ETCInput.GetButtonDown('Fire'), ETCInput.GetButton('Fire'), ETCInput.GetButtonUp('Fire'), ETCInput.GetButtonValue('Fire') end
            function Dir() return ETCInput.GetAxisDownRight('Horizontal'), ETCInput.GetAxisPressedRight('Horizontal'), ETCInput.GetAxisPressedUp('Vertical') end");

        // Down holds on the press frame only, and Up holds on the release frame only. Held and a
        // value of 1 last while the button is pressed.
        fire.Press();
        GameHost.Frames(1);
        Assert.Equal(new object[] { true, true, false, 1.0 }, GameHost.Lua.CallFunction("Btn"));
        GameHost.Frames(1);
        Assert.Equal(new object[] { false, true, false, 1.0 }, GameHost.Lua.CallFunction("Btn"));
        fire.Release();
        GameHost.Frames(1);
        Assert.Equal(new object[] { false, false, true, 0.0 }, GameHost.Lua.CallFunction("Btn"));
        GameHost.Frames(1);
        Assert.Equal(new object[] { false, false, false, 0.0 }, GameHost.Lua.CallFunction("Btn"));

        // A deactivated button ignores the touch.
        GameHost.RunLua("ETCInput.SetControlActivated('Fire', false)");
        fire.Press();
        GameHost.Frames(1);
        Assert.Equal(new object[] { false, false, false, 0.0 }, GameHost.Lua.CallFunction("Btn"));

        // Right is down on the first frame past the threshold only; Up is Vertical's, not Horizontal's.
        pad.Press(1, 0);
        GameHost.Frames(1);
        Assert.Equal(new object[] { true, true, false }, GameHost.Lua.CallFunction("Dir"));
        GameHost.Frames(1);
        Assert.Equal(new object[] { false, true, false }, GameHost.Lua.CallFunction("Dir"));
    }

    [Fact]
    public void EnumsUnknownNamesAndBadCallsFromLua() {
        StartWithControls();
        // Copying the pad's axis count through Lua onto Move shows the enum value survives the
        // round trip.
        Control<ETCDPad>("Pad").dPadAxisCount = ETCBase.DPadAxis.Four_Axis;
        var move = Control<ETCJoystick>("Move");
        object[] r = GameHost.RunLua(@"
            ETCInput.SetDPadAxesCount('Move', ETCInput.GetDPadAxesCount('Pad'))
            ETCInput.SetAxisSpeed('Nope', 5)
            ETCInput.SetControlVisible('Nope', true)
            local okNum, errNum = pcall(ETCInput.SetDPadAxesCount, 'Move', 0)
            local okArgs, errArgs = pcall(ETCInput.SetControlVisible, 'x')
            return ETCInput.GetAxisSpeed('Nope'), ETCInput.GetControlJoystick('Nope'), ETCInput.GetControlButton('Move'),
                ETCInput.GetControlVisible('Nope'), okNum, errNum, okArgs, errArgs");
        Assert.Equal(ETCBase.DPadAxis.Four_Axis, move.dPadAxisCount);
        // Getters on unknown names give defaults (0, null, false) rather than errors, and asking
        // for a button under a joystick's name gives null. The setters on "Nope" raise nothing,
        // since the chunk goes on to return.
        Assert.Equal(0.0, r[0]);
        Assert.Null(r[1]);
        Assert.Null(r[2]);
        Assert.Equal(false, r[3]);
        Assert.Equal(false, r[4]);
        // A plain number is not accepted as the enum, and the error names the nested type as
        // ETCBase+DPadAxis.
        Assert.Contains("ETCBase+DPadAxis expected", (string)r[5]);
        Assert.Equal(false, r[6]);
        Assert.Contains("no overload for method takes '1' arguments", (string)r[7]);
    }
}
