-- Network messages, as C# (NetworkManager and the "DispatchMessage" command) hands them on.
NetworkMgr = {}

function NetworkMgr.Start()
    print("NetworkMgr.Start")
end

function NetworkMgr.Unload()
    print("NetworkMgr.Unload")
end

function NetworkMgr.OnSocket(key, data)
    print("NetworkMgr.OnSocket " .. tostring(key))
end
