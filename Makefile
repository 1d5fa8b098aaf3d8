# Builds the program and runs its tests under Xvfb.
export MONO_IOMAP := all
export LANG := ru_RU.UTF-8
export DOTNET_CLI_UI_LANGUAGE := en

build:
	dotnet build stubs/SiteStub
	dotnet build src

test:
	xvfb-run -a dotnet test tests

.PHONY: build test
