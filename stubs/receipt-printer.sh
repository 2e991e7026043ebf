#!/bin/sh
# Stand-in for the receipt printer: starts CUPS and adds the PDF printer "Receipt"
# (printer-driver-cups-pdf); what it prints lands as a PDF in $HOME/PDF.
set -e
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 1 50); do lpstat -r 2>/dev/null | grep -qx "scheduler is running" && break; sleep 0.2; done
lpstat -p Receipt >/dev/null 2>&1 || lpadmin -p Receipt -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
