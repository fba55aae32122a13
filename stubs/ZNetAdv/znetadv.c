/*
 * Stand-in for the native ZNetAdv.dll (network search of the measuring devices' Ethernet modules).
 * Only the two functions OMServerGUI calls (Modbus/AutoDetectDevice.cs): ZN_SearchAll and ZN_GetSearchDev.
 * The "network" searched is the device list of the device stand-in (stubs/DeviceSim/samples/devices.txt
 * format: ip modbusId type registerfile mac), named by the environment variable ZNETADV_DEVICES, else
 * stubs/DeviceSim/samples/devices.txt relative to the working directory.
 * Built by ZNetAdv.targets beside DeviceSim.exe and OMServerGUI.exe: gcc -shared -fPIC -o libZNetAdv.so znetadv.c
 * (Mono resolves DllImport("ZNetAdv.dll") to libZNetAdv.so).
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define ZN_MAX_DEVICES 64
#define ZN_DEFAULT_DEVICES "stubs/DeviceSim/samples/devices.txt"
#define ZN_TCP_PORT 502

/* one device found by the search */
typedef struct
{
    char szIp[16];
    char szMac[18];
    uint8_t u8DevType;
} T_ZN_FOUND;

/* device type codes of AutoDetectDevice's table */
static const struct
{
    const char *szName;
    uint8_t u8Code;
} _aTypes[] = { { "DS300", 35 }, { "DS500", 200 }, { "DS400", 201 }, { "VA5xx", 202 } };

static T_ZN_FOUND _aFound[ZN_MAX_DEVICES];
static int _i32FoundCount = 0;
static int _i32NextFound = 0;

static uint8_t GetTypeCode(const char *szType)
{
    size_t i;
    for (i = 0; i < sizeof(_aTypes) / sizeof(_aTypes[0]); i++)
    {
        if (strcasecmp(szType, _aTypes[i].szName) == 0)
        {
            return _aTypes[i].u8Code;
        }
    }
    return (uint8_t)atoi(szType);
}

/* Searches all devices: reads the device list. Returns 0 on success, 1 if the list cannot be read. */
uint32_t ZN_SearchAll(void)
{
    const char *szPath = getenv("ZNETADV_DEVICES");
    char szLine[512];
    FILE *pFile;

    _i32FoundCount = 0;
    _i32NextFound = 0;
    pFile = fopen(szPath != NULL && szPath[0] != '\0' ? szPath : ZN_DEFAULT_DEVICES, "r");
    if (pFile == NULL)
    {
        return 1;
    }
    while (_i32FoundCount < ZN_MAX_DEVICES && fgets(szLine, sizeof(szLine), pFile) != NULL)
    {
        char szType[32];
        T_ZN_FOUND *pFound = &_aFound[_i32FoundCount];
        char *pComment = strchr(szLine, '#');
        if (pComment != NULL)
        {
            *pComment = '\0';
        }
        if (sscanf(szLine, "%15s %*s %31s %*s %17s", pFound->szIp, szType, pFound->szMac) == 3)
        {
            pFound->u8DevType = GetTypeCode(szType);
            _i32FoundCount++;
        }
    }
    fclose(pFile);
    return 0;
}

/*
 * Hands out the next device of the last search: IP, version, MAC as text, device type, IP mode and TCP port.
 * Returns 1 while a device is handed out, 0 when all were.
 */
uint32_t ZN_GetSearchDev(char *szip, char *szver, char *szmac, uint8_t *pdevtype, uint8_t *pipmode, int32_t *ptcpport)
{
    const T_ZN_FOUND *pFound;
    if (_i32NextFound >= _i32FoundCount)
    {
        return 0;
    }
    pFound = &_aFound[_i32NextFound++];
    strcpy(szip, pFound->szIp);
    strcpy(szver, "1.00");
    strcpy(szmac, pFound->szMac);
    *pdevtype = pFound->u8DevType;
    *pipmode = 0; /* static IP */
    *ptcpport = ZN_TCP_PORT;
    return 1;
}
