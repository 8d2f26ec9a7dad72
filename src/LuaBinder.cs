/*
 * Builds a nested tree of Lua modules. Each BeginModule opens a child of the module currently open
 * and EndModule returns to its parent, so the calls must stay balanced for later wraps to land in
 * the right module.
 */
using LuaInterface;

/// <summary>
/// Registers every wrap with the Lua state, each in its module.
/// </summary>
public static class LuaBinder {
    public static void Bind(LuaState L) {
        L.BeginModule(null);
        ShipMoveViewWrap.Register(L);
        PrefabLightmapDataWrap.Register(L);
        SpinWithMouseWrap.Register(L);
        ETCInputWrap.Register(L);
        L.BeginModule("LuaFramework");
        LuaFramework_GameManagerWrap.Register(L);
        LuaFramework_IOSSDKManagerWrap.Register(L);
        LuaFramework_ViewManagerWrap.Register(L);
        LuaFramework_LayerTypeWrap.Register(L);
        // This module is nested inside LuaFramework, so OperOrder's wrap ends up under
        // LuaFramework.ViewManager; the two EndModule calls after it close this module and then
        // LuaFramework.
        L.BeginModule("ViewManager");
        LuaFramework_ViewManager_OperOrderWrap.Register(L);
        L.EndModule();
        L.EndModule();
        SeekerWrap.Register(L);
        DynamicGridObstacleWrap.Register(L);
        L.BeginModule("Seeker");
        Seeker_ModifierPassWrap.Register(L);
        L.EndModule();
        L.BeginModule("Pathfinding");
        Pathfinding_MonoModifierWrap.Register(L);
        Pathfinding_FunnelModifierWrap.Register(L);
        L.EndModule();
        L.BeginModule("UnityEngine");
        UnityEngine_GameObjectWrap.Register(L);
        L.EndModule();
        L.BeginModule("iTween");
        iTween_EaseTypeWrap.Register(L);
        L.EndModule();
        // Closes the root module opened with null at the top.
        L.EndModule();
    }
}
