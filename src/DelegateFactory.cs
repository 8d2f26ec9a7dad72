using System;
using LuaInterface;

/// <summary>
/// Makes the C# delegates the wraps hand on from Lua functions.
/// </summary>
public static class DelegateFactory {
    public static Delegate CreateDelegate(Type t, LuaFunction func) {
        if (t == typeof(ShipMoveView.OnArrive)) return new ShipMoveView.OnArrive(() => func.Call());
        if (t == typeof(Action)) return new Action(() => func.Call());
        if (t == typeof(OnPathDelegate)) return new OnPathDelegate(p => func.Call(p));
        throw new LuaException("no delegate of type " + t.FullName + " can be made from a Lua function");
    }
}
