using System;
using System.Threading;
using System.Runtime.InteropServices;

namespace SystemAPI
{
    /// <summary>
    /// Static class-style holder of P/Invoke declarations into the device's system library. Every
    /// call returns an int status from the native side and performs no managed validation, so
    /// buffer sizes and value ranges must be right before the call. On Windows CE, CharSet.Auto
    /// resolves to Unicode, so entries with Auto or no CharSet pass strings as UTF-16.
    /// </summary>
    public class Function
    {
        #region  Device Name

        //Get the MCU information.
        [DllImport("9300CE_SYS.dll", CharSet = CharSet.Auto)]
        public static extern int GetMCUInfo(byte[] Mcuinfo);

        /// <summary>
        /// The caller owns the char array and must size it for the full version text plus
        /// terminator; the native side writes into it in place and the marshaler copies the
        /// characters back.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetAPIVersion([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] char[] lpApiver);

        //Get the UUID value of a software image from HAL 
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int GetHALUUID(ref Guid lpGuid);

        // Get the system device name if available.
        // You must specify a string pointer of at least 255 to get the name in alphabet-compatible character strings.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int GetSysDevName([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
                                                         string pdevname, byte namesize);
        #endregion

        #region  System

        //Get information about the system, such as product name, firmware, OS image files and serialnumber.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetSysInfo(ref DataType.DataStruct.SYSINFO psysinfo);

        //Set a device's name.The value set in this API doesn't appear in the System Information app. 
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int SetSysDevName([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
                                                             string pdevname, byte namesize);

        //Warmboot the system.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int SystemSoftReset();

        //Set the initloader binding key. 
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int SetInitLoaderBind(char[] pKEYBIND);

        //Set a device's Serial Number.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int SetSysSerialNumber([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
                                                             string pDevSN, int lenSN);

        #endregion //System

        #region  BackLight
        //Get information about the current settings for a bakllight control.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetBacklightCTL(ref DataType.DataStruct.BKLCTL pbklctl1);

        // Get the current brightness level of the back light.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int GetBacklightLV(byte byFromAC, ref byte pbyLevel);

        /// <summary>
        /// Reads the backlight on/off state into a byte owned by the caller; the value is written
        /// only when the call succeeds.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int GetBacklightST(ref byte pState);

        /// <summary>
        /// Writes the full backlight control block. Read it first with GetBacklightCTL and change
        /// only the needed fields, so the other fields keep their current values instead of being
        /// reset to zero.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetBacklightCTL(ref DataType.DataStruct.BKLCTL pbklctl1);

        /// <summary>
        /// Restores the backlight settings to the library's defaults, overriding earlier
        /// SetBacklightCTL or SetBacklightLV calls.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetBacklightDefault();

        /// <summary>
        /// byFromAC selects which power source's level is set, matching the same flag in
        /// GetBacklightLV; read and write with the same flag value to act on the same setting.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetBacklightLV(byte byFromAC, byte byLevel);

        /// <summary>
        /// Sets the brightness to the top of the range without the caller needing to know the level
        /// count.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetBacklightMax();

        /// <summary>
        /// Sets the brightness to the bottom of the range; paired with SetBacklightMax.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetBacklightMin();

        /// <summary>
        /// Sets the on/off state read back by GetBacklightST.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetBacklightST(byte State);

        #endregion //BackLight

        #region  KeyLight

        //Get the KLED on/off settings.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int GetKeylightOnOff(ref byte OnOff);

        //Set the KLED on/off settings.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetKeylightOnOff(byte OnOff);

        #endregion //KeyLight

        #region  Lock

        //Get the lock state of a touch panel.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int GetTchLock(ref byte pLock);

        //Set the lock state of a touch panel.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetTchLock(byte Lock);

        //Set whether the system always hides a taskbar.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetTaskBarAlwaysHide(byte Hide);

        //Set whether the system hides the taskbar automatically.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetTaskBarAutoHide(byte Hide);

        #endregion //Lock

        #region  KeyState

        //Get the state of the alpha key.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int GetKeyAlphaState(ref byte pState);

        //Get the state of the Fn key.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int GetKeyFuncKeyState(ref byte pState);

        //Get the lock state of the Fn key
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int GetKeyPadFuncKeyLock(ref byte pLock);

        // Get the lock state of the alpha key
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int GetKeyPadFullKeyState(ref byte pLock);

        //Get the lock state of an individual keyboard key.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int GetKeyPadKeyLock(ref DataType.DataStruct.KEYPADLOCK pKEYLOCK);

        //Get the keypad sensitivity.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int GetKeyPadSensitivity(ref uint pdwValue);

        //Gets the keypad layout based upon numeric lock setting.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int GetKeypadType(ref byte pKeypadLayout);

        //Set the state of the alpha key.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetKeyAlphaState(byte State);

        //Set the state of the Fn key.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetKeyFuncKeyState(byte State);

        /// <summary>
        /// Locks or unlocks the alpha key. There is no getter with a matching name;
        /// GetKeyPadFullKeyState is documented as reading the alpha key lock.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetKeyPadAlphaKeyLock(byte Lock);

        /// <summary>
        /// Locks or unlocks the full key set; the byte is passed through unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetKeyPadFullKeyLock(byte Lock);

        /// <summary>
        /// Counterpart to GetKeyPadFuncKeyLock for the Fn key.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetKeyPadFuncKeyLock(byte Lock);

        /// <summary>
        /// Takes a uint to match the native DWORD read by GetKeyPadSensitivity; write back values
        /// obtained from that getter to stay in the accepted range.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetKeyPadSensitivity(uint dwValue);

        #endregion //KeyState

        /// <summary>
        /// Per-key state query. The key code and the state value are both uint to match a native
        /// DWORD; passing a signed value that is cast down would change the bits seen natively. On
        /// failure, state is left as the caller initialised it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int GetKeypadState(uint key, ref uint state);

        /// <summary>
        /// Writes the state for one key; pair with GetKeypadState using the same key code to
        /// confirm the change took effect.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetKeypadState(uint key, uint state);

        /// <summary>
        /// Reads the mode assigned to one key. Like the other ref getters, the out value is valid
        /// only on a success return.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int GetKeypadMode(uint key, ref uint mode);

        /// <summary>
        /// Sets the mode for one key; the mode value is passed through unchanged, so its range is
        /// whatever the native library accepts.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetKeypadMode(uint key, uint mode);

        /// <summary>
        /// Reads the lock flag for one key into plock, which is written only by the native side.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int GetKeypadLock(uint key, ref uint plock);

        /// <summary>
        /// Sets the lock flag for one key. Despite the name plock, this is passed by value, not as
        /// a pointer.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetKeypadLock(uint key, uint plock);

        #region  AV
        //Get the volume level of the audio source that are available on the device.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int GetAudioVolume(ref uint dwVolume);

        //Set the volume level of the audio source that are available on the device.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetAudioVolume(uint dwVolume);

        //Turn the speaker mute off.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetAudioMuteOFF();

        //Set the speaker mute.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetAudioMuteON();

        //Turn if off/on.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetBTAudioState(int OnOff);

        //Setting Audio Path
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetAudioPath(uint uiPath);

        #endregion //AV

        #region  Multimedia

        //Get the multimedia state of the vibrator function.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int GetVibratorPower(ref byte pbState);

        //Set the multimedia state of the vibrator function.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetVibratorPower(byte bState);

        #endregion //Multimedia

        #region  Bluetooth

        //Start the Bluetooth.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int StartBluetooth();

        //Stop the Bluetooth.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int StopBluetooth();

        //This function resets device discovery for X seconds(The X value is currently fixed at 20).
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int StartFindingDevice();

//The next Bluetooth device information is returned by the interface pointer that is Found by the following function calls.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int FindNextBTDevice(ref int devInfo);

        // Get the Bluetooth device name that is bonded.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetDeviceName(int devInfo,
                                               byte[] outBuf,
                                               int bufSize);
        //Get the Bluetooth address for the device that is bonded. 
        //The device address is a uint64.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetDeviceAddress(int deviceInfo, ref ulong btAddr);

        //Find a service of the target service class supported by the Bluetooth device that is bonded.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int FindService(
                int targetService,
                int devInfo,
                ref int serviceInfo);

        //Set the service to 'on', and establish a connection to the bonded device.
        //When you specify OBEX_FTP as a service, you must provide a correct local path.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int SetBTConnStatus(
                int serviceType,
                int onOff,
                int devInfo,
                int serviceInfo);

        //Get the connection status of the target service.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetBTConnStatus(
                int serviceInfo,
                ref int status);

        //FTP BrowseStart
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int StartBrowse(int serviceInfo,
                                             byte[] targetPath);

        //This function gets the service type of the given service_info pointer from the device information structure.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetServiceType(int serviceInfo, ref int servType);

        //Transfer the file.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int PutFile(int serviceInfo, byte[] filePath,
                                         IntPtr progressBar);

        //FTP GetNextFile
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetNextFile(int serviceInfo,
                                             ref DataType.DataStruct.FTP_FILE_INFO fileInfo);

        //This function gets the file
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetFile(int serviceInfo,
                                         ref DataType.DataStruct.FTP_FILE_INFO fileInfo,
                                          IntPtr progressBar);

        //Pairs a device with this device. Authentication will take place according to the settings given in the previous function calls.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int StartPairing(
                int deviceInfo,
                byte[] pinCode,
                int pinCodeLen);

        //Unpairs a bonded device from this device.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int StartUnpairing(int deviceInfo);

        #endregion //Bluetooth

        #region  Buzzer

        //Turn the buzzer off.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetBuzzerOFF();

        //Turn the buzzer on,that is, prime it for use with PlaySound.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetBuzzerON(uint dwHz);

        #endregion //Buzzer

        #region  LED

        //Set LED backlights on or off.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetLEDLight(int Color, int bONOFF);

        #endregion //LED

        #region  Button

        //Specifies a program or URI to execute when a specific button is pressed. 
        //You can specify the Win32 program to run(EXE) or a registered file type(DOC, TXT, and so on). 
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetButtonAssignment(
                int ButtonID,
                int KeyCode,
                char[] pProgram);

        //Retrieves the file or URL associated with a Scan Button action.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int GetButtonAssignment(
                int ButtonID,
                ref int pKeyCode,
                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] char[] pProgram);

        /// <summary>
        /// Advanced form of button assignment that takes numeric IDs instead of a program path, so
        /// no string buffer is needed. ModifyMode selects which assignment table is changed; the
        /// same ModifyMode and ButtonID pair should be used when reading back through
        /// GetButtonAssignmentAdv.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetButtonAssignmentAdv(
                int ModifyMode,
                int ButtonID,
                int AssignID);


        /// <summary>
        /// Reads back the value written by SetButtonAssignmentAdv for the same ModifyMode and
        /// ButtonID. AssignID is only meaningful when the call returns success; otherwise it keeps
        /// whatever value the caller passed in.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int GetButtonAssignmentAdv(
                int ModifyMode,
                int ButtonID,
                ref int AssignID);

        #endregion //Button

        #region Hardware Key

        /// <summary>
        /// Separate from SetBTAudioState, which takes the same int on/off argument; both exist in
        /// this library and are declared independently.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int EnableBTAudio(int bOnOff);

        //Check the headset is connected
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int GetHeadsetState(ref byte pHeadsetState);

        //Set up the barcode scanner to receive barcode press action
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int TriggerBarcodeScannerByGPIO();

        #endregion Hardware Key

        #region  WLAN

        /// <summary>
        /// Reads the WLAN adapter power flag into pPoweron; the byte mirrors the value written by
        /// SetWiFiPower.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int GetWiFiPower(ref byte pPoweron);

        //Get WLAN IP Info
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int GetWlanIpInfo(ref DataType.DataStruct.WLANADPTINFO pWlanAdptInfo);

        //Turn on or off WLAN adapter.
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetWiFiPower(byte Poweron);

        //Set WLAN IP Info
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int SetWlanIpInfo(ref DataType.DataStruct.WLANADPTINFO pWlanAdptInfo);

        #endregion //WLAN

        #region  Config

        #region Config Management Funcions

        //Get Current Configuration
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetCurrentConfig(ref int Num, byte[] Name);

        // Modify Configuration
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int ModifyConfig(byte[] Name, byte[] cfg);

        //Get Configuration
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetConfig(byte[] Name, byte[] cfg);

        //Delete configuration
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int DeleteConfig(byte[] pName);

        //Get Number of Configurations
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int GetNumConfigs(ref int Num);

        //Activate Configuration
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int ActivateConfig(byte[] pName);

        // Add Configuration
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int AddConfig(byte[] cfg);  //LPCONFIG_DATA

        #endregion //Config Management Funcions

        //Get All Configuration
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetAllConfigs([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] byte[,] cfg, ref int pNum);

        //Set All Configuration
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int SetAllConfigs(int pNum, byte[,] cfg);

        //Get Global Settings
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetGlobalSettings(byte[] gcfg);

        //Set Global Settings
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int SetGlobalSettings(byte[] gcfg);

        #region Configuration Status

        //Get Current Status
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetCurrentStatus(byte[] pStatus); //PCONFIG_STATUS

        #endregion //Configuration Status

        #region Configuration Import and Export

        //Get config file info
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetConfigFileInfo(byte[] name, byte[] info);

        //Export all settings
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int exportSettings_summit(byte[] name, byte[] all);

        //Import all settings
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int importSettings_summit(byte[] name, byte[] all);

        #endregion //Configuration Import and Export

        /// <summary>
        /// Turns the wireless radio off without changing the stored profiles; RadioEnable restores
        /// it. Status is returned as an int like the other calls.
        /// </summary>
        [DllImport("9300CE_SYS.dll")]
        public static extern int RadioDisable();

        /// <summary>
        /// Counterpart to RadioDisable; takes no arguments and acts on the current radio.
        /// </summary>
        [DllImport("9300CE_SYS.dll")]
        public static extern int RadioEnable();

        #region Configuration Certificates Certified Stuff

        #region Static Keys 1 to 4 credentials

        //OnEaseSetWEPKey
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int SetWEPKey(byte[] cfg, int WepKey, int keyLength, byte[] key, int txKey);

        //Get WEP key
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetWEPKey(byte[] cfg, int WepKey, ref int keyLength, byte[] key, ref int txKey);

        // Set Multiple WEP keys
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int SetMultipleWEPKeys(byte[] cfg, int txKey, int key1Length, byte[] key1, int key2Length, byte[] key2, int key3Length, byte[] key3, int key4Length, byte[] key4);

        //Get Multiple WEP keys
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetMultipleWEPKeys(byte[] cfg, ref int txKey, ref int key1Length, byte[] key1, ref int key2Length, byte[] key2, ref int key3Length, byte[] key3, ref int key4Length, byte[] key4);

        #endregion //Static Keys 1 to 4 credentials

        #region PSK

        //Set PSK
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int SetPSK(byte[] cfg, byte[] psk);

        // Get PSK
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetPSK(byte[] cfg, byte[] psk);

        #endregion //PSK

        #region LEAP

        //Set LEAP Credentials
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int SetLEAPCred(byte[] cfg, byte[] username, byte[] password);

        //Get LEAP Credentials
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetLEAPCred(byte[] cfg, byte[] username, byte[] password);

        #endregion //LEAP

        #region Set EAP-FAST Credentials

        //Set EAP-FAST Credentials
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int SetEAPFASTCred(byte[] cfg, byte[] username, byte[] password, byte[] pacfilename, byte[] pacpassword);

        //Get EAP-FAST Credentials
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetEAPFASTCred(byte[] cfg, byte[] username, byte[] password, byte[] pacfilename, byte[] pacpassword);

        #endregion //EAP-FAST

        #region PEAP-GTC

        /// <summary>
        /// Set credentials for PEAP
        /// </summary>
        /// <param name="cfg"> Configuration DATA objcet to store credential details.</param>
        /// <param name="username">User Name</param>
        /// <param name="password">Password</param>
        /// <param name="certLocation">Certificates Location</param>
        /// <param name="caCert">CA certificates name</param>
        /// <returns>0 if succeded</returns>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int SetPEAPGTCCred(byte[] cfg, byte[] username, byte[] password, int certLocation, byte[] caCert);


        /// <summary>
        /// Gets the credential for PEAP-GTC
        /// </summary>
        /// <param name="cfg">Configuration DATA objcet contains credentials.</param>
        /// <param name="username">User name</param>
        /// <param name="password">Password</param>
        /// <param name="certLocation">Certificates location</param>
        /// <param name="caCert">CA certificates name</param>
        /// <returns>0 if succeded</returns>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetPEAPGTCCred(byte[] cfg, byte[] username, byte[] password, ref int certLocation, byte[] caCert);


        #endregion //PEAP

        #region PEAP-MSCHAP

        /// <summary>
        /// Set credentials for PEAP
        /// </summary>
        /// <param name="cfg"> Configuration DATA objcet to store credential details.</param>
        /// <param name="username">User Name</param>
        /// <param name="password">Password</param>
        /// <param name="certLocation">Certificates Location</param>
        /// <param name="caCert">CA certificates name</param>
        /// <returns>0 if succeded</returns>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int SetPEAPMSCHAPCred(byte[] cfg, byte[] username, byte[] password, int certLocation, byte[] caCert);


        /// <summary>
        /// Gets the credential for PEAP-MSCHAP
        /// </summary>
        /// <param name="cfg">Configuration DATA objcet contains credentials.</param>
        /// <param name="username">User name</param>
        /// <param name="password">Password</param>
        /// <param name="certLocation">Certificates location</param>
        /// <param name="caCert">CA certificates name</param>
        /// <returns>0 if succeded</returns>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetPEAPMSCHAPCred(byte[] cfg, byte[] username, byte[] password, ref int certLocation, byte[] caCert);
        #endregion //PEAP-MSCHAP

        #region EAP-TLS

        /// <summary>
        /// Set credentials for EAP-TLS
        /// </summary>
        /// <param name="cfg">Configuration Data to add details</param>
        /// <param name="username">User Name</param>
        /// <param name="password">Password</param>
        /// <param name="certLocation">Certificates Location</param>
        /// <param name="caCert">CA certificates name</param>
        /// <returns>0 if succeded</returns>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int SetEAPTLSCred(byte[] cfg, byte[] username, byte[] password, int certLocation, byte[] caCert);


        /// <summary>
        /// Gets the credential for EAP-TLS
        /// </summary>
        /// <param name="cfg">Configuration DATA objcet contains credentials.</param>
        /// <param name="username">User name</param>
        /// <param name="password">Password</param>
        /// <param name="certLocation">Certificates location</param>
        /// <param name="caCert">CA certificates name</param>
        /// <returns>0 if succeded</returns>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetEAPTLSCred(byte[] cfg, byte[] username, byte[] password, ref int certLocation, byte[] caCert);


        #endregion //EAP-TLS

        #endregion //Configuration Certificates Certified Stuff


        #region WLAN SCAN LIST

        /// <summary>
        /// Scans the WiFi BSSIDs, and stores in BSSIDList
        /// </summary>
        /// <returns>0 if succeded</returns>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int ScanWiFiBSSID();
        /// <summary>
        /// The array is marked In and Out so the marshaler copies the filled entries back to the
        /// caller; without Out, a blittable struct array could still be pinned, but the attribute
        /// makes the copy-back explicit for any layout. The num argument tells the native side how
        /// many entries it may write, so it must never exceed the array length. Call ScanWiFiBSSID
        /// first so there is a list to read.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetWiFiBSSIDListNet([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] DataType.DataStruct.BSSIDINFO[] bssid, int num);
        #endregion //WLAN SCAN LIST

        #region Third party config
        /// <summary>
        /// Sets top layer configuration.
        /// </summary>
        /// <param name="cfg3rd">Configuration data </param>
        /// <returns>0 if succeded</returns>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int Set3rdPartyConfig(byte[] cfg3rd);//CONFIG_3RD_PARTY *cfg3rd

        /// <summary>
        /// Gets top layer configuration.
        /// </summary>
        /// <param name="cfg3rd">Configuration data </param>
        /// <returns>0 if succeded</returns>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int Get3rdPartyConfig(byte[] cfg3rd);//CONFIG_3RD_PARTY *cfg3rd

        #endregion //Third party config

        #endregion //Config

        /// <summary>
        /// Takes no arguments and returns the current domain value directly rather than through a
        /// ref parameter, so the return value is data, not a status code.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int GetCurrentDomain();

        /// <summary>
        /// Gets the SDK Version
        /// </summary>
        /// <param name="version">SDK version</param>
        /// <returns>Returns 0 on success or an error code on failure</returns>

        [DllImport("9300CE_SYS.dll")]
        public static extern int GetSDKVersion(ref uint version);
        #region Dock Stuff

        /// <summary>
        /// Flushes the stored keys for one configuration slot. configNumber is an index into the
        /// configuration list, so it should fall within the count reported by GetNumConfigs.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int FlushConfigKeys(int configNumber);

        /// <summary>
        /// Flushes all the WiFi configuration files for the network adapters
        /// </summary>
        /// <returns>On success returns 0</returns>

        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll")]
        public static extern int FlushAllConfigKeys();

        #endregion

        /// <summary>
        /// Gets the MAC address of the device
        /// </summary>
        /// <returns>0 if succeded</returns>
        [System.Runtime.InteropServices.DllImport("9300CE_SYS.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int GetWiFiMac(ref ulong WiFimac); //PULONGLONG

    }


}
