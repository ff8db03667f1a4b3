#!/bin/bash
# Builds the site and serves it at http://127.0.0.1:$PORT/ (default 8080): fastcgi-mono-server4 behind nginx.
# Both stop when this script ends (Ctrl-C, or a kill of its pid); their logs are in run/.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-9000}
site=$PWD/src/Online_Mobile_Store
dotnet build "$site" -nologo -v q
mkdir -p run
sed "s|@PORT@|$PORT|; s|@FASTCGI_PORT@|$FASTCGI_PORT|; s|@SITE@|$site|" nginx.conf > run/nginx.conf
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$FASTCGI_PORT > run/fastcgi.log 2>&1 &
fastcgi=$!
nginx -p "$PWD/run" -c "$PWD/run/nginx.conf" -g 'daemon off;' > run/nginx.log 2>&1 &
trap "kill $fastcgi $!; wait" EXIT
trap exit INT TERM
echo "Serving http://127.0.0.1:$PORT/"
wait
