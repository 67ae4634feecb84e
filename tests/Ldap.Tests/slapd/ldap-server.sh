#!/bin/bash
# Local LDAP server for 009 (the tests and the README example): Debian's slapd on 127.0.0.1,
# not as a system service.
#   ldap-server.sh start RUNDIR [LDAP_PORT] [LDAPS_PORT]   (defaults 3890, 6360)
#   ldap-server.sh stop RUNDIR
# start makes RUNDIR with a self-signed certificate (RUNDIR/server.pem, also the CA file for
# LDAPTLS_CACERT), loads data.ldif into a fresh database and starts slapd; its pid is in
# RUNDIR/slapd.pid. stop ends that process by its pid.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
cmd="$1"; run="$2"
[ -n "$cmd" ] && [ -n "$run" ] || { echo "usage: $0 start|stop RUNDIR [LDAP_PORT] [LDAPS_PORT]" >&2; exit 2; }

case "$cmd" in
start)
	port="${3:-3890}"; sport="${4:-6360}"
	rm -rf "$run/db"; mkdir -p "$run/db"; run="$(cd "$run" && pwd)"
	openssl req -x509 -newkey rsa:2048 -nodes -days 2 -subj "/CN=127.0.0.1" \
		-addext "subjectAltName=IP:127.0.0.1" -keyout "$run/server.key" -out "$run/server.pem" 2>/dev/null
	sed -e "s|@SLAPD@|$here|g" -e "s|@RUN@|$run|g" "$here/slapd.conf.in" > "$run/slapd.conf"
	slapadd -q -f "$run/slapd.conf" -l "$here/data.ldif"
	slapd -f "$run/slapd.conf" -h "ldap://127.0.0.1:$port/ ldaps://127.0.0.1:$sport/"
	for i in $(seq 1 50); do
		if ldapsearch -x -H "ldap://127.0.0.1:$port/" -b "" -s base >/dev/null 2>&1; then
			echo "slapd $(cat "$run/slapd.pid") on ldap://127.0.0.1:$port ldaps://127.0.0.1:$sport"
			exit 0
		fi
		sleep 0.2
	done
	echo "slapd did not answer on port $port" >&2; exit 1
	;;
stop)
	[ -f "$run/slapd.pid" ] || exit 0
	pid="$(cat "$run/slapd.pid")"
	kill "$pid" 2>/dev/null || true
	for i in $(seq 1 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
	rm -f "$run/slapd.pid"
	;;
*)
	echo "usage: $0 start|stop RUNDIR [LDAP_PORT] [LDAPS_PORT]" >&2; exit 2
	;;
esac
