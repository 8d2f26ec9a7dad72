-- The game's start, as C# (GameManager) calls it.
GameMgr = {}

-- Bundles cached before the game starts; effect/alleffect also has its effects preloaded.
function GameMgr.GetInitCache()
    return "effect/alleffect"
end

-- Models preloaded after the cache: "bundle;model" (or a bundle whose model has its name).
function GameMgr.GetModelPrefab()
    return "model/ships;ship01"
end

function GameMgr.OnInitOK()
    GameMgr.initOK = true
    print("GameMgr.OnInitOK")
end
