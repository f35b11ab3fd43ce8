#!/usr/bin/env python3
"""Stand-in for the vendor's web services, for runs and tests on this machine.

- Amazon S3: GET /<bucket>/<key> answers the file <root>/<bucket>/<key> (path style, as the
  AWS SDK asks when AWS_ENDPOINT_URL_S3 points here); 404 when there is none.
- The AMPV service: POST /printer/api/ampv answers 401 without an x-api-key header, else 200.
- Analytics: POST /collect answers 200.
Each POST body is recorded as a numbered file in <records>/ampv or <records>/collect.

Usage: server.py --port 8765 --root FOLDER --records FOLDER [--exit-with-stdin]
(--exit-with-stdin: stop when standard input closes, so a test run that started it ends it.)
"""
import argparse
import email.utils
import hashlib
import http.server
import os
import sys
import threading


def make_handler(root, records):
    class Handler(http.server.BaseHTTPRequestHandler):
        def do_GET(self):
            path = os.path.normpath(os.path.join(root, self.path.split("?")[0].lstrip("/")))
            if not path.startswith(os.path.abspath(root) + os.sep) or not os.path.isfile(path):
                self.answer(404, b"<Error><Code>NoSuchKey</Code></Error>", "application/xml")
                return
            with open(path, "rb") as f:
                body = f.read()
            self.answer(200, body, "application/octet-stream", {
                "ETag": '"%s"' % hashlib.md5(body).hexdigest(),
                "Last-Modified": email.utils.formatdate(os.path.getmtime(path), usegmt=True),
            })

        def do_POST(self):
            body = self.rfile.read(int(self.headers.get("Content-Length") or 0))
            route = self.path.split("?")[0]
            if route == "/printer/api/ampv":
                if not self.headers.get("x-api-key"):
                    self.answer(401, b'{"message":"Unauthorized"}', "application/json")
                    return
                self.record("ampv", body)
                self.answer(200, b'{"result":"ok"}', "application/json")
            elif route == "/collect":
                self.record("collect", body)
                self.answer(200, b"", "image/gif")
            else:
                self.answer(404, b"", "text/plain")

        def record(self, kind, body):
            folder = os.path.join(records, kind)
            os.makedirs(folder, exist_ok=True)
            number = len(os.listdir(folder)) + 1
            with open(os.path.join(folder, "%04d.txt" % number), "wb") as f:
                f.write(body)

        def answer(self, status, body, content_type, headers=None):
            self.send_response(status)
            self.send_header("Content-Type", content_type)
            self.send_header("Content-Length", str(len(body)))
            for name, value in (headers or {}).items():
                self.send_header(name, value)
            self.end_headers()
            self.wfile.write(body)

        def log_message(self, format, *args):
            pass

    return Handler


if __name__ == "__main__":
    parser = argparse.ArgumentParser()
    parser.add_argument("--port", type=int, default=8765)
    parser.add_argument("--root", default=".")
    parser.add_argument("--records", default="records")
    parser.add_argument("--exit-with-stdin", action="store_true")
    args = parser.parse_args()
    if args.exit_with_stdin:
        threading.Thread(target=lambda: (sys.stdin.read(), os._exit(0)), daemon=True).start()
    server = http.server.ThreadingHTTPServer(("127.0.0.1", args.port), make_handler(args.root, args.records))
    server.serve_forever()
