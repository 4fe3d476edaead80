#!/bin/sh
# The administration console for the tray's "Integration Service Administrator" item on Linux:
# "LANSANIA.Systray.exe <path of this file>" saves it as MMCPath. In place of mmc.exe with the
# snap-in, it starts the stand-in console (stubs/MMC) with the snap-in beside it in bin/.
dir=$(dirname "$0")
exec mono "$dir/MMCConsole.exe" "$dir/LANSANIA.MMC.SnapIn.Configuration.dll"
