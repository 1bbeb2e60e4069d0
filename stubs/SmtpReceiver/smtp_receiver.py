#!/usr/bin/python3
"""Stands in for the mail server (SMTP with STARTTLS) that AppHelpers.SendMail sends through.

Built on aiosmtpd (Debian package python3-aiosmtpd). It accepts any user name and password and
stores every message, attachments and all, in a maildir: FOLDER/mail/new/. On its first start it
makes itself a certificate for "localhost" (FOLDER/cert.pem, with openssl); Mono must trust it:
    cert-sync --user FOLDER/cert.pem
The program's mail settings then point here: server localhost, port PORT.

    python3 smtp_receiver.py [PORT] [FOLDER]        (defaults: 8025, ./smtp-receiver)
"""
import os
import ssl
import subprocess
import sys
import time

from aiosmtpd.controller import Controller
from aiosmtpd.handlers import Mailbox
from aiosmtpd.smtp import AuthResult

port = int(sys.argv[1]) if len(sys.argv) > 1 else 8025
folder = os.path.abspath(sys.argv[2] if len(sys.argv) > 2 else "smtp-receiver")
os.makedirs(folder, exist_ok=True)
cert = os.path.join(folder, "cert.pem")
key = os.path.join(folder, "key.pem")
if not os.path.exists(cert):
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "3650",
                    "-keyout", key, "-out", cert, "-subj", "/CN=localhost",
                    "-addext", "subjectAltName=DNS:localhost"], check=True, capture_output=True)

context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
# Mono's TLS offers only older signature algorithms, which OpenSSL's default level refuses.
context.set_ciphers("DEFAULT:@SECLEVEL=0")
context.load_cert_chain(cert, key)


def accept_any(server, session, envelope, mechanism, auth_data):
    return AuthResult(success=True)


controller = Controller(Mailbox(os.path.join(folder, "mail")), hostname="localhost", port=port,
                        tls_context=context, require_starttls=False, authenticator=accept_any)
controller.start()
print(f"SMTP receiver on localhost:{port}, mail in {folder}/mail/new, certificate {cert}", flush=True)
try:
    while True:
        time.sleep(3600)
except KeyboardInterrupt:
    controller.stop()
