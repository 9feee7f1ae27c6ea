#!/usr/bin/env python3
# Stand-in for the mod's update server (its comm.php and the download mirror), so that the
# updater can run and be tested here. Every answer is computed from a data folder:
#   maintenance.txt      "on" puts the server in maintenance, "off" does not
#   versionUpdater.txt   the updater's version on the server; ZenneTec.exe beside it is that updater
#   downloads/N.zip      the update package that brings the mod to version N
#   packs/ID/pack.xml    a community pack, with mini.png, image.png and pack.zip in the same folder
# Usage: python3 serveur.py PORT DATA_FOLDER
# It listens on 127.0.0.1; the program reaches it unchanged with http_proxy=http://127.0.0.1:PORT.
import os
import sys
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

DONNEES = "."


def lire(nom):
    with open(os.path.join(DONNEES, nom), encoding="utf-8") as f:
        return f.read().strip()


def paquetages():
    """Sizes of the update packages, by version."""
    rep = os.path.join(DONNEES, "downloads")
    return {int(n[:-4]): os.path.getsize(os.path.join(rep, n))
            for n in os.listdir(rep) if n.endswith(".zip") and n[:-4].isdigit()}


def packs(base):
    racine = ET.Element("packs")
    rep = os.path.join(DONNEES, "packs")
    for ident in sorted(os.listdir(rep), key=int):
        pack = ET.parse(os.path.join(rep, ident, "pack.xml")).getroot()
        ET.SubElement(pack, "id").text = ident
        for balise, fichier in (("urlImageMini", "mini.png"), ("urlImage", "image.png"), ("urlDownload", "pack.zip")):
            ET.SubElement(pack, balise).text = "%spacks/%s/%s" % (base, ident, fichier)
        racine.append(pack)
    return ET.tostring(racine, encoding="unicode")


def repondre(action, params, base):
    if action == "getMaintenance":
        return lire("maintenance.txt")
    if action == "getVersionUpdater":
        return lire("versionUpdater.txt")
    if action == "getUrlUpdater":
        return base + "ZenneTec.exe"
    if action == "getVersion":
        return str(max(paquetages(), default=0))
    if action == "getTaille":
        version = int(params["version"][0])
        return str(sum(t for n, t in paquetages().items() if n > version))
    if action == "getMirroirPrincipale":
        return base + "downloads/"
    if action == "getPackComm":
        return packs(base)
    return None


class Serveur(BaseHTTPRequestHandler):
    def log_message(self, format, *args):
        pass

    def envoyer(self, code, corps, type_contenu):
        self.send_response(code)
        self.send_header("Content-Type", type_contenu)
        self.send_header("Content-Length", str(len(corps)))
        self.end_headers()
        self.wfile.write(corps)

    def do_GET(self):
        url = urlsplit(self.path)
        base = "http://%s/updater/" % (url.netloc or self.headers["Host"])
        chemin = os.path.normpath(url.path.split("/updater/", 1)[-1])
        if chemin == "comm.php":
            params = parse_qs(url.query)
            reponse = repondre(params.get("action", [""])[0], params, base)
            if reponse is None:
                self.envoyer(400, b"unknown action", "text/plain")
            else:
                self.envoyer(200, reponse.encode("utf-8"), "text/plain; charset=utf-8")
            return
        fichier = os.path.join(DONNEES, chemin)
        if chemin.startswith("..") or not os.path.isfile(fichier):
            self.envoyer(404, b"not found", "text/plain")
            return
        with open(fichier, "rb") as f:
            self.envoyer(200, f.read(), "application/octet-stream")


if __name__ == "__main__":
    DONNEES = sys.argv[2]
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Serveur).serve_forever()
