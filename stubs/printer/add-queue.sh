#!/bin/sh
# Stand-in for the sticky-note printer's print queue: a CUPS queue on Debian's cups-pdf backend.
# Starts cupsd when it isn't running and adds the queue (default cyrerio_MIP-001); what is
# printed to it lands as a PDF in ~/PDF. The optional description and model are what the WMI
# stand-in (stubs/System.Management) reports as the printer's Name and DriverName.
# Usage: add-queue.sh [queue-name [description [make-and-model]]]
set -e
queue="${1:-cyrerio_MIP-001}"
if ! pgrep -x cupsd >/dev/null 2>&1; then
    cupsd
    for i in 1 2 3 4 5 6 7 8 9 10; do lpstat -r >/dev/null 2>&1 && break; sleep 1; done
fi
ppd="$(mktemp)"
sed "${3:+s/^\*NickName:.*/*NickName: \"$3\"/}" /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd >"$ppd"
lpadmin -p "$queue" -E -v cups-pdf:/ -P "$ppd" -D "${2:-$queue}"
rm -f "$ppd"
cupsenable "$queue"
cupsaccept "$queue"
echo "queue $queue ready; PDFs land in ~/PDF"
