#!/usr/bin/env python3
"""Stand-in for the game's realtime PvP server: a TCP server on 127.0.0.1 that answers each framed
message ([ushort length, little-endian][payload]) by sending the same frame back.
Usage: python3 stubs/pvp-server.py [port]   (default 8766, AppConst.SocketPort)"""
import socketserver, struct, sys


class Echo(socketserver.BaseRequestHandler):
    def handle(self):
        pending = b""
        while True:
            data = self.request.recv(8192)
            if not data:
                return
            pending += data
            while len(pending) >= 2:
                (length,) = struct.unpack("<H", pending[:2])
                if len(pending) < 2 + length:
                    break
                frame, pending = pending[:2 + length], pending[2 + length:]
                self.request.sendall(frame)


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8766
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    with socketserver.ThreadingTCPServer(("127.0.0.1", port), Echo) as server:
        print("PvP server stand-in on 127.0.0.1:%d" % port, flush=True)
        server.serve_forever()
