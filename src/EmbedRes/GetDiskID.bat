@echo off
rem Rescans the disks, then writes PromiseDiskId beside this file: the Windows
rem disk number of each disk whose model names Promise, one per line.
setlocal
set dir=%~dp0
diskpart /s "%dir%test1.txt" > nul
if exist "%dir%PromiseDiskId" del "%dir%PromiseDiskId"
for /f "skip=1 tokens=1,*" %%a in ('wmic diskdrive get Index^,Model') do call :disk %%a "%%b"
exit /b 0

:disk
set model= %~2
if /i not "%model:promise=%"=="%model%" >>"%dir%PromiseDiskId" echo %1
exit /b 0
