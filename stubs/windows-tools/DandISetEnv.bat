#!/bin/sh
# Stand-in for the kit's DandISetEnv.bat (stubs/windows-tools): it sets the kit's environment for the
# commands after it; the stand-ins need none.
exit 0
