# Stand-in for the licensing service: an HTTP server on 127.0.0.1 that refuses every licence.
# POST and DELETE under any key answer status 200 with data.message saying the licence is refused.
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class Handler(BaseHTTPRequestHandler):
    def answer(self):
        length = int(self.headers.get('Content-Length') or 0)
        self.rfile.read(length)
        key = self.path.rstrip('/').rsplit('/', 1)[-1]
        body = json.dumps({'data': {'message': 'Licence refused for key ' + key + ': this licence service stand-in grants no licence.'}}).encode()
        self.send_response(200)
        self.send_header('Content-Type', 'application/json')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    do_POST = answer
    do_DELETE = answer


if __name__ == '__main__':
    HTTPServer(('127.0.0.1', int(sys.argv[1]) if len(sys.argv) > 1 else 5077), Handler).serve_forever()
