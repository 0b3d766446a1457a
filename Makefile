# Builds, starts and tests the Daily Payment Report page with its stand-ins (see README.md).
SHELL     = /bin/bash
WEBROOT   = src/Finance/FinanceModule
RUN       = run
SQL_PORT := $(shell sed -n 's/.*Data Source=127\.0\.0\.1,\([0-9]*\).*/\1/p' $(WEBROOT)/web.config)
WEB_PORT := $(shell sed -n 's/.*listen 127\.0\.0\.1:\([0-9]*\);/\1/p' nginx.conf)
FCGI_PORT := $(shell sed -n 's/.*fastcgi_pass 127\.0\.0\.1:\([0-9]*\);/\1/p' nginx.conf)
PG        = Host=127.0.0.1;Username=finance;Password=finance;Database=finance
PSQL      = PGPASSWORD=finance psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U finance -d finance

.PHONY: build start stop test db

build:
	dotnet build -nologo -v q -c Release -o $(RUN)/sqlserver stubs/SqlServer
	mkdir -p $(WEBROOT)/bin
	mcs -nologo -target:library -r:System.Web -r:System.Web.Extensions -out:$(WEBROOT)/bin/AjaxControlToolkit.dll stubs/AjaxControlToolkit/*.cs
	mcs -nologo -target:library -r:System.Web -out:$(WEBROOT)/bin/FarPoint.Web.Spread.dll stubs/FarPoint.Web.Spread/*.cs

# A fresh database with the schema and the sample data.
db:
	pg_ctlcluster 15 main status >/dev/null || pg_ctlcluster 15 main start
	runuser -u postgres -- psql -q -c "drop database if exists finance" \
	  -c "do \$$\$$ begin create role finance login password 'finance'; exception when duplicate_object then null; end \$$\$$" \
	  -c "create database finance owner finance"
	$(PSQL) -f $(WEBROOT)/App_Data/schema.sql -f stubs/SqlServer/sample_data.sql

start: stop build db
	nohup $(RUN)/sqlserver/SqlServer $(SQL_PORT) "$(PG)" >$(RUN)/sqlserver.log 2>&1 & echo $$! >$(RUN)/sqlserver.pid
	nohup fastcgi-mono-server4 /applications=/:$(CURDIR)/$(WEBROOT) /socket=tcp:127.0.0.1:$(FCGI_PORT) \
	  >$(RUN)/fastcgi.log 2>&1 & echo $$! >$(RUN)/fastcgi.pid
	nginx -p $(CURDIR)/ -c nginx.conf
	for port in $(SQL_PORT) $(FCGI_PORT) $(WEB_PORT); do \
	  for i in {1..100}; do (echo >/dev/tcp/127.0.0.1/$$port) 2>/dev/null && break; sleep 0.2; done; done
	@echo "Sign in: http://127.0.0.1:$(WEB_PORT)/Login.aspx?usercode=admin&collegecode=13&single_user=TRUE&group_code=13"

stop:
	mkdir -p $(RUN)
	for f in $(RUN)/*.pid; do [ -f $$f ] && kill $$(cat $$f) 2>/dev/null; rm -f $$f; done; true

test: start
	python3 -m pytest -q tests; status=$$?; $(MAKE) -s stop; exit $$status
