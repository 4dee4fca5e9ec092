#!/usr/bin/env python3
"""Stand-in for Ustream's channel-info API (XML form) and for the program's version server.

Run:  python3 stubs/ustream_api.py PORT [DATA_DIR]
Listens on 127.0.0.1:PORT. The program keeps its real addresses; http_proxy=http://127.0.0.1:PORT
sends its requests here (Mono then asks for the whole URL as the request path).
  GET .../xml/channel/<name>/getInfo?key=K  the channel's info from DATA_DIR/channels.json, read
                                            again on every request; an unknown channel or an empty
                                            key gets the API's error reply
  GET .../image.png                         the blank placeholder image src/Resources/Blank.png
  GET .../version                           the newest version number, from DATA_DIR/version.txt
DATA_DIR defaults to this folder.
"""
import json
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit
from xml.sax.saxutils import escape

DATA_DIR = sys.argv[2] if len(sys.argv) > 2 else os.path.dirname(os.path.abspath(__file__))
IMAGE = 'http://static-cdn1.ustream.tv/image.png'
BLANK_PNG = os.path.join(os.path.dirname(os.path.abspath(__file__)), '..', 'src', 'Resources', 'Blank.png')


def channel_xml(name, key):
    with open(os.path.join(DATA_DIR, 'channels.json'), encoding='utf-8') as f:
        channel = json.load(f).get(name)
    if channel is None or not key:
        error = 'ERR_INVALID_KEY' if not key else 'ERR_CHANNEL_NOT_FOUND'
        return '<xml><results></results><msg>%s</msg><error>%s</error></xml>' % (error, error)
    return ('<xml><results><title>%s</title><url>http://www.ustream.tv/channel/%s</url>'
            '<description>%s</description><status>%s</status>'
            '<imageUrl><small>%s</small><medium>%s</medium></imageUrl>'
            '<viewersNow>%d</viewersNow></results><msg></msg><error></error></xml>'
            % (escape(channel['title']), escape(name), escape(channel['description']),
               escape(channel['status']), IMAGE, IMAGE, channel['viewers']))


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        parts = url.path.strip('/').split('/')
        if len(parts) == 4 and parts[:2] == ['xml', 'channel'] and parts[3] == 'getInfo':
            key = parse_qs(url.query).get('key', [''])[0]
            self.reply('text/xml; charset=utf-8', channel_xml(parts[2], key).encode('utf-8'))
        elif parts[-1] == 'image.png':
            with open(BLANK_PNG, 'rb') as f:
                self.reply('image/png', f.read())
        elif parts[-1] == 'version':
            with open(os.path.join(DATA_DIR, 'version.txt'), 'rb') as f:
                self.reply('text/plain', f.read())
        else:
            self.send_error(404)

    def reply(self, content_type, body):
        self.send_response(200)
        self.send_header('Content-Type', content_type)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == '__main__':
    ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
