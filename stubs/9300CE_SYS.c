// Stand-in for the handheld's system library 9300CE_SYS.dll, which is part of the device and is not
// on this machine. It exports every entry point that SystemAPI.Function declares and keeps the
// device's state in static variables; what it finds around the device (access points, Bluetooth
// peers, a headset) comes from the surroundings file (see README.md). The build (standin.targets)
// compiles it with gcc into the output folder of each project that runs the library as
// lib9300CE_SYS.dll.so.

#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define ALLNOERROR		0
#define ALLERROR		(-1)
#define ERROR_NOSPACE	2
#define ERROR_PARAMETER	4

// the device's identity
#define WIFI_MAC		0x0040F2A1B2C3ULL
#define BT_ADDRESS		"00:40:F2:D4:E5:F6"
#define MCU_INFO		"V1.07"
#define API_VERSION		"1.2"
#define SDK_VERSION		342
#define SERIAL_NUMBER	"SN0000123"
static const uint8_t HAL_UUID[16] = { 0x3c, 0x1e, 0x52, 0x7a, 0x91, 0x0d, 0x4b, 0x6e, 0xa8, 0x25, 0x11, 0xf0, 0x6d, 0x42, 0x9b, 0x07 };
// SYSINFO's DevDesc, DevCFG, SerialNumReadOnly, SerialNumPCBA, Manufactory, ManuDate, OsVer, BootloaderVer, IMEI
static const char *const SYSINFO_TEXTS[] = { "Handheld", "WLAN BT", SERIAL_NUMBER, "PCBA0045", "Stand-in", "20260101.120000", "Windows CE 6.0", "BL 1.00", "" };

// the native layouts of DataType.DataStruct
typedef struct { int32_t size; uint8_t buffer[120]; int32_t offset; } CRYPT;
typedef struct
{
	char configName[33], SSID[33], clientName[17];
	int32_t txPower, authType, eapType, powerSave, wepType, bitRate, radioMode;
	CRYPT userName, userPwd, PSK, WEPKeys;
} SDCConfig;
typedef struct
{
	int32_t cardState;
	char configName[33];
	uint8_t client_MAC[6], client_IP[4];
	char clientName[17];
	uint8_t AP_MAC[6], AP_IP[4];
	char APName[17];
	int32_t eapType;
	uint32_t channel;
	int32_t rssi, bitRate, txPower;
	uint32_t driverVersion, radioType, DTIM, beaconPeriod, beaconsReceived;
} CF10G_STATUS;
typedef struct
{
	uint8_t macAddress[6];
	char ssid[32];
	int32_t privacy, rssi, networkTypeInUse, configFreq, infrastructureMode;
	uint8_t supportedRates[16];
} BSSIDINFO;
typedef struct { char DevDesc[16], DevCFG[16], SerialNum[16], SerialNumReadOnly[16], SerialNumPCBA[16], Manufactory[32], ManuDate[16], OsVer[32], BootloaderVer[32], MicroPVer[32], BTAddress[32], WiFiAddress[32], IMEI[32]; } SYSINFO;
typedef struct { uint32_t batttimeout, lightlevel, actimeout, aclightlevel, backlightontap, acbacklightontap, usebattery, useext; } BKLCTL;
typedef struct { int32_t FullKey, TaskKey; uint8_t FuncKey; int32_t AlphaKey; } KEYPADLOCK;
typedef struct { uint32_t fUseDHCP, IPAddr, SubnetMask, Gateway, DNSAddr, DNSAltAddr, WINSAddr, WINSAltAddr; } WLANADPTINFO;
typedef struct { int32_t fileType; char fileName[200]; int32_t fileSize; } FTP_FILE_INFO;
typedef struct { uint32_t numConfigs; uint8_t globalConfigPresent, thirdPartyConfigPresent; uint32_t sdkVersion; } CONFIG_FILE_INFO;

#define MAX_CONFIGS		20
#define GLOBAL_SIZE		396
#define THIRD_PARTY_SIZE	36
#define REGDOMAIN_OFFSET	84
typedef struct
{
	uint32_t numConfigs;
	SDCConfig configs[MAX_CONFIGS];
	uint8_t configThirdParty[THIRD_PARTY_SIZE], configGlobal[GLOBAL_SIZE];
} SDC_ALL;

_Static_assert(sizeof(SDCConfig) == 624 && sizeof(CF10G_STATUS) == 132 && sizeof(SYSINFO) == 320, "DataStruct layouts");
_Static_assert(sizeof(SDC_ALL) == 12916 && sizeof(BSSIDINFO) == 76 && sizeof(FTP_FILE_INFO) == 208, "DataStruct layouts");

enum { EAP_NONE, EAP_LEAP, EAP_EAPFAST, EAP_PEAPMSCHAP, EAP_PEAPGTC, EAP_EAPTLS };
enum { CARDSTATE_NOT_INSERTED, CARDSTATE_NOT_ASSOCIATED, CARDSTATE_ASSOCIATED };

// common rules

static int set_flag(uint8_t *flag, uint32_t value)
{
	if (value > 1)
		return ERROR_PARAMETER;
	*flag = (uint8_t)value;
	return ALLNOERROR;
}

static int get_byte(uint8_t *out, uint8_t value)
{
	*out = value;
	return ALLNOERROR;
}

// copies a null-terminated text into a field of size bytes
static int put_text(char *field, size_t size, const char *text)
{
	if (strlen(text) >= size)
		return ERROR_NOSPACE;
	strncpy(field, text, size);
	return ALLNOERROR;
}

static int parse_mac(const char *text, uint8_t mac[6])
{
	return sscanf(text, "%hhx:%hhx:%hhx:%hhx:%hhx:%hhx", &mac[0], &mac[1], &mac[2], &mac[3], &mac[4], &mac[5]) == 6;
}

// the surroundings file

typedef struct { uint8_t bssid[6]; char ssid[33]; int rssi, channel, privacy; } ACCESS_POINT;
typedef struct { uint64_t address; char name[64], pin[17], folder[256]; int services[8], nservices, connected[8]; } PEER;

static ACCESS_POINT aps[32];
static PEER peers[16];
static int naps, npeers, headset;

static void read_surroundings(void)
{
	const char *path = getenv("DEVICE_SURROUNDINGS");
	FILE *f = fopen(path && *path ? path : "surroundings.txt", "r");
	char line[1024], kind[16], a[64], b[64], c[64], d[256], e[256];
	naps = npeers = headset = 0;
	while (f && fgets(line, sizeof line, f))
	{
		int n = sscanf(line, "%15s %63s %63s %63s %255s %255s", kind, a, b, c, d, e);
		uint8_t mac[6];
		if (n < 1 || kind[0] == '#')
			continue;
		if (!strcmp(kind, "headset"))
			headset = 1;
		else if (!strcmp(kind, "ap") && n == 6 && naps < 32 && parse_mac(a, mac))
		{
			ACCESS_POINT *ap = &aps[naps++];
			memcpy(ap->bssid, mac, 6);
			snprintf(ap->ssid, sizeof ap->ssid, "%s", b);
			ap->rssi = atoi(c);
			ap->channel = atoi(d);
			ap->privacy = atoi(e);
		}
		else if (!strcmp(kind, "bt") && n >= 5 && npeers < 16 && parse_mac(a, mac))
		{
			PEER *p = &peers[npeers++];
			char *type = strtok(d, ",");
			memset(p, 0, sizeof *p);
			for (int i = 0; i < 6; i++)
				p->address = p->address << 8 | mac[i];
			snprintf(p->name, sizeof p->name, "%s", b);
			snprintf(p->pin, sizeof p->pin, "%s", c);
			for (; type && p->nservices < 8; type = strtok(NULL, ","))
				p->services[p->nservices++] = atoi(type);
			if (n == 6)
				snprintf(p->folder, sizeof p->folder, "%s", e);
		}
	}
	if (f)
		fclose(f);
}

// identity and system

static uint16_t devname[256];
static char serial[16] = SERIAL_NUMBER, loaderkey[64];

int GetMCUInfo(char *Mcuinfo)
{
	strcpy(Mcuinfo, MCU_INFO);
	return ALLNOERROR;
}

int GetAPIVersion(char *lpApiver)
{
	strcpy(lpApiver, API_VERSION);
	return ALLNOERROR;
}

int GetHALUUID(uint8_t *lpGuid)
{
	memcpy(lpGuid, HAL_UUID, sizeof HAL_UUID);
	return ALLNOERROR;
}

int GetSDKVersion(uint32_t *version)
{
	*version = SDK_VERSION;
	return ALLNOERROR;
}

int GetWiFiMac(uint64_t *WiFimac)
{
	*WiFimac = WIFI_MAC;
	return ALLNOERROR;
}

int SetSysDevName(const uint16_t *pdevname, uint8_t namesize)
{
	int n = 0;
	while (n < namesize && pdevname[n])
		n++;
	if (n == 0)
		return ERROR_PARAMETER;
	memset(devname, 0, sizeof devname);
	memcpy(devname, pdevname, n * sizeof *devname);
	return ALLNOERROR;
}

int GetSysDevName(uint16_t *pdevname, uint8_t namesize)
{
	int n = 0;
	while (devname[n])
		n++;
	if (n + 1 > namesize)
		return ERROR_NOSPACE;
	memcpy(pdevname, devname, (n + 1) * sizeof *devname);
	return ALLNOERROR;
}

int SetSysSerialNumber(const uint16_t *pDevSN, int lenSN)
{
	char text[16];
	int n = 0, blank = 1;
	for (; n < lenSN && pDevSN[n]; n++)
	{
		if (n == 15)
			return ERROR_NOSPACE;
		text[n] = pDevSN[n] < 256 ? (char)pDevSN[n] : '?';
		blank &= text[n] == ' ';
	}
	if (blank)
		return ERROR_PARAMETER;
	text[n] = 0;
	strcpy(serial, text);
	return ALLNOERROR;
}

int GetSysInfo(SYSINFO *psysinfo)
{
	char *fields[] = { psysinfo->DevDesc, psysinfo->DevCFG, psysinfo->SerialNumReadOnly, psysinfo->SerialNumPCBA,
		psysinfo->Manufactory, psysinfo->ManuDate, psysinfo->OsVer, psysinfo->BootloaderVer, psysinfo->IMEI };
	memset(psysinfo, 0, sizeof *psysinfo);
	for (int i = 0; i < 9; i++)
		strcpy(fields[i], SYSINFO_TEXTS[i]);
	strcpy(psysinfo->SerialNum, serial);
	strcpy(psysinfo->MicroPVer, MCU_INFO);
	strcpy(psysinfo->BTAddress, BT_ADDRESS);
	snprintf(psysinfo->WiFiAddress, sizeof psysinfo->WiFiAddress, "%02X:%02X:%02X:%02X:%02X:%02X",
		(int)(WIFI_MAC >> 40 & 255), (int)(WIFI_MAC >> 32 & 255), (int)(WIFI_MAC >> 24 & 255),
		(int)(WIFI_MAC >> 16 & 255), (int)(WIFI_MAC >> 8 & 255), (int)(WIFI_MAC & 255));
	return ALLNOERROR;
}

int SetInitLoaderBind(const char *pKEYBIND)
{
	if (!*pKEYBIND)
		return ERROR_PARAMETER;
	return put_text(loaderkey, sizeof loaderkey, pKEYBIND);
}

// backlight

#define BKLCTL_DEFAULT	{ 30, 5, 60, 8, 1, 1, 1, 1 }
static BKLCTL backlight = BKLCTL_DEFAULT;
static uint8_t backlight_on = 1;

static int valid_level(uint32_t level)
{
	return level >= 1 && level <= 10;
}

int GetBacklightCTL(BKLCTL *pbklctl1)
{
	*pbklctl1 = backlight;
	return ALLNOERROR;
}

int SetBacklightCTL(const BKLCTL *pbklctl1)
{
	if (!valid_level(pbklctl1->lightlevel) || !valid_level(pbklctl1->aclightlevel))
		return ERROR_PARAMETER;
	backlight = *pbklctl1;
	return ALLNOERROR;
}

int GetBacklightLV(uint8_t byFromAC, uint8_t *pbyLevel)
{
	if (byFromAC > 1)
		return ERROR_PARAMETER;
	*pbyLevel = (uint8_t)(byFromAC ? backlight.aclightlevel : backlight.lightlevel);
	return ALLNOERROR;
}

int SetBacklightLV(uint8_t byFromAC, uint8_t byLevel)
{
	if (byFromAC > 1 || !valid_level(byLevel))
		return ERROR_PARAMETER;
	*(byFromAC ? &backlight.aclightlevel : &backlight.lightlevel) = byLevel;
	return ALLNOERROR;
}

int SetBacklightMax(void)
{
	backlight.lightlevel = backlight.aclightlevel = 10;
	return ALLNOERROR;
}

int SetBacklightMin(void)
{
	backlight.lightlevel = backlight.aclightlevel = 1;
	return ALLNOERROR;
}

int SetBacklightDefault(void)
{
	backlight = (BKLCTL)BKLCTL_DEFAULT;
	return ALLNOERROR;
}

int GetBacklightST(uint8_t *pState) { return get_byte(pState, backlight_on); }
int SetBacklightST(uint8_t State) { return set_flag(&backlight_on, State); }

// keylight, touch lock, taskbar, key states and locks, vibrator

static uint8_t keylight, touch_lock, taskbar_always_hide, taskbar_auto_hide, vibrator;
static uint8_t alpha_state, func_state, func_lock, alpha_lock, full_lock;
static uint32_t sensitivity = 5, key_state[256], key_mode[256], key_lock[256];
static const KEYPADLOCK LOCKOUT_KEYS = { 0x70, 0x5B, 0, 0 };

int GetKeylightOnOff(uint8_t *OnOff) { return get_byte(OnOff, keylight); }
int SetKeylightOnOff(uint8_t OnOff) { return set_flag(&keylight, OnOff); }
int GetTchLock(uint8_t *pLock) { return get_byte(pLock, touch_lock); }
int SetTchLock(uint8_t Lock) { return set_flag(&touch_lock, Lock); }
int SetTaskBarAlwaysHide(uint8_t Hide) { return set_flag(&taskbar_always_hide, Hide); }
int SetTaskBarAutoHide(uint8_t Hide) { return set_flag(&taskbar_auto_hide, Hide); }
int GetKeyAlphaState(uint8_t *pState) { return get_byte(pState, alpha_state); }
int SetKeyAlphaState(uint8_t State) { return set_flag(&alpha_state, State); }
int GetKeypadType(uint8_t *pKeypadLayout) { return get_byte(pKeypadLayout, alpha_state); }
int GetKeyFuncKeyState(uint8_t *pState) { return get_byte(pState, func_state); }
int SetKeyFuncKeyState(uint8_t State) { return set_flag(&func_state, State); }
int GetKeyPadFuncKeyLock(uint8_t *pLock) { return get_byte(pLock, func_lock); }
int SetKeyPadFuncKeyLock(uint8_t Lock) { return set_flag(&func_lock, Lock); }
int GetKeyPadFullKeyState(uint8_t *pLock) { return get_byte(pLock, alpha_lock); }
int SetKeyPadAlphaKeyLock(uint8_t Lock) { return set_flag(&alpha_lock, Lock); }
int SetKeyPadFullKeyLock(uint8_t Lock) { return set_flag(&full_lock, Lock); }
int GetVibratorPower(uint8_t *pbState) { return get_byte(pbState, vibrator); }
int SetVibratorPower(uint8_t bState) { return set_flag(&vibrator, bState); }

int GetKeyPadKeyLock(KEYPADLOCK *pKEYLOCK)
{
	*pKEYLOCK = LOCKOUT_KEYS;
	return ALLNOERROR;
}

int GetKeyPadSensitivity(uint32_t *pdwValue)
{
	*pdwValue = sensitivity;
	return ALLNOERROR;
}

int SetKeyPadSensitivity(uint32_t dwValue)
{
	if (dwValue > 10)
		return ERROR_PARAMETER;
	sensitivity = dwValue;
	return ALLNOERROR;
}

static int get_key(const uint32_t *table, uint32_t key, uint32_t *value)
{
	if (key > 255)
		return ERROR_PARAMETER;
	*value = table[key];
	return ALLNOERROR;
}

static int set_key(uint32_t *table, uint32_t key, uint32_t value)
{
	if (key > 255)
		return ERROR_PARAMETER;
	table[key] = value;
	return ALLNOERROR;
}

int GetKeypadState(uint32_t key, uint32_t *state) { return get_key(key_state, key, state); }
int SetKeypadState(uint32_t key, uint32_t state) { return set_key(key_state, key, state); }
int GetKeypadMode(uint32_t key, uint32_t *mode) { return get_key(key_mode, key, mode); }
int SetKeypadMode(uint32_t key, uint32_t mode) { return set_key(key_mode, key, mode); }
int SetKeypadLock(uint32_t key, uint32_t plock) { return set_key(key_lock, key, plock); }

int GetKeypadLock(uint32_t key, uint32_t *plock)
{
	int rc = get_key(key_lock, key, plock);
	if (rc == ALLNOERROR && full_lock)
		*plock = 1;
	return rc;
}

// audio, hardware keys, buzzer, LEDs

static uint32_t volume = 5, audio_path;
static uint8_t muted, bt_audio_state, bt_audio_enabled, buzzer_on, barcode_trigger, led_on;
static uint32_t buzzer_hz;
static int32_t led_color;

int GetAudioVolume(uint32_t *dwVolume)
{
	*dwVolume = muted ? 0 : volume;
	return ALLNOERROR;
}

int SetAudioVolume(uint32_t dwVolume)
{
	volume = dwVolume;
	return ALLNOERROR;
}

int SetAudioMuteON(void) { return set_flag(&muted, 1); }
int SetAudioMuteOFF(void) { return set_flag(&muted, 0); }
int SetBTAudioState(int32_t OnOff) { return set_flag(&bt_audio_state, (uint32_t)OnOff); }
int EnableBTAudio(int32_t bOnOff) { return set_flag(&bt_audio_enabled, (uint32_t)bOnOff); }

int SetAudioPath(uint32_t uiPath)
{
	audio_path = uiPath;
	return ALLNOERROR;
}

int GetHeadsetState(uint8_t *pHeadsetState)
{
	read_surroundings();
	*pHeadsetState = (uint8_t)headset;
	return ALLNOERROR;
}

int TriggerBarcodeScannerByGPIO(void) { return set_flag(&barcode_trigger, 1); }

int SetBuzzerON(uint32_t dwHz)
{
	if (dwHz == 0)
		return ERROR_PARAMETER;
	buzzer_hz = dwHz;
	return set_flag(&buzzer_on, 1);
}

int SetBuzzerOFF(void) { return set_flag(&buzzer_on, 0); }

int SetLEDLight(int32_t Color, int32_t bONOFF)
{
	if (Color < 0 || set_flag(&led_on, (uint32_t)bONOFF))
		return ERROR_PARAMETER;
	led_color = Color;
	return ALLNOERROR;
}

// buttons

static struct { int32_t keycode; char program[260]; } buttons[32];
static int32_t button_ids[8][32];

int SetButtonAssignment(int32_t ButtonID, int32_t KeyCode, const char *pProgram)
{
	if (ButtonID < 0 || ButtonID > 31)
		return ERROR_PARAMETER;
	if (put_text(buttons[ButtonID].program, sizeof buttons[ButtonID].program, pProgram))
		return ERROR_NOSPACE;
	buttons[ButtonID].keycode = KeyCode;
	return ALLNOERROR;
}

int GetButtonAssignment(int32_t ButtonID, int32_t *pKeyCode, char *pProgram)
{
	if (ButtonID < 0 || ButtonID > 31)
		return ERROR_PARAMETER;
	*pKeyCode = buttons[ButtonID].keycode;
	strcpy(pProgram, buttons[ButtonID].program);
	return ALLNOERROR;
}

int SetButtonAssignmentAdv(int32_t ModifyMode, int32_t ButtonID, int32_t AssignID)
{
	if (ModifyMode < 0 || ModifyMode > 7 || ButtonID < 0 || ButtonID > 31)
		return ERROR_PARAMETER;
	button_ids[ModifyMode][ButtonID] = AssignID;
	return ALLNOERROR;
}

int GetButtonAssignmentAdv(int32_t ModifyMode, int32_t ButtonID, int32_t *AssignID)
{
	if (ModifyMode < 0 || ModifyMode > 7 || ButtonID < 0 || ButtonID > 31)
		return ERROR_PARAMETER;
	*AssignID = button_ids[ModifyMode][ButtonID];
	return ALLNOERROR;
}

// Bluetooth: a device handle is its place in the discovery list plus one; a service handle is
// the device handle times 16 plus the service's place in that device's list plus one

static PEER found[16];
static uint64_t bonds[16];
static int bt_on, nfound, next_found, nbonds, browse_service;
static DIR *browse;
static char browse_local[512], browse_remote[256];

int StartBluetooth(void)
{
	bt_on = 1;
	return ALLNOERROR;
}

static void drop_connections(void)
{
	for (int i = 0; i < nfound; i++)
		memset(found[i].connected, 0, sizeof found[i].connected);
	if (browse)
		closedir(browse);
	browse = NULL;
}

int StopBluetooth(void)
{
	bt_on = 0;
	drop_connections();
	return ALLNOERROR;
}

int StartFindingDevice(void)
{
	if (!bt_on)
		return ALLERROR;
	drop_connections();
	read_surroundings();
	memcpy(found, peers, sizeof peers);
	nfound = npeers;
	next_found = 0;
	return ALLNOERROR;
}

int FindNextBTDevice(int32_t *devInfo)
{
	if (!bt_on || next_found >= nfound)
		return ALLERROR;
	*devInfo = ++next_found;
	return ALLNOERROR;
}

static int peer_of(int32_t devInfo, PEER **peer)
{
	if (!bt_on)
		return ALLERROR;
	if (devInfo < 1 || devInfo > nfound)
		return ERROR_PARAMETER;
	*peer = &found[devInfo - 1];
	return ALLNOERROR;
}

static int bond_of(const PEER *peer)
{
	for (int i = 0; i < nbonds; i++)
		if (bonds[i] == peer->address)
			return i;
	return -1;
}

static int service_of(int32_t serviceInfo, PEER **peer, int *k)
{
	int rc = peer_of(serviceInfo / 16, peer);
	*k = serviceInfo % 16 - 1;
	if (rc == ALLNOERROR && (*k < 0 || *k >= (*peer)->nservices))
		return ERROR_PARAMETER;
	return rc;
}

int GetDeviceName(int32_t devInfo, char *outBuf, int32_t bufSize)
{
	PEER *peer;
	int rc = peer_of(devInfo, &peer);
	if (rc)
		return rc;
	if (bufSize < 0 || strlen(peer->name) >= (size_t)bufSize)
		return ERROR_NOSPACE;
	strcpy(outBuf, peer->name);
	return ALLNOERROR;
}

int GetDeviceAddress(int32_t deviceInfo, uint64_t *btAddr)
{
	PEER *peer;
	int rc = peer_of(deviceInfo, &peer);
	if (rc == ALLNOERROR)
		*btAddr = peer->address;
	return rc;
}

int StartPairing(int32_t deviceInfo, const char *pinCode, int32_t pinCodeLen)
{
	PEER *peer;
	int rc = peer_of(deviceInfo, &peer);
	if (rc)
		return rc;
	if (pinCodeLen < 0 || (size_t)pinCodeLen != strlen(peer->pin) || memcmp(pinCode, peer->pin, pinCodeLen))
		return ERROR_PARAMETER;
	if (bond_of(peer) < 0)
	{
		if (nbonds == 16)
			return ERROR_NOSPACE;
		bonds[nbonds++] = peer->address;
	}
	return ALLNOERROR;
}

int StartUnpairing(int32_t deviceInfo)
{
	PEER *peer;
	int rc = peer_of(deviceInfo, &peer), bond;
	if (rc)
		return rc;
	if ((bond = bond_of(peer)) < 0)
		return ALLERROR;
	bonds[bond] = bonds[--nbonds];
	memset(peer->connected, 0, sizeof peer->connected);
	return ALLNOERROR;
}

int FindService(int32_t targetService, int32_t devInfo, int32_t *serviceInfo)
{
	PEER *peer;
	int rc = peer_of(devInfo, &peer);
	if (rc || bond_of(peer) < 0)
		return rc ? rc : ALLERROR;
	for (int k = 0; k < peer->nservices; k++)
		if (peer->services[k] == targetService)
		{
			*serviceInfo = devInfo * 16 + k + 1;
			return ALLNOERROR;
		}
	return ALLERROR;
}

int GetServiceType(int32_t serviceInfo, int32_t *servType)
{
	PEER *peer;
	int k, rc = service_of(serviceInfo, &peer, &k);
	if (rc == ALLNOERROR)
		*servType = peer->services[k];
	return rc;
}

int SetBTConnStatus(int32_t serviceType, int32_t onOff, int32_t devInfo, int32_t serviceInfo)
{
	PEER *peer;
	int k, rc = service_of(serviceInfo, &peer, &k);
	if (rc)
		return rc;
	if ((uint32_t)onOff > 1 || serviceInfo / 16 != devInfo || peer->services[k] != serviceType)
		return ERROR_PARAMETER;
	if (bond_of(peer) < 0)
		return ALLERROR;
	peer->connected[k] = onOff;
	return ALLNOERROR;
}

int GetBTConnStatus(int32_t serviceInfo, int32_t *status)
{
	PEER *peer;
	int k, rc = service_of(serviceInfo, &peer, &k);
	if (rc == ALLNOERROR)
		*status = peer->connected[k];
	return rc;
}

// file transfer: a peer's folder on this machine is the root of its remote file system

static int connected_service(int32_t serviceInfo, PEER **peer)
{
	int k, rc = service_of(serviceInfo, peer, &k);
	return rc ? rc : (*peer)->connected[k] && (*peer)->folder[0] ? ALLNOERROR : ALLERROR;
}

static long copy_file(const char *from, const char *to)
{
	FILE *in = fopen(from, "rb"), *out = in ? fopen(to, "wb") : NULL;
	char chunk[8192];
	long total = 0;
	size_t n;
	while (out && (n = fread(chunk, 1, sizeof chunk, in)) > 0)
		total += (long)fwrite(chunk, 1, n, out);
	if (in)
		fclose(in);
	if (!out)
		return -1;
	return fclose(out) ? -1 : total;
}

int StartBrowse(int32_t serviceInfo, const char *targetPath)
{
	PEER *peer;
	struct stat st;
	int rc = connected_service(serviceInfo, &peer);
	if (rc)
		return rc;
	while (*targetPath == '/')
		targetPath++;
	snprintf(browse_remote, sizeof browse_remote, "%s%s", *targetPath ? "/" : "", targetPath);
	for (size_t n = strlen(browse_remote); n > 0 && browse_remote[n - 1] == '/'; n--)
		browse_remote[n - 1] = 0;
	snprintf(browse_local, sizeof browse_local, "%s%s", peer->folder, browse_remote);
	if (strstr(browse_remote, "..") || stat(browse_local, &st) || !S_ISDIR(st.st_mode))
		return ALLERROR;
	if (browse)
		closedir(browse);
	browse = opendir(browse_local);
	browse_service = serviceInfo;
	return browse ? ALLNOERROR : ALLERROR;
}

int GetNextFile(int32_t serviceInfo, FTP_FILE_INFO *fileInfo)
{
	PEER *peer;
	struct dirent *entry;
	struct stat st;
	char path[1024];
	int rc = connected_service(serviceInfo, &peer);
	if (rc || !browse || serviceInfo != browse_service)
		return rc ? rc : ALLERROR;
	while ((entry = readdir(browse)) && (!strcmp(entry->d_name, ".") || !strcmp(entry->d_name, "..")))
		;
	snprintf(path, sizeof path, "%s/%s", browse_local, entry ? entry->d_name : "");
	if (!entry || stat(path, &st))
		return ALLERROR;
	fileInfo->fileType = S_ISDIR(st.st_mode) ? 1 : 0;
	snprintf(fileInfo->fileName, sizeof fileInfo->fileName, "%s/%s", browse_remote, entry->d_name);
	fileInfo->fileSize = S_ISDIR(st.st_mode) ? 0 : (int32_t)st.st_size;
	return ALLNOERROR;
}

int GetFile(int32_t serviceInfo, FTP_FILE_INFO *fileInfo, void *progressBar)
{
	PEER *peer;
	char from[512];
	const char *name = strrchr(fileInfo->fileName, '/');
	int rc = connected_service(serviceInfo, &peer);
	long copied = -1;
	(void)progressBar;
	if (rc == ALLNOERROR && !strstr(fileInfo->fileName, ".."))
	{
		snprintf(from, sizeof from, "%s/%s", peer->folder, fileInfo->fileName);
		copied = copy_file(from, name ? name + 1 : fileInfo->fileName);
	}
	fileInfo->fileSize = (int32_t)copied;
	return copied < 0 ? (rc ? rc : ALLERROR) : ALLNOERROR;
}

int PutFile(int32_t serviceInfo, const char *filePath, void *progressBar)
{
	PEER *peer;
	char to[1024];
	const char *name = strrchr(filePath, '/');
	int rc = connected_service(serviceInfo, &peer);
	(void)progressBar;
	if (rc || !browse || serviceInfo != browse_service)
		return rc ? rc : ALLERROR;
	snprintf(to, sizeof to, "%s/%s", browse_local, name ? name + 1 : filePath);
	return copy_file(filePath, to) < 0 ? ALLERROR : ALLNOERROR;
}

// Wi-Fi power, radio and IP settings

static uint8_t wifi_power = 1, radio_on = 1;
static WLANADPTINFO ip_info;

int GetWiFiPower(uint8_t *pPoweron) { return get_byte(pPoweron, wifi_power); }
int SetWiFiPower(uint8_t Poweron) { return set_flag(&wifi_power, Poweron); }
int RadioDisable(void) { return set_flag(&radio_on, 0); }
int RadioEnable(void) { return set_flag(&radio_on, 1); }

int GetWlanIpInfo(WLANADPTINFO *pWlanAdptInfo)
{
	*pWlanAdptInfo = ip_info;
	return ALLNOERROR;
}

int SetWlanIpInfo(const WLANADPTINFO *pWlanAdptInfo)
{
	ip_info = *pWlanAdptInfo;
	return ALLNOERROR;
}

// profiles, global and third-party settings

static SDC_ALL device;
static int active = -1;

static int find_config(const char *name)
{
	for (uint32_t i = 0; i < device.numConfigs; i++)
		if (!strncmp(device.configs[i].configName, name, sizeof device.configs[i].configName))
			return (int)i;
	return -1;
}

int AddConfig(const SDCConfig *cfg)
{
	if (!cfg->configName[0] || find_config(cfg->configName) >= 0)
		return ERROR_PARAMETER;
	if (device.numConfigs == MAX_CONFIGS)
		return ERROR_NOSPACE;
	device.configs[device.numConfigs++] = *cfg;
	return ALLNOERROR;
}

int GetConfig(const char *Name, SDCConfig *cfg)
{
	int i = find_config(Name);
	if (i < 0)
		return ERROR_PARAMETER;
	*cfg = device.configs[i];
	return ALLNOERROR;
}

int ModifyConfig(const char *Name, const SDCConfig *cfg)
{
	int i = find_config(Name), other = find_config(cfg->configName);
	if (i < 0 || !cfg->configName[0] || (other >= 0 && other != i))
		return ERROR_PARAMETER;
	device.configs[i] = *cfg;
	return ALLNOERROR;
}

int DeleteConfig(const char *pName)
{
	int i = find_config(pName);
	if (i < 0)
		return ERROR_PARAMETER;
	memmove(&device.configs[i], &device.configs[i + 1], (--device.numConfigs - i) * sizeof(SDCConfig));
	active = active == i ? -1 : active > i ? active - 1 : active;
	return ALLNOERROR;
}

int GetNumConfigs(int32_t *Num)
{
	*Num = (int32_t)device.numConfigs;
	return ALLNOERROR;
}

int ActivateConfig(const char *pName)
{
	int i = find_config(pName);
	if (i < 0)
		return ERROR_PARAMETER;
	active = i;
	return ALLNOERROR;
}

int GetCurrentConfig(int32_t *Num, char *Name)
{
	if (active < 0)
		return ALLERROR;
	*Num = active;
	strcpy(Name, device.configs[active].configName);
	return ALLNOERROR;
}

int GetAllConfigs(SDCConfig *cfg, int32_t *pNum)
{
	if (*pNum < (int32_t)device.numConfigs)
		return ERROR_NOSPACE;
	memcpy(cfg, device.configs, device.numConfigs * sizeof(SDCConfig));
	*pNum = (int32_t)device.numConfigs;
	return ALLNOERROR;
}

// replaces every profile, keeping the active one if its name is still there
static int set_configs(int32_t num, const SDCConfig *cfg)
{
	char name[33] = "";
	if (num < 0)
		return ERROR_PARAMETER;
	if (num > MAX_CONFIGS)
		return ERROR_NOSPACE;
	if (active >= 0)
		memcpy(name, device.configs[active].configName, sizeof name);
	memmove(device.configs, cfg, num * sizeof(SDCConfig));
	device.numConfigs = (uint32_t)num;
	active = name[0] ? find_config(name) : -1;
	return ALLNOERROR;
}

int SetAllConfigs(int32_t pNum, const SDCConfig *cfg) { return set_configs(pNum, cfg); }

int GetGlobalSettings(uint8_t *gcfg)
{
	memcpy(gcfg, device.configGlobal, GLOBAL_SIZE);
	return ALLNOERROR;
}

int SetGlobalSettings(const uint8_t *gcfg)
{
	memcpy(device.configGlobal, gcfg, GLOBAL_SIZE);
	return ALLNOERROR;
}

int Get3rdPartyConfig(uint8_t *cfg3rd)
{
	memcpy(cfg3rd, device.configThirdParty, THIRD_PARTY_SIZE);
	return ALLNOERROR;
}

int Set3rdPartyConfig(const uint8_t *cfg3rd)
{
	memcpy(device.configThirdParty, cfg3rd, THIRD_PARTY_SIZE);
	return ALLNOERROR;
}

int GetCurrentDomain(void)
{
	int32_t domain;
	memcpy(&domain, device.configGlobal + REGDOMAIN_OFFSET, sizeof domain);
	return domain;
}

// credentials: each text is kept in one of the profile image's four CRYPT fields, in the order
// user name, password, third, fourth; the PSK, EAP-FAST's PAC file and the PEAP and EAP-TLS CA
// certificate are the third text, EAP-FAST's PAC password and the certificate location the fourth

static int set_texts(SDCConfig *cfg, int eapType, const char *user, const char *pwd, const char *third, const char *fourth)
{
	const char *texts[4] = { user, pwd, third, fourth };
	CRYPT *fields[4] = { &cfg->userName, &cfg->userPwd, &cfg->PSK, &cfg->WEPKeys };
	for (int i = 0; i < 4; i++)
		if (texts[i] && strlen(texts[i]) > sizeof fields[i]->buffer)
			return ERROR_NOSPACE;
	for (int i = 0; i < 4; i++)
		if (texts[i])
		{
			memset(fields[i], 0, sizeof(CRYPT));
			fields[i]->size = (int32_t)strlen(texts[i]);
			memcpy(fields[i]->buffer, texts[i], fields[i]->size);
		}
	if (eapType != EAP_NONE)
		cfg->eapType = eapType;
	return ALLNOERROR;
}

static int get_texts(const SDCConfig *cfg, int eapType, char *user, char *pwd, char *third, char *fourth)
{
	char *texts[4] = { user, pwd, third, fourth };
	const CRYPT *fields[4] = { &cfg->userName, &cfg->userPwd, &cfg->PSK, &cfg->WEPKeys };
	if (eapType != EAP_NONE && cfg->eapType != eapType)
		return ERROR_PARAMETER;
	for (int i = 0; i < 4; i++)
		if (texts[i])
		{
			memcpy(texts[i], fields[i]->buffer, fields[i]->size);
			texts[i][fields[i]->size] = 0;
		}
	return ALLNOERROR;
}

int SetPSK(SDCConfig *cfg, const char *psk)
{
	if (strlen(psk) < 8 || strlen(psk) > 64)
		return ERROR_PARAMETER;
	return set_texts(cfg, EAP_NONE, NULL, NULL, psk, NULL);
}

int GetPSK(const SDCConfig *cfg, char *psk) { return get_texts(cfg, EAP_NONE, NULL, NULL, psk, NULL); }
int SetLEAPCred(SDCConfig *cfg, const char *username, const char *password) { return set_texts(cfg, EAP_LEAP, username, password, NULL, NULL); }
int GetLEAPCred(const SDCConfig *cfg, char *username, char *password) { return get_texts(cfg, EAP_LEAP, username, password, NULL, NULL); }

int SetEAPFASTCred(SDCConfig *cfg, const char *username, const char *password, const char *pacfilename, const char *pacpassword)
{
	return set_texts(cfg, EAP_EAPFAST, username, password, pacfilename, pacpassword);
}

int GetEAPFASTCred(const SDCConfig *cfg, char *username, char *password, char *pacfilename, char *pacpassword)
{
	return get_texts(cfg, EAP_EAPFAST, username, password, pacfilename, pacpassword);
}

static int set_cert_cred(SDCConfig *cfg, int eapType, const char *username, const char *password, int32_t certLocation, const char *caCert)
{
	char location[2] = { (char)('0' + certLocation), 0 };
	if (certLocation < 0 || certLocation > 3)
		return ERROR_PARAMETER;
	return set_texts(cfg, eapType, username, password, caCert, location);
}

static int get_cert_cred(const SDCConfig *cfg, int eapType, char *username, char *password, int32_t *certLocation, char *caCert)
{
	char location[121];
	int rc = get_texts(cfg, eapType, username, password, caCert, location);
	if (rc == ALLNOERROR)
		*certLocation = atoi(location);
	return rc;
}

int SetPEAPGTCCred(SDCConfig *cfg, const char *username, const char *password, int32_t certLocation, const char *caCert)
{
	return set_cert_cred(cfg, EAP_PEAPGTC, username, password, certLocation, caCert);
}

int GetPEAPGTCCred(const SDCConfig *cfg, char *username, char *password, int32_t *certLocation, char *caCert)
{
	return get_cert_cred(cfg, EAP_PEAPGTC, username, password, certLocation, caCert);
}

int SetPEAPMSCHAPCred(SDCConfig *cfg, const char *username, const char *password, int32_t certLocation, const char *caCert)
{
	return set_cert_cred(cfg, EAP_PEAPMSCHAP, username, password, certLocation, caCert);
}

int GetPEAPMSCHAPCred(const SDCConfig *cfg, char *username, char *password, int32_t *certLocation, char *caCert)
{
	return get_cert_cred(cfg, EAP_PEAPMSCHAP, username, password, certLocation, caCert);
}

int SetEAPTLSCred(SDCConfig *cfg, const char *username, const char *password, int32_t certLocation, const char *caCert)
{
	return set_cert_cred(cfg, EAP_EAPTLS, username, password, certLocation, caCert);
}

int GetEAPTLSCred(const SDCConfig *cfg, char *username, char *password, int32_t *certLocation, char *caCert)
{
	return get_cert_cred(cfg, EAP_EAPTLS, username, password, certLocation, caCert);
}

// WEP keys sit in the WEPKeys field: the tx key in byte 0, then for each of the four keys its
// length in one byte followed by 13 bytes for the key

#define WEP_KEY(cfg, k)	((cfg)->WEPKeys.buffer + 1 + (k) * 14)

static int valid_wep(int32_t txKey, int32_t keyLength, int allowNone)
{
	return txKey >= 1 && txKey <= 4 && (keyLength == 5 || keyLength == 13 || (allowNone && keyLength == 0));
}

static void put_wep(SDCConfig *cfg, int k, int32_t keyLength, const uint8_t *key, int32_t txKey)
{
	memset(WEP_KEY(cfg, k), 0, 14);
	WEP_KEY(cfg, k)[0] = (uint8_t)keyLength;
	if (keyLength)
		memcpy(WEP_KEY(cfg, k) + 1, key, keyLength);
	cfg->WEPKeys.buffer[0] = (uint8_t)txKey;
	cfg->WEPKeys.size = 1 + 4 * 14;
	cfg->WEPKeys.offset = 0;
}

static void get_wep(const SDCConfig *cfg, int k, int32_t *keyLength, uint8_t *key, int32_t *txKey)
{
	*keyLength = WEP_KEY(cfg, k)[0];
	memcpy(key, WEP_KEY(cfg, k) + 1, *keyLength);
	*txKey = cfg->WEPKeys.buffer[0];
}

int SetWEPKey(SDCConfig *cfg, int32_t WepKey, int32_t keyLength, const uint8_t *key, int32_t txKey)
{
	if (WepKey < 1 || WepKey > 4 || !valid_wep(txKey, keyLength, 0))
		return ERROR_PARAMETER;
	put_wep(cfg, WepKey - 1, keyLength, key, txKey);
	return ALLNOERROR;
}

int GetWEPKey(const SDCConfig *cfg, int32_t WepKey, int32_t *keyLength, uint8_t *key, int32_t *txKey)
{
	if (WepKey < 1 || WepKey > 4)
		return ERROR_PARAMETER;
	get_wep(cfg, WepKey - 1, keyLength, key, txKey);
	return ALLNOERROR;
}

int SetMultipleWEPKeys(SDCConfig *cfg, int32_t txKey, int32_t key1Length, const uint8_t *key1, int32_t key2Length, const uint8_t *key2,
	int32_t key3Length, const uint8_t *key3, int32_t key4Length, const uint8_t *key4)
{
	int32_t lengths[4] = { key1Length, key2Length, key3Length, key4Length };
	const uint8_t *keys[4] = { key1, key2, key3, key4 };
	for (int k = 0; k < 4; k++)
		if (!valid_wep(txKey, lengths[k], 1))
			return ERROR_PARAMETER;
	for (int k = 0; k < 4; k++)
		put_wep(cfg, k, lengths[k], keys[k], txKey);
	return ALLNOERROR;
}

int GetMultipleWEPKeys(const SDCConfig *cfg, int32_t *txKey, int32_t *key1Length, uint8_t *key1, int32_t *key2Length, uint8_t *key2,
	int32_t *key3Length, uint8_t *key3, int32_t *key4Length, uint8_t *key4)
{
	int32_t *lengths[4] = { key1Length, key2Length, key3Length, key4Length };
	uint8_t *keys[4] = { key1, key2, key3, key4 };
	for (int k = 0; k < 4; k++)
		get_wep(cfg, k, lengths[k], keys[k], txKey);
	return ALLNOERROR;
}

static void flush_keys(SDCConfig *cfg)
{
	memset(&cfg->userName, 0, 4 * sizeof(CRYPT));
}

int FlushConfigKeys(int32_t configNumber)
{
	if (configNumber < 0 || configNumber >= (int32_t)device.numConfigs)
		return ERROR_PARAMETER;
	flush_keys(&device.configs[configNumber]);
	return ALLNOERROR;
}

int FlushAllConfigKeys(void)
{
	for (uint32_t i = 0; i < device.numConfigs; i++)
		flush_keys(&device.configs[i]);
	return ALLNOERROR;
}

// connection status and scan

static ACCESS_POINT scanned[32];
static int nscanned;

int GetCurrentStatus(CF10G_STATUS *pStatus)
{
	const SDCConfig *cfg = active >= 0 ? &device.configs[active] : NULL;
	memset(pStatus, 0, sizeof *pStatus);
	for (int i = 0; i < 6; i++)
		pStatus->client_MAC[i] = (uint8_t)(WIFI_MAC >> (40 - 8 * i));
	memcpy(pStatus->client_IP, &ip_info.IPAddr, 4);
	pStatus->driverVersion = SDK_VERSION;
	pStatus->cardState = wifi_power ? CARDSTATE_NOT_ASSOCIATED : CARDSTATE_NOT_INSERTED;
	if (cfg)
	{
		memcpy(pStatus->configName, cfg->configName, sizeof cfg->configName);
		memcpy(pStatus->clientName, cfg->clientName, sizeof cfg->clientName);
		pStatus->eapType = cfg->eapType;
		pStatus->bitRate = cfg->bitRate;
		pStatus->txPower = cfg->txPower;
	}
	read_surroundings();
	for (int i = 0; cfg && wifi_power && radio_on && i < naps; i++)
		if (!strncmp(aps[i].ssid, cfg->SSID, sizeof cfg->SSID))
		{
			pStatus->cardState = CARDSTATE_ASSOCIATED;
			memcpy(pStatus->AP_MAC, aps[i].bssid, 6);
			pStatus->channel = (uint32_t)aps[i].channel;
			pStatus->rssi = aps[i].rssi;
			break;
		}
	return ALLNOERROR;
}

int ScanWiFiBSSID(void)
{
	if (!wifi_power || !radio_on)
		return ALLERROR;
	read_surroundings();
	memcpy(scanned, aps, sizeof aps);
	nscanned = naps;
	return ALLNOERROR;
}

int GetWiFiBSSIDListNet(BSSIDINFO *bssid, int32_t num)
{
	for (int i = 0; i < num; i++)
	{
		BSSIDINFO *entry = &bssid[i];
		const ACCESS_POINT *ap = &scanned[i];
		memset(entry, 0, sizeof *entry);
		if (i >= nscanned)
			continue;
		memcpy(entry->macAddress, ap->bssid, 6);
		strncpy(entry->ssid, ap->ssid, sizeof entry->ssid);
		entry->privacy = ap->privacy;
		entry->rssi = ap->rssi;
		// in kHz: 2.4 GHz channels 1 to 14, 5 GHz above
		entry->configFreq = 1000 * (ap->channel == 14 ? 2484 : ap->channel < 14 ? 2407 + 5 * ap->channel : 5000 + 5 * ap->channel);
		entry->infrastructureMode = 1;
	}
	return ALLNOERROR;
}

// settings files: a CONFIG_FILE_INFO followed by the SDC_ALL image

int exportSettings_summit(const char *name, SDC_ALL *all)
{
	CONFIG_FILE_INFO info = { device.numConfigs, 1, 1, SDK_VERSION };
	FILE *f = fopen(name, "wb");
	int written = f && fwrite(&info, sizeof info, 1, f) == 1 && fwrite(&device, sizeof device, 1, f) == 1;
	if (f && fclose(f))
		written = 0;
	if (!written)
		return ALLERROR;
	if (all)
		*all = device;
	return ALLNOERROR;
}

static int read_settings(const char *name, CONFIG_FILE_INFO *info, SDC_ALL *all)
{
	FILE *f = fopen(name, "rb");
	int read = f && fread(info, sizeof *info, 1, f) == 1 && (!all || fread(all, sizeof *all, 1, f) == 1);
	if (f)
		fclose(f);
	return read ? ALLNOERROR : ALLERROR;
}

int GetConfigFileInfo(const char *name, CONFIG_FILE_INFO *info)
{
	CONFIG_FILE_INFO header;
	int rc = read_settings(name, &header, NULL);
	if (rc == ALLNOERROR)
		*info = header;
	return rc;
}

int importSettings_summit(const char *name, SDC_ALL *all)
{
	CONFIG_FILE_INFO info;
	SDC_ALL file;
	if (read_settings(name, &info, &file) || set_configs((int32_t)file.numConfigs, file.configs))
		return ALLERROR;
	memcpy(device.configThirdParty, file.configThirdParty, THIRD_PARTY_SIZE);
	memcpy(device.configGlobal, file.configGlobal, GLOBAL_SIZE);
	if (all)
		*all = device;
	return ALLNOERROR;
}

// the warm boot: volatile state goes back to its start, stored settings stay

int SystemSoftReset(void)
{
	StopBluetooth();
	nfound = next_found = 0;
	radio_on = backlight_on = 1;
	muted = 0;
	return ALLNOERROR;
}
