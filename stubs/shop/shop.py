"""Stand-in for the shop's web server (hard-coded in Order as http://h1.shop.example), which these
machines cannot reach. The client reaches it as its HTTP proxy on 127.0.0.1, so a request line
holds the whole URL; only its path is used.

GET serves the files under the folder given as the second argument (default: this script's
folder), e.g. /exchange/out/price2.xml and /exchange/out/images/small/NNNNNNNN.jpg; 404 when
missing. POST /scripts/rcvorder.php stores the form field "order" as orders/order-N.xml in that
folder and answers OK.

Usage: python3 shop.py [port] [folder]   (port 8765 by default)
"""
import http.server
import os
import sys
import urllib.parse

FOLDER = os.path.abspath(sys.argv[2] if len(sys.argv) > 2 else os.path.dirname(__file__))


class Handler(http.server.SimpleHTTPRequestHandler):
    def __init__(self, *args, **kwargs):
        super().__init__(*args, directory=FOLDER, **kwargs)

    def do_GET(self):
        self.path = urllib.parse.urlsplit(self.path).path
        super().do_GET()

    def do_POST(self):
        if urllib.parse.urlsplit(self.path).path != "/scripts/rcvorder.php":
            self.send_error(404)
            return
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        order = urllib.parse.parse_qs(body, keep_blank_values=True).get("order", [""])[0]
        folder = os.path.join(FOLDER, "orders")
        os.makedirs(folder, exist_ok=True)
        name = os.path.join(folder, "order-%d.xml" % (len(os.listdir(folder)) + 1))
        with open(name, "w", encoding="utf-8") as f:
            f.write(order)
        answer = b"OK"
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(answer)))
        self.end_headers()
        self.wfile.write(answer)


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
    http.server.ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
