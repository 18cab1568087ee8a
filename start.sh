#!/usr/bin/env bash
# Serves stubs/server on 127.0.0.1 in place of the maker's file server, then runs the app on the
# stand-in device with files.example and forms.example pointed there; the server stops when the app quits.
cd "$(dirname "$0")"
port=${PORT:-8642}
python3 -m http.server "$port" --bind 127.0.0.1 --directory stubs/server >/dev/null 2>&1 &
trap 'kill $!' EXIT
DEVICE_HOSTS="files.example=http://127.0.0.1:$port forms.example=http://127.0.0.1:$port" dotnet run --project stubs/start
