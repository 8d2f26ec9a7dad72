-- Realtime PvP, as C# (RealtimePvpManager) calls it.
RealtimePvpMgr = {}

function RealtimePvpMgr.Start()
    print("RealtimePvpMgr.Start")
end

function RealtimePvpMgr.Unload()
    print("RealtimePvpMgr.Unload")
end

function RealtimePvpMgr.OnDestory()
    print("RealtimePvpMgr.OnDestory")
end
