#!/bin/sh
# Starts the cloud stand-in (stubs/Cloud) and the app on the Android stand-in (example/). Each line typed is one message that the
# app's web page posts; each message that reaches the page is printed as one JSON line. Logs go to standard error.
set -e
cd "$(dirname "$0")"
dotnet build stubs/Cloud/Cloud.csproj -v q -nologo >&2
dotnet stubs/Cloud/bin/Debug/net10.0/Cloud.dll >&2 &
cloud=$!
trap 'kill $cloud' EXIT
dotnet build example/Example.csproj -v q -nologo >&2
# Each start is a fresh install against a fresh cloud: the app's data folder (session, syterel.db) starts empty.
rm -rf example/bin/Debug/net10.0/data
# The stand-in camera films this image (a Wi-Fi QR code) unless ANDROID_CAMERA_IMAGE names another.
ANDROID_CAMERA_IMAGE="${ANDROID_CAMERA_IMAGE:-$PWD/example/camera.png}" dotnet example/bin/Debug/net10.0/Example.dll
