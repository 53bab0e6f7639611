#!/bin/bash
# Starts the web app (005_CyteTroWebAccessWeb) on http://127.0.0.1:8080/ : builds it if needed, puts the
# MVC assemblies and the third-party scripts into the site, then runs the speech-service stand-in
# (127.0.0.1:18090), fastcgi-mono-server4 (127.0.0.1:9000) and an nginx in front of it. Ctrl-C stops all.
# Sign in with Basic credentials, e.g. curl -u 'DOMAIN\author:x' http://127.0.0.1:8080/Login/Author
set -euo pipefail
cd "$(dirname "$0")"
ROOT="$PWD"
SITE="$ROOT/005_CyteTroWebAccessWeb"
export MONO_IOMAP=all

# Build when the site assembly is missing or older than any source or project file.
if [ ! -f "$SITE/bin/CyteTro.WebAccess.Web.dll" ] || [ -n "$(find 002_* 003_* 004_* 005_* 007_* stubs Directory.Build.props \
		\( -name '*.cs' -o -name '*.csproj' -o -name '*.resx' -o -name '*.props' \) -not -path '*/bin*' -not -path '*/obj*' \
		-newer "$SITE/bin/CyteTro.WebAccess.Web.dll" -print -quit)" ]; then
	dotnet build "$SITE/CyteTroWebAccessWeb.csproj"
fi

# MVC 5 assemblies: the build references them, System.Web.WebPages.Deployment is only needed at run time.
PACKAGES="${NUGET_PACKAGES:-$HOME/.nuget/packages}"
for dll in microsoft.aspnet.mvc/5.2.6/lib/net45/System.Web.Mvc.dll microsoft.aspnet.razor/3.2.6/lib/net45/System.Web.Razor.dll \
		microsoft.aspnet.webpages/3.2.6/lib/net45/System.Web.{Helpers,WebPages,WebPages.Razor,WebPages.Deployment}.dll; do
	[ -f "$SITE/bin/$(basename "$dll")" ] || cp "$PACKAGES/$dll" "$SITE/bin/"
done

# Third-party scripts the layout names (Links.Scripts), from the npm registry; not kept in git.
if [ ! -f "$SITE/Scripts/jquery-1.12.4.js" ]; then
	NPM_DIR="$(mktemp -d)"
	npm install --prefix "$NPM_DIR" --no-save --no-audit --no-fund jquery@1.12.4 jquery-ui-dist@1.12.1 knockout@3.4.2 \
		qtip2@3.0.3 jquery.scrollbar@0.2.11 jstree@3.3.17 toastr@2.1.4 imagesloaded@4.1.4
	M="$NPM_DIR/node_modules"
	mkdir -p "$SITE/Scripts"
	cp "$M/jquery/dist/jquery.js" "$SITE/Scripts/jquery-1.12.4.js"
	cp "$M/jquery/dist/jquery.min.js" "$SITE/Scripts/jquery-1.12.4.min.js"
	cp "$M/jquery-ui-dist/jquery-ui.js" "$SITE/Scripts/jquery-ui-1.12.1.js"
	cp "$M/jquery-ui-dist/jquery-ui.min.js" "$SITE/Scripts/jquery-ui-1.12.1.min.js"
	cp "$M/knockout/build/output/knockout-latest.js" "$SITE/Scripts/knockout-3.4.2.js"
	cp "$M/knockout/build/output/knockout-latest.debug.js" "$SITE/Scripts/knockout-3.4.2.debug.js"
	cp "$M/qtip2/dist/jquery.qtip.min.js" "$SITE/Scripts/jquery.qtip.min.js"
	cp "$M/jquery.scrollbar/jquery.scrollbar.min.js" "$SITE/Scripts/jquery.scrollbar.min.js"
	cp "$M/jstree/dist/jstree.js" "$M/jstree/dist/jstree.min.js" "$SITE/Scripts/"
	cp "$M/toastr/toastr.js" "$M/toastr/build/toastr.min.js" "$SITE/Scripts/"
	cp "$M/imagesloaded/imagesloaded.pkgd.min.js" "$SITE/Scripts/imagesloaded.pkg.min.js"
	rm -rf "$NPM_DIR"
fi

RUN="$(mktemp -d /tmp/run-web.XXXXXX)"
chmod 755 "$RUN"
export ENTERPRISE_LOG="$RUN/enterprise.log" SPEECHEXEC_LOG="$RUN/speechexec.log"
PIDS=()
stop() {
	trap - INT TERM EXIT
	for pid in "${PIDS[@]}"; do kill "$pid" 2>/dev/null || true; done
	wait 2>/dev/null || true
	echo "stopped; logs in $RUN"
}
trap stop INT TERM EXIT

SPEECH="$ROOT/stubs/SpeechServiceServer"
if [ -f "$SPEECH/SpeechServiceServer.csproj" ] && [ ! -f "$SPEECH/bin/Debug/net48/SpeechServiceServer.exe" ]; then
	dotnet build "$SPEECH/SpeechServiceServer.csproj"
fi
if [ -f "$SPEECH/bin/Debug/net48/SpeechServiceServer.exe" ]; then
	mono "$SPEECH/bin/Debug/net48/SpeechServiceServer.exe" 18090 > "$RUN/speechservice.log" 2>&1 &
	PIDS+=($!)
fi

fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:9000 /printlog=True > "$RUN/fastcgi.log" 2>&1 &
PIDS+=($!)

cat > "$RUN/nginx.conf" <<EOF
daemon off;
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 64; }
http {
	access_log $RUN/nginx-access.log;
	client_body_temp_path $RUN/body;
	fastcgi_temp_path $RUN/fastcgi;
	proxy_temp_path $RUN/proxy;
	uwsgi_temp_path $RUN/uwsgi;
	scgi_temp_path $RUN/scgi;
	client_max_body_size 100m;
	server {
		listen 127.0.0.1:8080;
		# fastcgi-mono-server would take "/" for the folder's index.html: send it as the default route, Home/Index.
		location = / {
			rewrite ^ /Home/Index break;
			include /etc/nginx/fastcgi_params;
			fastcgi_param REQUEST_URI \$uri\$is_args\$args;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_pass 127.0.0.1:9000;
		}
		location / {
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_pass 127.0.0.1:9000;
		}
	}
}
EOF
nginx -c "$RUN/nginx.conf" &
PIDS+=($!)

echo "web app: http://127.0.0.1:8080/  (logs in $RUN; Ctrl-C stops)"
wait
