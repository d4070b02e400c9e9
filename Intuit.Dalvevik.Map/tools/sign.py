#!/usr/bin/env python3
"""Signs files for Intuit.Dalvevik.Map.Security.FileSignatureHandler (same default key and delimiter).

Appends <!--Signature:hex HMAC-SHA256 of the content-->; a file already signed is signed anew.
Usage: python3 sign.py FILE...
"""
import hashlib
import hmac
import sys

KEY = b"Intuit.Dalvevik.Map.Security.FileSignatureHandler/1"
DELIMITER = b"<!--Signature:"

for path in sys.argv[1:]:
    with open(path, "rb") as f:
        content = f.read()
    at = content.rfind(DELIMITER)
    if at >= 0:
        content = content[:at]
    signature = hmac.new(KEY, content, hashlib.sha256).hexdigest().encode("ascii")
    with open(path, "wb") as f:
        f.write(content + DELIMITER + signature + b"-->")
