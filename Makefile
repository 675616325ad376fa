# Builds the library, the stand-in (stubs/, by the library's build), the tests and the example.
NUGET ?= $(or $(NUGET_PACKAGES),$(HOME)/.nuget/packages)
XUNIT = $(NUGET)/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe
export MONO_IOMAP = all

.PHONY: build test example
build:
	dotnet build tests/MinoBex.Tests.csproj -nologo -v q
	dotnet build examples/Example.csproj -nologo -v q

test: build
	xvfb-run -a mono $(XUNIT) tests/bin/Debug/net48/MinoBex.Tests.dll -noshadow

example: build
	mono examples/bin/Debug/net48/Example.exe
