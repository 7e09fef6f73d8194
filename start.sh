#!/usr/bin/env bash
# Starts the warehouse API stand-in and the mail stand-in on this machine, then the app on the
# stand-in device, reading a person's commands from standard input. The stand-ins stop when the
# app ends. Their output goes to .run/server.log and .run/mail.log.
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p .run

# The mail stand-in: Debian's aiosmtpd.
if ! /usr/bin/python3 -c "import aiosmtpd" 2>/dev/null; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq python3-aiosmtpd >/dev/null
fi
dotnet build G3InboundAPP.slnx -v q -nologo >/dev/null

dotnet stubs/Server/bin/Debug/net10.0/WarehouseApi.dll >.run/server.log 2>&1 &
server=$!
/usr/bin/python3 -u -m aiosmtpd -n -l 127.0.0.1:2525 >.run/mail.log 2>&1 &
mail=$!
trap 'kill $server $mail 2>/dev/null' EXIT
for _ in $(seq 100); do
  (echo >/dev/tcp/127.0.0.1/44290) 2>/dev/null && break
  sleep 0.2
done

# The app's SMTP settings point at the mail stand-in.
export PREFERENCES_FILE="${PREFERENCES_FILE:-$HOME/.local/share/G3InboundAPP/preferences.json}"
python3 - <<'PY'
import json, os
path = os.environ["PREFERENCES_FILE"]
os.makedirs(os.path.dirname(path), exist_ok=True)
prefs = json.load(open(path)) if os.path.exists(path) else {}
prefs.update(SmtpHost="127.0.0.1", SmtpPort="2525")
json.dump(prefs, open(path, "w"))
PY

http_proxy=http://127.0.0.1:44290 dotnet example/bin/Debug/net10.0/G3InboundAPP.Example.dll
