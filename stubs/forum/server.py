#!/usr/bin/env python3
# Stand-in for a vBulletin-style forum's web site (the real one can't be had here). It serves the
# smilies page /misc.php?do=getsmilies, built from the GIF files in images/smilies/ beside this
# file (the code of NAME.gif is :NAME:), laid out as the built-in forum's XPaths expect, and the
# images themselves under /images/smilies/.
# Usage: python3 stubs/forum/server.py PORT   (listens on 127.0.0.1)
import html
import os
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlsplit

SMILIES = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'images', 'smilies')


class Forum(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        image = os.path.join(SMILIES, os.path.basename(url.path))
        if url.path == '/misc.php' and parse_qs(url.query).get('do') == ['getsmilies']:
            rows = ''.join('<tr><td><img src="images/smilies/%s" alt="" /></td><td>:%s:</td></tr>\n'
                           % (html.escape(name), html.escape(name[:-4]))
                           for name in sorted(os.listdir(SMILIES)) if name.endswith('.gif'))
            page = '<html><body><table><tr><th>Smilie</th><th>Text</th></tr>\n%s</table></body></html>' % rows
            self.answer(200, 'text/html; charset=utf-8', page.encode('utf-8'))
        elif url.path.startswith('/images/smilies/') and os.path.isfile(image):
            with open(image, 'rb') as f:
                self.answer(200, 'image/gif', f.read())
        else:
            self.answer(404, 'text/plain', b'not found')

    def answer(self, status, content_type, body):
        self.send_response(status)
        self.send_header('Content-Type', content_type)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == '__main__':
    HTTPServer(('127.0.0.1', int(sys.argv[1])), Forum).serve_forever()
