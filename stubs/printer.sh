#!/usr/bin/env bash
# Stands in for the printer, a device that Foi fiscale›Print's window (FrmDateTiparire) lists and
# prints on: a PDF printer of CUPS (cups-pdf), which Mono's System.Drawing.Printing finds through
# libcups. Starts cupsd in the background when no scheduler answers and prints its pid (stop it
# with kill), then adds the queue PDF and makes it the default when it is missing. Its pages go to
# the folder that Out names in /etc/cups/cups-pdf.conf: ~/PDF of the user who prints.
set -u
running() { lpstat -r 2>/dev/null | grep -qx "scheduler is running"; }
if ! running; then
    cupsd -f >/dev/null 2>&1 &
    echo $!
    for _ in $(seq 50); do
        running && break
        sleep 0.1
    done
fi
lpstat -v PDF >/dev/null 2>&1 \
    || { lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd && lpadmin -d PDF; }
