@echo off
rem Reads the Promise controller through its CLI and writes what MainWindow
rem asks for beside this file: GetRaidPhydrvInfo.bat <word>
setlocal enabledelayedexpansion
set cli=C:\PromiseApp\clitest\clitest -uadministrator -ppassword
set dir=%~dp0
for %%w in (ttpd exphd uncpd exspd exarr maxpd exlgd clstmp) do if /i "%~1"=="%%w" goto %%w
exit /b 1

rem Number of physical drives, as "N " on the first line
:ttpd
set n=0
for /f "skip=3 tokens=1" %%a in ('%cli% -C phydrv') do set /a n+=1
echo !n! > "%dir%TotalPDCnt"
exit /b 0

rem One line "N," for each physical drive id
:exphd
type nul > "%dir%ExistedPD"
for /f "skip=3 tokens=1" %%a in ('%cli% -C phydrv') do echo %%a,>>"%dir%ExistedPD"
exit /b 0

rem One line "N," for each unconfigured physical drive
:uncpd
if exist "%dir%UnconfiguredPDInfo" del "%dir%UnconfiguredPDInfo"
for /f "tokens=1" %%a in ('%cli% -C phydrv ^| find "Unconfigured"') do echo %%a,>>"%dir%UnconfiguredPDInfo"
exit /b 0

rem The id of each spare drive, one per line
:exspd
if exist "%dir%SpareDrvId" del "%dir%SpareDrvId"
for /f "skip=3 tokens=1" %%a in ('%cli% -C spare') do >>"%dir%SpareDrvId" echo %%a
exit /b 0

rem One line "N," for each disk array id
:exarr
if exist "%dir%OKArrayInfo" del "%dir%OKArrayInfo"
for /f "skip=3 tokens=1" %%a in ('%cli% -C array') do echo %%a,>>"%dir%OKArrayInfo"
exit /b 0

rem The highest physical drive id
:maxpd
if exist "%dir%MaxDrvId" del "%dir%MaxDrvId"
set max=
for /f "skip=3 tokens=1" %%a in ('%cli% -C phydrv') do (
    if not defined max set max=%%a
    if %%a GTR !max! set max=%%a
)
if defined max >"%dir%MaxDrvId" echo !max!
exit /b 0

rem The id of each logical drive, one per line
:exlgd
if exist "%dir%LogDrvId" del "%dir%LogDrvId"
for /f "skip=3 tokens=1" %%a in ('%cli% -C logdrv') do >>"%dir%LogDrvId" echo %%a
exit /b 0

rem Delete the files above, and those MainWindow leaves here
:clstmp
for %%f in (TotalPDCnt ExistedPD UnconfiguredPDInfo SpareDrvId OKArrayInfo MaxDrvId LogDrvId PromiseDiskId DSscript) do if exist "%dir%%%f" del "%dir%%%f"
exit /b 0
