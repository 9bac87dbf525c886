using System;
using System.Runtime.InteropServices;

namespace DataType
{
	public class DataStruct
	{
		public enum RADIOTYPE : int
		{
			RADIOTYPE_BG             = 0,   // B/G radio.
			RADIOTYPE_ABG            = 1,   // A/B/G radio.
			RADIOTYPE_NOT_SDC        = 100, // Card Info Queries.
			RADIOTYPE_NOT_SDC_1      = 101, // No card info available.
		};

		public enum CARDSTATE : int
		{
			// to indicate the cardState given in the CF10G_STATUS structure

			CARDSTATE_NOT_INSERTED   = 0,
			CARDSTATE_NOT_ASSOCIATED = 1,
			CARDSTATE_ASSOCIATED     = 2,
			CARDSTATE_AUTHENTICATED  = 3,
			CARDSTATE_FCCTEST        = 4,
			CARDSTATE_NOT_SDC        = 5,
		};

		/// <summary>
		/// These values are the encodings used by the native API. Reordering them changes the
		/// meaning of stored and exchanged settings.
		/// </summary>
		public enum AUTH : int
		{
			// these match the encodings in the SDC API and are not for UI use

			AUTH_OPEN                = 0,
			AUTH_SHARED              = 1,
			AUTH_NETWORK_EAP         = 2,
		};

		/// <summary>
		/// The numbers are exchanged with the driver. New entries need new values, not reused ones.
		/// </summary>
		public enum WEPTYPE : int
		{
			WEP_OFF                  = 0,
			/// <summary>
			/// This is the only setting where the driver must also know which WEP key to use.
			/// </summary>
			WEP_ON                   = 1,   // i.e. SDC needs to know which key to use
			WEP_AUTO                 = 2,
			/// <summary>
			/// A Microsoft authentication server treats 3 as TKIP.
			/// </summary>
			WPA_PSK                  = 3,   // note that Microsoft server uses 3 and implies TKIP!
			WPA_TKIP                 = 4,
			WPA2_PSK                 = 5,
			WPA2_AES                 = 6,
			CCKM_TKIP                = 7,
			WEP_CKIP                 = 8,
			WEP_AUTO_CKIP            = 9,	// CCKM with WEP or CKIP as unicast key; CCKM multicast key
			CCKM_AES                 = 10,	// CCKM with CCX AES; CCKM multicast key	            
		};

		public enum EAPTYPE : int
		{
			EAP_NONE                 = 0,
			EAP_LEAP                 = 1,
			EAP_EAPFAST              = 2,
			EAP_PEAPMSCHAP           = 3,
			EAP_PEAPGTC              = 4,
			EAP_EAPTLS               = 5,
		};

		public enum POWERSAVE : int
		{
			POWERSAVE_OFF            = 0,	// NEVER SLEEP
			POWERSAVE_MAX            = 1,	// SLEEP
			POWERSAVE_FAST           = 2,	// FAST POLL
		};

		public enum WEPLEN : int
		{
			WEPLEN_NOT_SET           = 0,
			WEPLEN_40BIT             = 1,
			WEPLEN_128BIT            = 2,
		};

		/// <summary>
		/// Each value is the rate in 500 kbps units: 2 is 1 Mbps, 11 is 5.5 Mbps and 108 is 54
		/// Mbps. BITRATE_AUTO is 0. The numbers are exchanged with the driver, so they must not be
		/// renumbered.
		/// </summary>
		public enum BITRATE : int
		{
			BITRATE_AUTO             = 0,
			BITRATE_1                = 2,
			BITRATE_2                = 4,
			BITRATE_5_5              = 11,
			BITRATE_6                = 12,
			BITRATE_9                = 18,
			BITRATE_11               = 22,
			BITRATE_12               = 24,
			BITRATE_18               = 36,
			BITRATE_24               = 48,
			BITRATE_36               = 72,
			BITRATE_48               = 96,
			BITRATE_54               = 108,
		};

		public enum RADIOMODE : int
		{
			RADIOMODE_B_ONLY         = 0,	// B only
			RADIOMODE_BG             = 1,	// B and G mixed
			RADIOMODE_G_ONLY         = 2,	// G only
			RADIOMODE_BG_LRS         = 3,	// G only with speedup
			RADIOMODE_A_ONLY         = 4,	// A only
			RADIOMODE_ABG            = 5,	// A, B, and G mixed
			RADIOMODE_BGA            = 6,	// B, G, Dual-A G-A
			RADIOMODE_ADHOC          = 7,	// B only with speedup
		};

		public enum RX_DIV : int
		{
			RXDIV_MAIN               = 0,	// MAIN antenna only
			RXDIV_AUX                = 1,	// AUX antenna only
			RXDIV_START_AUX          = 2,	// start with AUX antenna
			RXDIV_START_MAIN         = 3,	// start with MAIN antenna
		};
		
		/// <summary>
		/// There is no value 2. TXDIV_ON is 3, matching the driver encoding.
		/// </summary>
		public enum TX_DIV : int
		{
			TXDIV_MAIN               = 0, 	// MAIN antenna only
			TXDIV_AUX                = 1,	// AUX antenna only
			/// <summary>
			/// This value is 3, not 2. It must not be changed to follow on from TXDIV_AUX.
			/// </summary>
			TXDIV_ON                 = 3,	// either antenna (dual operation)
		};

		/// <summary>
		/// The values are the literal thresholds the driver expects, so the enum cannot be
		/// reindexed from 0.
		/// </summary>
		public enum ROAM_TRIG : int
		{
			RTRIG_50                 = 50,
			RTRIG_55                 = 55,
			RTRIG_60                 = 60,
			RTRIG_65                 = 65,
			RTRIG_70                 = 70,
			RTRIG_75                 = 75,
			RTRIG_80                 = 80,
			RTRIG_85                 = 85,
			RTRIG_90                 = 90,
			
		};

		public enum ROAM_DELTA : int
		{
			RDELTA_5                 = 5,
			RDELTA_10                = 10,
			RDELTA_15                = 15,
			RDELTA_20                = 20,
			RDELTA_25                = 25,
			RDELTA_30                = 30,
			RDELTA_35                = 35,
		};

		public enum ROAM_PERIOD : int
		{
			RPERIOD_5                = 5,
			RPERIOD_10               = 10,
			RPERIOD_15               = 15,
			RPERIOD_20               = 20,
			RPERIOD_25               = 25,
			RPERIOD_30               = 30,
			RPERIOD_35               = 35,
			RPERIOD_40               = 40,
			RPERIOD_45               = 45,
			RPERIOD_50               = 50,
			RPERIOD_55               = 55,
			RPERIOD_60               = 60,
		};

		public enum PREAMBLE : int
		{
			PRE_AUTO                 = 0,	// card automatically selects the preamble
			PRE_SHORT                = 1,	// always short
			PRE_LONG                 = 2,	// always long
		};

		public enum GSHORTSLOT : int
		{
			GSHORT_AUTO              = 0,
			GSHORT_OFF               = 1,	// short slot time is NOT supported
			GSHORT_ON                = 2,	// short slot time is supported
		};

		public enum BT_COEXIST : int
		{
			BT_OFF                   = 0,
			BT_ON                    = 1,
		};

		/// <summary>
		/// Each value is the payload length in bytes, for example PP_256 sends 256 bytes of data.
		/// </summary>
		public enum PING_PAYLOAD : int
		{
			PP_32                    = 32,
			PP_64                    = 64,
			PP_128                   = 128,
			PP_256                   = 256,
			PP_512                   = 512,
			PP_1024                  = 1024,
		};

		public enum FCCTEST : int
		{
			FCCTEST_OFF              = 0,
			FCCTEST_TX               = 1,
			FCCTEST_FREQ             = 2,
			FCCTEST_RX               = 3,
		};

		// these match the base values in the API so they have to match the published API
		public const int TXPOWER_MAX             = 0;
		public const int TXPOWER_1               = 1;
		public const int TXPOWER_5               = 5;
		public const int TXPOWER_10              = 10;
		public const int TXPOWER_20              = 20;
		public const int TXPOWER_30              = 30;
		public const int TXPOWER_50              = 50;

		// verify that the returns are what we asked for        
		public const long ALLNOERROR             = 0x00000000;
		public const long ALLERROR               = 0xFFFFFFFF;
		public const long ERROR_NOSPACE          = 0x00000002;
		public const long ERROR_PARAMETER        = 0x00000004;
		
		// configurable parameters of the backlight driver
		public struct BKLCTL
		{
			public uint batttimeout;     // /* secs of inactivity on batt before backlight turns off */
			public uint lightlevel;      // /* light level on batt */
			public uint actimeout;       // /* secs of inactivity on ext before backlight turns off */
			public uint aclightlevel;    // /* light level on AC*/
			public uint backlightontap;	// /* light the backlight when tapping */
			public uint acbacklightontap;/* light the backlight while connected to external power when tapping */
			public uint usebattery;		// /* light the backlight while on battery power */
			public uint useext;			// /* light the backlight while connected to external power */
		};

		// to hold details on the keypad lockout factors
		public struct KEYPADLOCK
		{
			public Int32 FullKey;		// lock all keys if this key pressed for a second
			public Int32 TaskKey;		// guarantee access to OS if this key pressed for a second
			public byte FuncKey;		// deprecated
			public Int32 AlphaKey;		// deprecated
		};

		// to hold details on the PIN
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
		public struct PINNUM
		{
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=12)]
			public string PIN;		        // 12 char null terminated string i.e. SCPN\DeviceName
		};

		// to hold details on the kind of class we are binding to for keypad lockout factors
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
		public struct KEYPADBIND
		{
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=64)]
			public string szClass;		//setting this to the appropriate window class is the best way to lock without breaking or crashing the OS
		};

		// API version data
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
		public struct APIVER
		{
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=5)]
			public string APINUM;	 // this is just the version number such as 0.2
		};

		/// <summary>
		/// The byte arrays after cardState total 87 bytes and start at offset 4. They end at 91, so
		/// the layout pads them to 92 before eapType. Changing any SizeConst moves every later
		/// field.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
		public struct CF10G_STATUS
		{
			public CARDSTATE cardState;					// state of the radio card
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=33)]
			public byte[] configName;					// null terminated, the active configuration name
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)]
			public byte[] client_MAC;					// binary MAC Address of this device
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
			public byte[] client_IP;					// binary IP Address of this device
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=17)]
			public byte[] clientName;					// null terminated, the network name of this device if known
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)]
			public byte[] AP_MAC;						// binary MAC Address of the connected AP
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
			public byte[] AP_IP;				        // binary IP Address of the connected ap (if known)
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=17)]
			public byte[] APName;						// null terminated, the name of the connected AP (if known)
			public EAPTYPE eapType;						// EAP type being used for authentication (if any)
			public uint channel;						// channel being used
			/// <summary>
			/// This is negative, for example -65 for a signal of -65 dBm.
			/// </summary>
			public int rssi;							// rssi status in dbm negative
			/// <summary>
			/// This holds a BITRATE value, not Mbps.
			/// </summary>
			public BITRATE bitRate;						// transmission rate enumerated value
			public int txPower;							// transmission power in mw
			/// <summary>
			/// The version digits are packed as a decimal number: 311 stands for 3.1.1.
			/// </summary>
			public uint driverVersion;					// driver version i.e. 311 for SDC 3.1.1
			public RADIOTYPE radioType;					// whether this is a B/G or ABG
			public uint DTIM;							// DTIM setting for this device in the AP
			public uint beaconPeriod;					// beacon period setting for this device in the AP
			public uint beaconsReceived;				// number of beacons received by this device from the AP

		};

		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
		public struct BSSIDINFO
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)]
			public byte[]  macAddress;			// to reply with a binary BSSID
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=32)]
			public byte[] ssid;				// null terminated, security SSID
			public int	privacy;			// privacy = 0 for open network; = 1 if privacy is required
			public int	rssi;				// r.s.s.i. value = negative value (in dBms)
			public int	networkTypeInUse;	// 0=802.11FH; 1= 802.11DS; 2=802.11OFDM24; 3=802.11OFDM5; 4= Auto
			public int	configFreq;			// ULONG     ?
			public int	infrastructureMode;	// 1 = Infrasructure networks; 2 = Independent network (ad hoc networks)
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=16)]
			public byte[] supportedRates;	// 1- 16 octet UCHARs in 500K Hertz
		};

		/// <summary>
		/// This enum only drives GUI button state and is not part of the native layouts.
		/// </summary>
		public enum CERTLOCATION
		{
			// this is really for button status on the GUI
			CERT_NONE           = 0,
			CERT_FILE           = 1,
			CERT_FULL_STORE     = 2,
			CERT_IN_STORE       = 3,
		};
        //configuration for sdk
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
		public struct SDC_ALL
		{
			public uint numConfigs;
			public SDCConfig[] configs;
			public SDC3rdPartyConfig[] configThirdParty;
            public SDCGlobalConfig[] configGlobal;

            /// <summary>
            /// The parameter only gives the struct a constructor that fills the arrays. configs
            /// gets 20 entries, the third-party and global arrays one each, and numConfigs starts at 0.
            /// </summary>
            public SDC_ALL(int x)
            {
               this.numConfigs = 0;
               this.configs = new DataStruct.SDCConfig[20];
               this.configThirdParty = new DataStruct.SDC3rdPartyConfig[1];
               this.configGlobal = new DataStruct.SDCGlobalConfig[1];
               // Only configGlobal[0] receives its reserved arrays. They are sized to the
               // SizeConst of 6 and 4 so the fixed-length fields marshal at their declared length.
               this.configGlobal[0].Reserved0 = new uint[6];
               this.configGlobal[0].Reserved1 = new uint[4];

            }
		};

        /// <summary>
        /// The addresses are single uint values, each holding the four bytes of one address.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct WLANADPTINFO
        {
            /// <summary>
            /// This is treated as a flag, with nonzero meaning DHCP is used.
            /// </summary>
            public uint fUseDHCP;
            public uint IPAddr;
            public uint SubnetMask;
            public uint Gateway;
            public uint DNSAddr;
            public uint DNSAltAddr;
            public uint WINSAddr;
            public uint WINSAltAddr;
        };

		/// <summary>
		/// Each null-terminated byte array holds one character fewer than its SizeConst: 32 for the
		/// name and SSID, 16 for the client name. When a managed array is marshalled into a
		/// ByValArray field, it needs at least SizeConst elements.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
		public struct SDCConfig
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=33)]
			public byte[] configName;			// null terminated
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=33)]
			public byte[] SSID;					// null terminated
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=17)]
			public byte[] clientName;			// null terminated
			public int txPower;
			public AUTH authType;
			public EAPTYPE eapType;
			public POWERSAVE powerSave;
			public WEPTYPE wepType;				// does work with the set configuration to either have a PSK encoded (security=3) or not (security=0)
			public BITRATE	bitRate;
			public RADIOMODE radioMode;
			/// <summary>
			/// The CRYPT members are laid out inline, so each one adds its full 128-byte struct
			/// (two ints and 120 bytes) to the native size.
			/// </summary>
			public CRYPT userName;
			public CRYPT userPwd;
			public CRYPT PSK;
			public CRYPT WEPKeys;
		};

		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
		public struct SDC3rdPartyConfig
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=17)]
			public byte[] clientName;			// null terminated
			public POWERSAVE powerSave;
			public int txPower;
			public BITRATE bitRate;
			public RADIOMODE radioMode;
		};

		/// <summary>
		/// Field order and count must follow the native structure exactly. The Reserved arrays keep
		/// the offsets of txMaxA and the fields after it fixed.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
		public struct SDCGlobalConfig
		{
			public uint fragThreshold;			// Fragmentation Threshold
			public uint RTSThreshold;			// RTS/CTS Threshold
			public RX_DIV RxDiversity;			// Antenna Diversity
			public TX_DIV TxDiversity;			// Transmit Diversity
			public ROAM_TRIG roamTrigger;		// Roam Trigger
			public ROAM_DELTA roamDelta;		// Roam Delta
			public ROAM_PERIOD roamPeriod;	    // Roam Period
			public PREAMBLE preamble;			// Preamble
			public GSHORTSLOT g_shortslot;      // Short Slot (G only option)
            public BT_COEXIST BTcoexist;        // BT Coexistence (G only option)
			public PING_PAYLOAD pingPayload;    // icmp ping data length
			public uint pingTimeout;            // icmp timeout in ms
			public uint pingDelay;              // period between starting pings in s
			public uint radioState;             // radio active on resume
			public uint displayPasswords;       // display passwords
			public uint adminOverride;          // give admin the power
            public uint txMax;	                // Hardware Max power B/G mode, in mw
			public FCCTEST FCCtest;				// FCC certification test
			public uint testChannel;            // channel to use when testing tx power
			public BITRATE testRate;            // bit rate to use when testing tx power
			public int testPower;               // transmit power in mw when testing FCC
			public uint regDomain;				// not used
			public uint ledUsed;				// not used on extension or CompactFlash
			public uint txTestTimeout;			// length of time to transmit test packets
			public uint WMEenabled;				// does this phone have WME enabled
			public uint CCXfeatures;			// bitfield for CCX features MNM following the flag meanings from the CCX library
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=65)]
			public byte[] certPath;				// null terminated
			public CRYPT adminPassword;			// NOT to be used to manage the config file
			public uint bLRS;						// for Symbol certified access points ars "aggressive rate search" must be used (LRS = 1).  It does not work when country code is used though.
			public uint avgWindow;					// number of beacon widows to use during salience filtering
			public uint probeDelay;				// time on each channel waiting for a response to a probe
			public uint polledIRQ;					// should driver poll for SD card status (not on extension or CompactFlash)
			public uint keepAlive;					// beacon intervals between auth frame attempts (-1 turns off)
			public uint trayIcon;					// should client application appear in the System Tray
			public uint aggScanTimer;				// time between aggressive scans (only for 5.0.x)
			public uint authTimeout;				// number of seconds that a client will wait for an authentication transaction to complete (5.0.x penalty box)
			public uint autoProfile;				// should client application begin program execution with the DX feature
			/// <summary>
			/// This must be allocated with 6 elements before marshalling, as the SDC_ALL
			/// constructor does for the first global entry.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
			public uint[] Reserved0;
			public uint txMaxA;	                    // Hardware Max power A mode, in mw
			public uint adminFiles;				    // passwd admin control files
			/// <summary>
			/// Each bit selects an A mode channel. A value of 0 disables DFS on all channels.
			/// </summary>
			public uint DFSchannels;					// Bit mask for A mode channels. set to 0 to disable DFS on all channels
			public uint interferenceMode;				// 0 low sensitivity; 1 med sensitivity
			public uint authServerType;				// Authentication server type: 0 Microsoft server; 1 Cisco server, 2 Funk, 3 AP
			/// <summary>
			/// This must be allocated with 4 elements before marshalling.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
			public uint[] Reserved1;
		};

		/// <summary>
		/// The buffer is always 120 bytes on the native side. Any managed array assigned here must
		/// be allocated to that length before marshalling.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
		public struct CRYPT
		{
			public int size;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=120)]
			public byte[] buffer;
			public int offset;
		};

		// used for config file info
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
		public struct CONFIG_FILE_INFO
		{
			public uint numConfigs;
			public byte globalConfigPresent;
			public byte thirdPartyConfigPresent;
			public uint  sdkVersion;	// driver and datalib version
		};

		/// <summary>
		/// Every field is a fixed-size byte array, 16 or 32 bytes, so the total native size is
		/// fixed at 320 bytes. Each text field keeps one byte for its terminator.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
			public struct SYSINFO
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=16)]
			public byte[] DevDesc;          // A description of the device
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=16)]
			public byte[] DevCFG;			// A description of the Config
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=16)]
			public byte[] SerialNum;			// User writable serial number. cannot be blank
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=16)]
			public byte[] SerialNumReadOnly;	// Machine embedded read-only serial number, possibly same as above
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=16)]
			public byte[] SerialNumPCBA;		// Internally embedded PCBA serial number  
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=32)]
			public byte[] Manufactory;      // Name of Manufactory
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=16)]
			public byte[] ManuDate;         // Manufactory date in ftime YYYYMMDD.HHMMSS
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=32)]
			public byte[] OsVer;            // Operating system version
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=32)]
			public byte[] BootloaderVer;    // Bootloader version
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=32)]
			public byte[] MicroPVer;			// version of microprocessor software
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=32)]
			public byte[] BTAddress;			// formatted 00:01:02:04:05:06
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=32)]
			public byte[] WiFiAddress;		// formatted 00:01:02:04:05:06
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=32)]
			public byte[] IMEI;              // ASOCII string for IMEI
		};

		/// <summary>
		/// The name is marshalled as up to 200 characters, including the terminator.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
		public struct FTP_FILE_INFO
		{
			public int fileType;		// file type to determine origin of file
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=200)]
			public string fileName;		// full path of file
			/// <summary>
			/// A value of -1 signals an error. As an int, the size is limited to files under 2 GB.
			/// </summary>
			public int fileSize;		// file length in bytes -1 if any error
		};
	}
}
