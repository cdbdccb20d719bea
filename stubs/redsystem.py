#!/usr/bin/env python3
"""Stand-in for the maker's remote switch server: answers /redsystem/api/check with the switches
given at start. The game reaches it as an HTTP proxy:
    python3 stubs/redsystem.py PORT COMMENT PROMO      (e.g. 8765 on off)
    http_proxy=http://127.0.0.1:PORT dotnet run --project example
"""
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlparse

port, comment, promo = int(sys.argv[1]), sys.argv[2], sys.argv[3]


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        if urlparse(self.path).path != "/redsystem/api/check":
            self.send_error(404)
            return
        body = json.dumps({"comment": comment, "promo": promo}).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(("127.0.0.1", port), Handler).serve_forever()
