#!/usr/bin/python3
"""Stands in for the e-invoicing service (TrustPoint API) that LaskutusTrustPoint sends invoices to.

Its two calls, as form posts:
  .../requirekey.php     cid, apicode  -> a 32-character transfer key ("error ..." without them)
  .../committransfer.php datastream    -> the invoice XML with that key; answers "ok" and keeps the
                                          XML as FOLDER/<billnum>.xml ("error ..." on a bad key)
The program's setting laskutuspalvelu_osoite (AppSettings.Laskutuspalvelu_osoite) points here:
http://localhost:PORT/API/

    python3 laskutuspalvelu.py [PORT] [FOLDER]      (defaults: 8090, ./laskutuspalvelu)
"""
import os
import secrets
import sys
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs

port = int(sys.argv[1]) if len(sys.argv) > 1 else 8090
folder = os.path.abspath(sys.argv[2] if len(sys.argv) > 2 else "laskutuspalvelu")
os.makedirs(folder, exist_ok=True)
keys = set()


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        form = {k: v[0] for k, v in parse_qs(body).items()}
        if self.path.endswith("/requirekey.php"):
            answer = self.key(form)
        elif self.path.endswith("/committransfer.php"):
            answer = self.commit(form)
        else:
            answer = "error: unknown call"
        data = answer.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def key(self, form):
        if not form.get("cid") or not form.get("apicode"):
            return "error: cid and apicode needed"
        key = secrets.token_hex(16)
        keys.add(key)
        return key

    def commit(self, form):
        try:
            root = ET.fromstring(form.get("datastream", ""))
        except ET.ParseError as e:
            return f"error: {e}"
        if root.findtext("transferkey") not in keys:
            return "error: unknown transfer key"
        keys.discard(root.findtext("transferkey"))
        billnum = root.findtext("dataset/billnum") or "lasku"
        with open(os.path.join(folder, billnum + ".xml"), "w", encoding="utf-8") as f:
            f.write(form["datastream"])
        return "ok"


print(f"e-invoicing stand-in on http://localhost:{port}/API/, invoices in {folder}", flush=True)
HTTPServer(("127.0.0.1", port), Handler).serve_forever()
