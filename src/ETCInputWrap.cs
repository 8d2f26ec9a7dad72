/// <summary>
/// Exposes ETCInput to Lua as a static library table named ETCInput, so Lua scripts can look up
/// on-screen controls by name, change their settings and poll axis and button state. Register
/// builds that table once by binding each Lua-visible name to one of the static callbacks below.
/// Each callback works the same way: check the argument count, read and type-check each argument
/// from the Lua stack, forward to ETCInput, push any result and return how many values it pushed.
/// Managed exceptions are caught and reported back to Lua as errors. Most calls are static and
/// keyed by a name string; RegisterControl, UnRegisterControl and Create instead take an ETCInput
/// object first.
/// </summary>
public class ETCInputWrap
{
    /// <summary>
    /// Must run against the target LuaState before any Lua code touches ETCInput. The names
    /// registered here are the only ones Lua can reach, so a callback that is not bound below
    /// cannot be called from scripts.
    /// </summary>
    public static void Register(LuaInterface.LuaState L)
    {
        // Starts the ETCInput table; each RegFunction and RegVar call until EndStaticLibs adds its
        // entry to this table, so every binding must stay between the two calls. Nothing here
        // registers a constructor, so Lua has no way to build an ETCInput object from this table.
        L.BeginStaticLibs("ETCInput");
        // RegisterControl, UnRegisterControl and Create are bound as plain table functions, but
        // their callbacks read an ETCInput object from slot 1. Lua therefore calls them with colon
        // syntax on an instance, for example ETCInput.instance:Create(), or passes the instance
        // explicitly as the first argument.
        L.RegFunction("RegisterControl", RegisterControl);
        L.RegFunction("UnRegisterControl", UnRegisterControl);
        L.RegFunction("Create", Create);
        // Lua sees this entry as Register, while the C# callback is named _Register so it does not
        // share a name with the setup method it is registered from. A script calls
        // ETCInput.Register(control) with no instance.
        L.RegFunction("Register", _Register);
        L.RegFunction("UnRegister", UnRegister);
        L.RegFunction("SetControlVisible", SetControlVisible);
        L.RegFunction("GetControlVisible", GetControlVisible);
        L.RegFunction("SetControlActivated", SetControlActivated);
        L.RegFunction("GetControlActivated", GetControlActivated);
        L.RegFunction("SetControlSwipeIn", SetControlSwipeIn);
        L.RegFunction("GetControlSwipeIn", GetControlSwipeIn);
        L.RegFunction("SetControlSwipeOut", SetControlSwipeOut);
        L.RegFunction("GetControlSwipeOut", GetControlSwipeOut);
        // The DPad axis count is passed and returned as an ETCBase.DPadAxis enum value, not as a
        // plain integer count.
        L.RegFunction("SetDPadAxesCount", SetDPadAxesCount);
        L.RegFunction("GetDPadAxesCount", GetDPadAxesCount);
        L.RegFunction("GetControlJoystick", GetControlJoystick);
        L.RegFunction("GetControlDPad", GetControlDPad);
        L.RegFunction("GetControlTouchPad", GetControlTouchPad);
        L.RegFunction("GetControlButton", GetControlButton);
        // The three sprite setters share one argument order: control name, Sprite, then color.
        L.RegFunction("SetControlSprite", SetControlSprite);
        L.RegFunction("SetJoystickThumbSprite", SetJoystickThumbSprite);
        L.RegFunction("SetButtonPressedSprite", SetButtonPressedSprite);
        L.RegFunction("SetAxisSpeed", SetAxisSpeed);
        L.RegFunction("SetAxisGravity", SetAxisGravity);
        L.RegFunction("SetTurnMoveSpeed", SetTurnMoveSpeed);
        L.RegFunction("ResetAxis", ResetAxis);
        L.RegFunction("SetAxisEnabled", SetAxisEnabled);
        L.RegFunction("GetAxisEnabled", GetAxisEnabled);
        L.RegFunction("SetAxisInverted", SetAxisInverted);
        L.RegFunction("GetAxisInverted", GetAxisInverted);
        L.RegFunction("SetAxisDeadValue", SetAxisDeadValue);
        L.RegFunction("GetAxisDeadValue", GetAxisDeadValue);
        L.RegFunction("SetAxisSensitivity", SetAxisSensitivity);
        L.RegFunction("GetAxisSensitivity", GetAxisSensitivity);
        L.RegFunction("SetAxisThreshold", SetAxisThreshold);
        L.RegFunction("GetAxisThreshold", GetAxisThreshold);
        L.RegFunction("SetAxisInertia", SetAxisInertia);
        L.RegFunction("GetAxisInertia", GetAxisInertia);
        L.RegFunction("SetAxisInertiaSpeed", SetAxisInertiaSpeed);
        L.RegFunction("GetAxisInertiaSpeed", GetAxisInertiaSpeed);
        L.RegFunction("SetAxisInertiaThreshold", SetAxisInertiaThreshold);
        L.RegFunction("GetAxisInertiaThreshold", GetAxisInertiaThreshold);
        L.RegFunction("SetAxisAutoStabilization", SetAxisAutoStabilization);
        L.RegFunction("GetAxisAutoStabilization", GetAxisAutoStabilization);
        L.RegFunction("SetAxisAutoStabilizationSpeed", SetAxisAutoStabilizationSpeed);
        L.RegFunction("GetAxisAutoStabilizationSpeed", GetAxisAutoStabilizationSpeed);
        L.RegFunction("SetAxisAutoStabilizationThreshold", SetAxisAutoStabilizationThreshold);
        L.RegFunction("GetAxisAutoStabilizationThreshold", GetAxisAutoStabilizationThreshold);
        L.RegFunction("SetAxisClampRotation", SetAxisClampRotation);
        L.RegFunction("GetAxisClampRotation", GetAxisClampRotation);
        L.RegFunction("SetAxisClampRotationValue", SetAxisClampRotationValue);
        L.RegFunction("SetAxisClampRotationMinValue", SetAxisClampRotationMinValue);
        L.RegFunction("SetAxisClampRotationMaxValue", SetAxisClampRotationMaxValue);
        L.RegFunction("GetAxisClampRotationMinValue", GetAxisClampRotationMinValue);
        L.RegFunction("GetAxisClampRotationMaxValue", GetAxisClampRotationMaxValue);
        // Lua's setter name is SetAxisDirecTransform while the getter is GetAxisDirectTransform;
        // scripts must use each spelling exactly as registered here, because a Lua lookup of any
        // other spelling finds nothing.
        L.RegFunction("SetAxisDirecTransform", SetAxisDirecTransform);
        L.RegFunction("GetAxisDirectTransform", GetAxisDirectTransform);
        L.RegFunction("SetAxisDirectAction", SetAxisDirectAction);
        L.RegFunction("GetAxisDirectAction", GetAxisDirectAction);
        L.RegFunction("SetAxisAffectedAxis", SetAxisAffectedAxis);
        L.RegFunction("GetAxisAffectedAxis", GetAxisAffectedAxis);
        L.RegFunction("SetAxisOverTime", SetAxisOverTime);
        L.RegFunction("GetAxisOverTime", GetAxisOverTime);
        L.RegFunction("SetAxisOverTimeStep", SetAxisOverTimeStep);
        L.RegFunction("GetAxisOverTimeStep", GetAxisOverTimeStep);
        L.RegFunction("SetAxisOverTimeMaxValue", SetAxisOverTimeMaxValue);
        L.RegFunction("GetAxisOverTimeMaxValue", GetAxisOverTimeMaxValue);
        // GetAxis and GetAxisSpeed return numbers; the directional Down and Pressed queries and
        // the button queries return booleans, except GetButtonValue, which returns a number.
        L.RegFunction("GetAxis", GetAxis);
        L.RegFunction("GetAxisSpeed", GetAxisSpeed);
        L.RegFunction("GetAxisDownUp", GetAxisDownUp);
        L.RegFunction("GetAxisDownDown", GetAxisDownDown);
        L.RegFunction("GetAxisDownRight", GetAxisDownRight);
        L.RegFunction("GetAxisDownLeft", GetAxisDownLeft);
        L.RegFunction("GetAxisPressedUp", GetAxisPressedUp);
        L.RegFunction("GetAxisPressedDown", GetAxisPressedDown);
        L.RegFunction("GetAxisPressedRight", GetAxisPressedRight);
        L.RegFunction("GetAxisPressedLeft", GetAxisPressedLeft);
        L.RegFunction("GetButtonDown", GetButtonDown);
        L.RegFunction("GetButton", GetButton);
        L.RegFunction("GetButtonUp", GetButtonUp);
        L.RegFunction("GetButtonValue", GetButtonValue);
        // Registering __eq as a metamethod lets Lua's == operator on two values carrying this
        // metatable go through op_Equality, which applies UnityEngine.Object comparison instead of
        // raw userdata identity.
        L.RegFunction("__eq", op_Equality);
        // _instance is readable and writable from Lua; an assignment from a script replaces
        // ETCInput._instance through set__instance, which affects every later C# and Lua reader of
        // that field.
        L.RegVar("_instance", get__instance, set__instance);
        // The null setter makes instance read-only from Lua: only get_instance is wired, so
        // scripts can read the value but cannot assign it.
        L.RegVar("instance", get_instance, null);
        // Closes the ETCInput table; a registration placed after this call would not be added to
        // it.
        L.EndStaticLibs();
    }

    /// <summary>
    /// The attribute marks this static method as a native-callable LuaCSFunction; ahead-of-time
    /// compiled Mono targets require it for callbacks that native Lua code invokes directly.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int RegisterControl(System.IntPtr L)
    {
        // The try covers the whole body so that no managed exception unwinds through Lua's native
        // frames; the catch hands it to toluaL_exception instead.
        try
        {
            // Exactly two values are required: the ETCInput object in slot 1 and the control in
            // slot 2. A dot-syntax call that forgets the instance supplies one value and fails
            // here before any lookup.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            // Slot 1 holds self, since Lua stack indices start at 1; CheckObject raises an error
            // if the value is not an ETCInput.
            ETCInput obj = (ETCInput)LuaInterface.ToLua.CheckObject(L, 1, typeof(ETCInput));
            // The control is read with CheckUnityObject because ETCBase is a Unity object type; a
            // value of another type raises an error before obj.RegisterControl is reached.
            ETCBase arg0 = (ETCBase)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(ETCBase));
            obj.RegisterControl(arg0);
            // Returning 0 tells Lua this call produced no results, so the caller receives nothing.
            return 0;
        }
        catch (System.Exception e)
        {
            // Whatever toluaL_exception returns becomes the callback's return value; because
            // control left the try at the failing step, none of the later steps in the body ran.
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int UnRegisterControl(System.IntPtr L)
    {
        try
        {
            // Same two-slot layout as RegisterControl: the ETCInput object first, then the ETCBase
            // control to remove from it.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            ETCInput obj = (ETCInput)LuaInterface.ToLua.CheckObject(L, 1, typeof(ETCInput));
            ETCBase arg0 = (ETCBase)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(ETCBase));
            // Calls the instance method on the object from slot 1, not the static UnRegister bound
            // further down.
            obj.UnRegisterControl(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int Create(System.IntPtr L)
    {
        try
        {
            // Only the ETCInput object is expected; any extra Lua argument changes the count and
            // makes this check fail.
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            ETCInput obj = (ETCInput)LuaInterface.ToLua.CheckObject(L, 1, typeof(ETCInput));
            // Create is an instance method, so the object it runs on is whichever ETCInput the
            // script passed in slot 1.
            obj.Create();
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int _Register(System.IntPtr L)
    {
        try
        {
            // Unlike RegisterControl, this forwards to ETCInput's static Register, so slot 1 holds
            // the control itself and no ETCInput object is passed.
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            ETCBase arg0 = (ETCBase)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(ETCBase));
            // The control is registered through the static entry point; a script that already
            // holds an instance can use RegisterControl instead.
            ETCInput.Register(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int UnRegister(System.IntPtr L)
    {
        try
        {
            // Static counterpart of UnRegisterControl; the single argument is the control to
            // remove.
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            ETCBase arg0 = (ETCBase)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(ETCBase));
            ETCInput.UnRegister(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetControlVisible(System.IntPtr L)
    {
        try
        {
            // Every name-keyed setter reads the control or axis name from slot 1 and the new value
            // from slot 2, and the count check rejects calls with more or fewer values.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // The flag goes through luaL_checkboolean, so slot 2 must pass its boolean check; a
            // number such as 1 is not accepted as true here.
            System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
            ETCInput.SetControlVisible(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetControlVisible(System.IntPtr L)
    {
        try
        {
            // Name-keyed getters take only the name, so one stack value is required.
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            System.Boolean o = ETCInput.GetControlVisible(arg0);
            // One boolean is pushed and 1 returned, so Lua receives exactly one result.
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetControlActivated(System.IntPtr L)
    {
        try
        {
            // Same name-then-boolean layout as SetControlVisible.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
            ETCInput.SetControlActivated(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetControlActivated(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // The activated flag comes back as a single Lua boolean.
            System.Boolean o = ETCInput.GetControlActivated(arg0);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetControlSwipeIn(System.IntPtr L)
    {
        try
        {
            // Name in slot 1, boolean in slot 2, forwarded unchanged to
            // ETCInput.SetControlSwipeIn.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
            ETCInput.SetControlSwipeIn(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetControlSwipeIn(System.IntPtr L)
    {
        try
        {
            // GetControlSwipeIn needs only the control name, unlike its SwipeOut counterpart
            // further down.
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            System.Boolean o = ETCInput.GetControlSwipeIn(arg0);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetControlSwipeOut(System.IntPtr L)
    {
        try
        {
            // Same layout as SetControlSwipeIn: name, then boolean.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
            ETCInput.SetControlSwipeOut(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetControlSwipeOut(System.IntPtr L)
    {
        try
        {
            // GetControlSwipeOut requires two arguments, a name and a boolean, unlike
            // GetControlSwipeIn, which takes only the name; a one-argument call fails this count
            // check.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
            // Both the name and the boolean from slot 2 are forwarded to
            // ETCInput.GetControlSwipeOut, and its boolean result is what Lua receives.
            System.Boolean o = ETCInput.GetControlSwipeOut(arg0, arg1);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetDPadAxesCount(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // The DPadAxis value is read with CheckObject against the enum type, so slot 2 must
            // hold a value ToLua can convert to ETCBase.DPadAxis; anything else raises an error
            // before the setter runs.
            ETCBase.DPadAxis arg1 = (ETCBase.DPadAxis)LuaInterface.ToLua.CheckObject(L, 2, typeof(ETCBase.DPadAxis));
            ETCInput.SetDPadAxesCount(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetDPadAxesCount(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            ETCBase.DPadAxis o = ETCInput.GetDPadAxesCount(arg0);
            // The enum result goes through ToLua's generic Push rather than a number push, so Lua
            // gets the value in the form ToLua uses for this enum type.
            LuaInterface.ToLua.Push(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetControlJoystick(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Pushes whatever ETCInput.GetControlJoystick returns for the name; the result can be
            // compared with other Unity objects through the __eq binding above.
            ETCJoystick o = ETCInput.GetControlJoystick(arg0);
            LuaInterface.ToLua.Push(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetControlDPad(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Same lookup pattern as GetControlJoystick, typed as ETCDPad.
            ETCDPad o = ETCInput.GetControlDPad(arg0);
            LuaInterface.ToLua.Push(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetControlTouchPad(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Same lookup pattern, typed as ETCTouchPad.
            ETCTouchPad o = ETCInput.GetControlTouchPad(arg0);
            LuaInterface.ToLua.Push(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetControlButton(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Same lookup pattern, typed as ETCButton.
            ETCButton o = ETCInput.GetControlButton(arg0);
            LuaInterface.ToLua.Push(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetControlSprite(System.IntPtr L)
    {
        try
        {
            // Three values are required, in the order name, Sprite, color; omitting the color
            // fails this check even though slot 3 is read without a type check.
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // The sprite must be a UnityEngine.Sprite; CheckUnityObject raises an error for any
            // other object type.
            UnityEngine.Sprite arg1 = (UnityEngine.Sprite)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Sprite));
            // The color is read with ToColor rather than a Check call, so slot 3 is converted
            // without the explicit type test used for slots 1 and 2.
            UnityEngine.Color arg2 = LuaInterface.ToLua.ToColor(L, 3);
            ETCInput.SetControlSprite(arg0, arg1, arg2);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetJoystickThumbSprite(System.IntPtr L)
    {
        try
        {
            // Same name, Sprite and color layout as SetControlSprite, forwarded to the joystick
            // thumb setter.
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            UnityEngine.Sprite arg1 = (UnityEngine.Sprite)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Sprite));
            UnityEngine.Color arg2 = LuaInterface.ToLua.ToColor(L, 3);
            ETCInput.SetJoystickThumbSprite(arg0, arg1, arg2);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetButtonPressedSprite(System.IntPtr L)
    {
        try
        {
            // Same name, Sprite and color layout, forwarded to the button pressed-state setter.
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            UnityEngine.Sprite arg1 = (UnityEngine.Sprite)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Sprite));
            UnityEngine.Color arg2 = LuaInterface.ToLua.ToColor(L, 3);
            ETCInput.SetButtonPressedSprite(arg0, arg1, arg2);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetAxisSpeed(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // luaL_checknumber yields a double that is narrowed to float here; for example a Lua
            // 0.1 is stored as the nearest float, about 0.100000001.
            System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            ETCInput.SetAxisSpeed(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetAxisGravity(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Gravity is narrowed from double to float like every other numeric argument in this
            // class.
            System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            ETCInput.SetAxisGravity(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetTurnMoveSpeed(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Name and float speed, forwarded unchanged to ETCInput.SetTurnMoveSpeed.
            System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            ETCInput.SetTurnMoveSpeed(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int ResetAxis(System.IntPtr L)
    {
        try
        {
            // ResetAxis needs only the axis name, so one value is required.
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            ETCInput.ResetAxis(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetAxisEnabled(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // The enabled flag must pass luaL_checkboolean like the other boolean setters.
            System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
            ETCInput.SetAxisEnabled(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisEnabled(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Returns the enabled flag for the named axis as one Lua boolean.
            System.Boolean o = ETCInput.GetAxisEnabled(arg0);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetAxisInverted(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Name and boolean, forwarded unchanged to ETCInput.SetAxisInverted.
            System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
            ETCInput.SetAxisInverted(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisInverted(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // The inverted flag comes back as a single boolean.
            System.Boolean o = ETCInput.GetAxisInverted(arg0);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetAxisDeadValue(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // The dead value arrives as a Lua number and is narrowed to float before being
            // forwarded.
            System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            ETCInput.SetAxisDeadValue(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisDeadValue(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            System.Single o = ETCInput.GetAxisDeadValue(arg0);
            // lua_pushnumber widens the float back to a double, so a value set as 0.2 reads back
            // as about 0.200000003, not exactly 0.2; Lua code comparing against the value it set
            // should allow a small tolerance.
            LuaInterface.LuaDLL.lua_pushnumber(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetAxisSensitivity(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Sensitivity follows the same narrowing as SetAxisSpeed; values beyond float range
            // become float infinity.
            System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            ETCInput.SetAxisSensitivity(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisSensitivity(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Sensitivity is returned as a widened float, with the same rounding as
            // GetAxisDeadValue.
            System.Single o = ETCInput.GetAxisSensitivity(arg0);
            LuaInterface.LuaDLL.lua_pushnumber(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetAxisThreshold(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Threshold is narrowed to float and forwarded with the axis name.
            System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            ETCInput.SetAxisThreshold(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisThreshold(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // One number is pushed, so Lua receives exactly one result.
            System.Single o = ETCInput.GetAxisThreshold(arg0);
            LuaInterface.LuaDLL.lua_pushnumber(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetAxisInertia(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Inertia is switched on or off with a boolean; its speed and threshold have their own
            // setters below.
            System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
            ETCInput.SetAxisInertia(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisInertia(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Reports the named axis's inertia flag as one boolean.
            System.Boolean o = ETCInput.GetAxisInertia(arg0);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetAxisInertiaSpeed(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Inertia speed is a float set separately from the inertia flag.
            System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            ETCInput.SetAxisInertiaSpeed(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisInertiaSpeed(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Returns the inertia speed as a widened float.
            System.Single o = ETCInput.GetAxisInertiaSpeed(arg0);
            LuaInterface.LuaDLL.lua_pushnumber(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetAxisInertiaThreshold(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Inertia threshold follows the same float narrowing as the other numeric setters.
            System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            ETCInput.SetAxisInertiaThreshold(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisInertiaThreshold(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Returns the inertia threshold as a widened float.
            System.Single o = ETCInput.GetAxisInertiaThreshold(arg0);
            LuaInterface.LuaDLL.lua_pushnumber(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetAxisAutoStabilization(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // The auto-stabilization flag must pass luaL_checkboolean; its speed and threshold are
            // separate setters.
            System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
            ETCInput.SetAxisAutoStabilization(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisAutoStabilization(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Reports the auto-stabilization flag as one boolean.
            System.Boolean o = ETCInput.GetAxisAutoStabilization(arg0);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetAxisAutoStabilizationSpeed(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Name and float, forwarded to ETCInput.SetAxisAutoStabilizationSpeed.
            System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            ETCInput.SetAxisAutoStabilizationSpeed(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisAutoStabilizationSpeed(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Returns the auto-stabilization speed as a widened float.
            System.Single o = ETCInput.GetAxisAutoStabilizationSpeed(arg0);
            LuaInterface.LuaDLL.lua_pushnumber(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetAxisAutoStabilizationThreshold(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Name and float, forwarded to ETCInput.SetAxisAutoStabilizationThreshold.
            System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            ETCInput.SetAxisAutoStabilizationThreshold(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisAutoStabilizationThreshold(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Returns the auto-stabilization threshold as a widened float.
            System.Single o = ETCInput.GetAxisAutoStabilizationThreshold(arg0);
            LuaInterface.LuaDLL.lua_pushnumber(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetAxisClampRotation(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // The clamp-rotation flag must be a Lua boolean.
            System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
            ETCInput.SetAxisClampRotation(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisClampRotation(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Reports the clamp-rotation flag as one boolean.
            System.Boolean o = ETCInput.GetAxisClampRotation(arg0);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetAxisClampRotationValue(System.IntPtr L)
    {
        try
        {
            // Three values: the name, then the two numbers that SetAxisClampRotationValue takes.
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            // Slots 2 and 3 are forwarded in order as the second and third arguments; for example
            // SetAxisClampRotationValue("Horizontal", -45, 45) passes -45 then 45, each narrowed
            // to float.
            System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            ETCInput.SetAxisClampRotationValue(arg0, arg1, arg2);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetAxisClampRotationMinValue(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Sets one bound alone; the pair setter above sets both in a single call.
            System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            ETCInput.SetAxisClampRotationMinValue(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetAxisClampRotationMaxValue(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Sets the other bound alone, with the same float narrowing.
            System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            ETCInput.SetAxisClampRotationMaxValue(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisClampRotationMinValue(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Returns the stored min value as a widened float.
            System.Single o = ETCInput.GetAxisClampRotationMinValue(arg0);
            LuaInterface.LuaDLL.lua_pushnumber(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisClampRotationMaxValue(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Returns the stored max value as a widened float.
            System.Single o = ETCInput.GetAxisClampRotationMaxValue(arg0);
            LuaInterface.LuaDLL.lua_pushnumber(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetAxisDirecTransform(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // The transform must be a UnityEngine.Transform; CheckUnityObject rejects any other
            // object type.
            UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
            ETCInput.SetAxisDirecTransform(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisDirectTransform(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Pushes the Transform that ETCInput.GetAxisDirectTransform returns for the name.
            UnityEngine.Transform o = ETCInput.GetAxisDirectTransform(arg0);
            LuaInterface.ToLua.Push(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetAxisDirectAction(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Slot 2 is converted to the ETCAxis.DirectAction enum through CheckObject, as with
            // the DPad axis setter.
            ETCAxis.DirectAction arg1 = (ETCAxis.DirectAction)LuaInterface.ToLua.CheckObject(L, 2, typeof(ETCAxis.DirectAction));
            ETCInput.SetAxisDirectAction(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisDirectAction(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // The DirectAction result is pushed through ToLua's generic Push, like the other enum
            // getters.
            ETCAxis.DirectAction o = ETCInput.GetAxisDirectAction(arg0);
            LuaInterface.ToLua.Push(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetAxisAffectedAxis(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Slot 2 is converted to the ETCAxis.AxisInfluenced enum through CheckObject.
            ETCAxis.AxisInfluenced arg1 = (ETCAxis.AxisInfluenced)LuaInterface.ToLua.CheckObject(L, 2, typeof(ETCAxis.AxisInfluenced));
            ETCInput.SetAxisAffectedAxis(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisAffectedAxis(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // The AxisInfluenced result is pushed through ToLua's generic Push.
            ETCAxis.AxisInfluenced o = ETCInput.GetAxisAffectedAxis(arg0);
            LuaInterface.ToLua.Push(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetAxisOverTime(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // The over-time flag must be a Lua boolean; step and max value have their own setters.
            System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
            ETCInput.SetAxisOverTime(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisOverTime(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Reports the over-time flag as one boolean.
            System.Boolean o = ETCInput.GetAxisOverTime(arg0);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetAxisOverTimeStep(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Name and float step, forwarded to ETCInput.SetAxisOverTimeStep.
            System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            ETCInput.SetAxisOverTimeStep(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisOverTimeStep(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Returns the step as a widened float.
            System.Single o = ETCInput.GetAxisOverTimeStep(arg0);
            LuaInterface.LuaDLL.lua_pushnumber(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetAxisOverTimeMaxValue(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Name and float max value, forwarded to ETCInput.SetAxisOverTimeMaxValue.
            System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            ETCInput.SetAxisOverTimeMaxValue(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisOverTimeMaxValue(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Returns the max value as a widened float.
            System.Single o = ETCInput.GetAxisOverTimeMaxValue(arg0);
            LuaInterface.LuaDLL.lua_pushnumber(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxis(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // The axis value is a float widened to a Lua number; every poll repeats the name-keyed
            // call into ETCInput.
            System.Single o = ETCInput.GetAxis(arg0);
            LuaInterface.LuaDLL.lua_pushnumber(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisSpeed(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Same single-number result as GetAxis, read from ETCInput.GetAxisSpeed.
            System.Single o = ETCInput.GetAxisSpeed(arg0);
            LuaInterface.LuaDLL.lua_pushnumber(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisDownUp(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Each of the four Down queries takes only the axis name and returns one boolean from
            // the matching ETCInput method.
            System.Boolean o = ETCInput.GetAxisDownUp(arg0);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisDownDown(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Same name-in, boolean-out layout as GetAxisDownUp.
            System.Boolean o = ETCInput.GetAxisDownDown(arg0);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisDownRight(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Same name-in, boolean-out layout as GetAxisDownUp.
            System.Boolean o = ETCInput.GetAxisDownRight(arg0);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisDownLeft(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Same name-in, boolean-out layout as GetAxisDownUp.
            System.Boolean o = ETCInput.GetAxisDownLeft(arg0);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisPressedUp(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Each of the four Pressed queries takes only the axis name and returns one boolean
            // from the matching ETCInput method.
            System.Boolean o = ETCInput.GetAxisPressedUp(arg0);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisPressedDown(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Same layout as GetAxisPressedUp.
            System.Boolean o = ETCInput.GetAxisPressedDown(arg0);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisPressedRight(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Same layout as GetAxisPressedUp.
            System.Boolean o = ETCInput.GetAxisPressedRight(arg0);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetAxisPressedLeft(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Same layout as GetAxisPressedUp.
            System.Boolean o = ETCInput.GetAxisPressedLeft(arg0);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetButtonDown(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Button queries are keyed by the button's name, like the axis queries.
            System.Boolean o = ETCInput.GetButtonDown(arg0);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetButton(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Returns the boolean from ETCInput.GetButton for the named button.
            System.Boolean o = ETCInput.GetButton(arg0);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetButtonUp(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Returns the boolean from ETCInput.GetButtonUp for the named button.
            System.Boolean o = ETCInput.GetButtonUp(arg0);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetButtonValue(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Unlike the other button queries, this returns a number, widened from float.
            System.Single o = ETCInput.GetButtonValue(arg0);
            LuaInterface.LuaDLL.lua_pushnumber(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int op_Equality(System.IntPtr L)
    {
        try
        {
            // The __eq metamethod always receives the two operands of ==, so exactly two values
            // are expected.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            // ToObject is used instead of a Check call, so no type test comes before the cast; a
            // value that is not a UnityEngine.Object makes the cast throw, and the catch reports
            // it as a Lua error.
            UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
            UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
            // The comparison uses UnityEngine.Object's overloaded ==, so two references to one
            // object compare equal, and a destroyed object compares equal to null.
            System.Boolean o = arg0 == arg1;
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get__instance(System.IntPtr L)
    {
        try
        {
            // Pushes ETCInput._instance as it stands when read.
            LuaInterface.ToLua.Push(L, ETCInput._instance);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_instance(System.IntPtr L)
    {
        try
        {
            // Pushes whatever ETCInput.instance returns; this is the only accessor Lua has for it,
            // since its setter was registered as null.
            LuaInterface.ToLua.Push(L, ETCInput.instance);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set__instance(System.IntPtr L)
    {
        try
        {
            // The assigned value is read from slot 2, with no argument-count check;
            // CheckUnityObject rejects values that are not ETCInput, and the accepted value
            // replaces ETCInput._instance.
            ETCInput arg0 = (ETCInput)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(ETCInput));
            ETCInput._instance = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
}
