@echo off
rem Stand-in for Promise's command-line tool clitest, which drives a RAID
rem controller that does not exist on the test machines; it is not the real tool.
rem For -C phydrv, -C spare, -C array and -C logdrv it prints the CLI's table:
rem a dashed line, the header, a dashed line, then the rows kept in a file of
rem the object's name beside it (phydrv, spare, array, logdrv). A missing file
rem means no rows.
setlocal
set obj=
:args
if "%~1"=="" goto show
if /i "%~1"=="-C" set obj=%~2
shift
goto args

:show
set head=
if "%obj%"=="phydrv" set head=PdId  Model        Type      CfgCapacity  FreeCapacity  OpStatus  ConfigStatus
if "%obj%"=="spare" set head=Id  PdId  CfgCapacity  Revertible  Type  Status
if "%obj%"=="array" set head=DaId  Alias  OpStatus  CfgCapacity  FreeCapacity  MaxContiguousCap
if "%obj%"=="logdrv" set head=LdId  Alias  OpStatus  Capacity  Stripe  RAID  CachePolicy  SYNCed
if not defined head exit /b 1
echo -------------------------------------------------------------------------------
echo %head%
echo -------------------------------------------------------------------------------
if exist "%~dp0%obj%" type "%~dp0%obj%"
exit /b 0
