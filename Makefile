# Builds the libraries into the site's bin/ and assembles a runnable site folder.
SITE ?= site
MCS = mcs -nologo -target:library -nowarn:618
FT_SOURCES = $(wildcard lib/FT/*.cs)
FTWEBCONTROL_SOURCES = $(wildcard lib/FTWebControl/*.cs)

.PHONY: all site test clean

all: site

$(SITE)/bin/FT.dll: $(FT_SOURCES)
	mkdir -p $(SITE)/bin
	$(MCS) -out:$@ -r:System.Web -r:System.Data -r:System.Xml -r:System.Configuration -r:Mono.Data.Sqlite $(FT_SOURCES)

$(SITE)/bin/FTWebControl.dll: $(FTWEBCONTROL_SOURCES) $(SITE)/bin/FT.dll
	$(MCS) -out:$@ -r:System.Web -r:$(SITE)/bin/FT.dll $(FTWEBCONTROL_SOURCES)

# The site: src/, the libraries, jQuery, the sign-in stand-in and a fresh database from the schema.
site: $(SITE)/bin/FT.dll $(SITE)/bin/FTWebControl.dll
	cp -r src/. $(SITE)/
	cp /usr/share/javascript/jquery/jquery.js $(SITE)/JS/jquery.js
	cp stubs/SignIn.aspx $(SITE)/SignIn.aspx
	mkdir -p $(SITE)/App_Data/Mail
	rm -f $(SITE)/App_Data/ExchangeMessages.db
	sqlite3 $(SITE)/App_Data/ExchangeMessages.db < src/App_Data/ExchangeMessages.sql

# The tests build and start a site of their own.
test:
	dotnet test tests/ExchangeMessages.Tests

clean:
	rm -rf $(SITE) tests/ExchangeMessages.Tests/bin tests/ExchangeMessages.Tests/obj
