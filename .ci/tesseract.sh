#!/usr/bin/env bash
# OCR (MELVANOR.Tesseract): Debian's Tesseract 5 / Leptonica 1.82 and English data for the Tesseract package.
# MELVANOR.Tesseract.csproj copies the libraries in under the package's own names at build time.
set -euo pipefail
pkgs="tesseract-ocr tesseract-ocr-eng libtesseract5 liblept5"
if ! dpkg -s $pkgs >/dev/null 2>&1; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq
  apt-get install -y -qq $pkgs >/dev/null
fi
