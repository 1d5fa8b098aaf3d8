# Builds the program and runs its tests under Xvfb.
export MONO_IOMAP := all
export LANG := ru_RU.UTF-8
export DOTNET_CLI_UI_LANGUAGE := en
export LD_LIBRARY_PATH := $(CURDIR)/stubs/bin

build:
	mkdir -p stubs/bin
	gcc -Wall -shared -fPIC -o stubs/bin/libuser32.so stubs/user32.c -lX11
	gcc -Wall -o stubs/bin/PokerStars stubs/PokerStars.c -lX11
	dotnet build stubs/SiteStub
	dotnet build src

test:
	xvfb-run -a dotnet test tests

.PHONY: build test
