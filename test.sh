#!/bin/sh -e
set -e
dotnet build
r=$(mktemp -d)
mkdir $r/q
touch $r/q/a
(sleep 5; touch $r/q/b; sleep 2; echo) | dotnet run --no-build $r q >$r/o
grep -x 'Message :a' $r/o
grep -x 'Message :b' $r/o
[ -z "$(ls $r/q)" ]
echo 1 passed, 0 failed
