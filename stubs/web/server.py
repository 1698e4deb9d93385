#!/usr/bin/env python3
"""Stand-in for the QRZ.com XML data service and the ARRL web pages, which can't be had here.

One HTTP server on 127.0.0.1 (python3 server.py [--port 8073]):
  /xml/current/?username=U;password=P;agent=A   logon: a new Session Key, or a Session Error
  /xml/current/?s=KEY;callsign=CALL             the callsign record from qrz_data.xml
  /xml/current/?s=KEY;dxcc=CALL-or-NUMBER       the DXCC entity of a call (longest prefix) or number
  /xml/current/?s=KEY;bio=CALL                  the biography of a call
Answers use the QRZ XML layout. An unknown call gives the Session Error "Not found: CALL", an
unknown key the Session Error "Invalid session key". Users, calls and entities come from
qrz_data.xml beside this file.
  /arrl/NAME                                    the file arrl/NAME beside this file
"""
import argparse
import os
import secrets
import time
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import unquote
from xml.sax.saxutils import escape

HERE = os.path.dirname(os.path.abspath(__file__))
DATA = ET.parse(os.path.join(HERE, "qrz_data.xml")).getroot()
USERS = {u.get("username"): u.get("password") for u in DATA.findall("User")}
CALLS = {c.findtext("call").upper(): c for c in DATA.findall("Callsign")}
ENTITIES = DATA.findall("DXCC")
SESSIONS = {}


def element(name, record, skip=()):
    fields = "".join("<%s>%s</%s>" % (f.tag, escape(f.text or ""), f.tag) for f in record if f.tag not in skip)
    return "<%s>%s</%s>" % (name, fields, name)


def session(key="", error=""):
    parts = []
    if key:
        SESSIONS[key] += 1
        parts.append("<Key>%s</Key><Count>%d</Count><SubExp>non-subscriber</SubExp>" % (key, SESSIONS[key]))
    if error:
        parts.append("<Error>%s</Error>" % escape(error))
    parts.append("<GMTime>%s</GMTime>" % time.strftime("%a %b %d %H:%M:%S %Y", time.gmtime()))
    return "<Session>%s</Session>" % "".join(parts)


def entity_for(value):
    if value.isdigit():
        return next((e for e in ENTITIES if e.findtext("dxcc") == value.lstrip("0").zfill(1)), None)
    record = CALLS.get(value.upper())
    if record is not None and record.findtext("dxcc"):
        return entity_for(record.findtext("dxcc"))
    best = None
    for e in ENTITIES:
        for prefix in (e.findtext("prefixes") or "").split(","):
            if prefix and value.upper().startswith(prefix) and (best is None or len(prefix) > len(best[0])):
                best = (prefix, e)
    return best[1] if best else None


def answer(query):
    args = {}
    for part in query.replace("&", ";").split(";"):
        if "=" in part:
            name, value = part.split("=", 1)
            args[name.strip().lower()] = unquote(value).strip()
    if "username" in args:
        if USERS.get(args["username"]) is None or USERS[args["username"]] != args.get("password"):
            return session(error="Username/password incorrect")
        key = secrets.token_hex(16)
        SESSIONS[key] = 0
        return session(key)
    key = args.get("s", "")
    if key not in SESSIONS:
        return session(error="Invalid session key")
    if "callsign" in args:
        record = CALLS.get(args["callsign"].upper())
        if record is None:
            return session(key, "Not found: " + args["callsign"].upper())
        return element("Callsign", record, skip=("bio",)) + session(key)
    if "dxcc" in args:
        found = entity_for(args["dxcc"])
        if found is None:
            return session(key, "Not found: " + args["dxcc"].upper())
        return element("DXCC", found, skip=("prefixes",)) + session(key)
    if "bio" in args:
        record = CALLS.get(args["bio"].upper())
        if record is None:
            return session(key, "Not found: " + args["bio"].upper())
        bio = record.findtext("bio") or ""
        return "<Bio><call>%s</call><size>%d</size><bio>%s</bio></Bio>" % (
            escape(record.findtext("call")), len(bio), escape(bio)) + session(key)
    return session(key, "Unknown query")


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        path, _, query = self.path.partition("?")
        if path.startswith("/xml/"):
            body = ('<?xml version="1.0" encoding="utf-8"?>\n<QRZDatabase version="1.34" '
                    'xmlns="http://xmldata.qrz.com">%s</QRZDatabase>\n' % answer(query)).encode("utf-8")
            self.reply(200, "text/xml; charset=utf-8", body)
            return
        name = os.path.basename(unquote(path))
        file = os.path.join(HERE, "arrl", name)
        if path.startswith("/arrl/") and name and os.path.isfile(file):
            with open(file, "rb") as f:
                kind = "text/html" if name.endswith(".html") else "text/plain"
                self.reply(200, kind + "; charset=utf-8", f.read())
            return
        self.reply(404, "text/plain", b"Not found\n")

    def reply(self, status, kind, body):
        self.send_response(status)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, form, *args):
        print("stand-in web server: " + form % args, flush=True)


if __name__ == "__main__":
    parser = argparse.ArgumentParser()
    parser.add_argument("--port", type=int, default=8073)
    port = parser.parse_args().port
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("stand-in web server on http://127.0.0.1:%d" % server.server_address[1], flush=True)
    server.serve_forever()
