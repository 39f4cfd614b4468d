# make test: installs what is missing, builds, starts the page and runs the tests
# make start: builds and starts the page (PostgreSQL, fastcgi-mono-server4, nginx) at http://localhost:8080/
PACKAGES = curl mono-devel mono-fastcgi-server4 nginx-light postgresql python3-pytest python3-requests
PSQL = PGPASSWORD=postgres psql -h localhost -U postgres -q
.PHONY: test start deps

test: start
	/usr/bin/python3 -m pytest -q tests

deps:
	dpkg -s $(PACKAGES) >/dev/null 2>&1 || (apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y $(PACKAGES))

src/bin/Npgsql.dll: deps.csproj
	dotnet build deps.csproj -o src/bin

src/bin/%.dll: stubs/%/*.cs | deps
	mcs -target:library -r:System.Web -r:System.Web.Extensions -out:$@ $^

src/Scripts/Chart.min.js:
	npm install --no-save --no-package-lock --prefix build jquery@1.11.1 chart.js@2.9.4
	mkdir -p src/Scripts/jquery
	cp build/node_modules/jquery/dist/jquery.js src/Scripts/jquery/jquery-1.11.1.js
	cp build/node_modules/chart.js/dist/Chart.min.js $@

start: deps src/bin/Npgsql.dll src/bin/FarPoint.Web.Spread.dll src/bin/AjaxControlToolkit.dll src/Scripts/Chart.min.js
	-pkill -f 'fastcgi-mono-server[4]'; nginx -p $(CURDIR)/ -c nginx.conf -s stop 2>/dev/null; sleep 1
	service postgresql start
	su postgres -c "psql -qc \"alter role postgres password 'postgres'\""
	$(PSQL) -c 'drop database if exists salary' -c 'create database salary'
	$(PSQL) -d salary -f db/schema.sql -f db/sample.sql
	setsid fastcgi-mono-server4 /applications=/:$(CURDIR)/src /socket=tcp:127.0.0.1:9000 >/tmp/salary-fastcgi.log 2>&1 </dev/null &
	nginx -p $(CURDIR)/ -c nginx.conf
	for i in $$(seq 90); do curl -sf -o /dev/null $(URL) && break; sleep 2; done
	@echo "The page is at $(URL)"
URL = http://localhost:8080/
