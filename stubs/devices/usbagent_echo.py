#!/usr/bin/env python3
"""Stand-in for the USB agent's (EDUSBAgent) server: answers the agent link's echo check.

The link (stubs/Mivolix.PCC.USB, TcpListenerProxy) sends one line with the message name; this
server answers "EchoMessage" with "OKMessage" and anything else with "UnknownMessage".
Usage: usbagent_echo.py PORT [HOST]   (HOST defaults to 127.0.0.1)
"""
import socketserver
import sys


class Handler(socketserver.StreamRequestHandler):
    def handle(self):
        line = self.rfile.readline().decode("ascii", "replace").strip()
        self.wfile.write(b"OKMessage\n" if line == "EchoMessage" else b"UnknownMessage\n")


if __name__ == "__main__":
    port = int(sys.argv[1])
    host = sys.argv[2] if len(sys.argv) > 2 else "127.0.0.1"
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    with socketserver.ThreadingTCPServer((host, port), Handler) as server:
        print("listening on %s:%d" % (host, port), flush=True)
        server.serve_forever()
