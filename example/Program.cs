/*
 * Drives the device library the way an application would, printing the device identity, backlight
 * level, nearby access points, Wi-Fi status and Bluetooth devices. Each library call returns a
 * status, and Ok turns it into a bool and reports failures, so the && chains skip later calls
 * after the first failure. Fixed-size 8-bit text fields move through Text and Mac. The SDCConfig
 * and CF10G_STATUS structures travel as byte images packed and unpacked through a pinned buffer.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using DataType;
using SystemAPI;

// A caller of the library, as an application on the device is: it prints the device's identity,
// sets the backlight, connects to the first access point it finds and lists the Bluetooth devices.
class Program
{
	/// <summary>
	/// Prints the call name and nonzero status and returns true only for status 0, which lets
	/// callers short-circuit dependent steps.
	/// </summary>
	static bool Ok(string call, int status)
	{
		if (status != 0)
			Console.WriteLine(call + " failed: " + status);
		return status == 0;
	}

	/// <summary>
	/// Decodes up to the first zero byte, or the whole array if none; for example { 0x41, 0x42, 0,
	/// 0 } gives "AB".
	/// </summary>
	static string Text(byte[] bytes)
	{
		int end = Array.IndexOf(bytes, (byte)0);
		return Encoding.ASCII.GetString(bytes, 0, end < 0 ? bytes.Length : end);
	}

	/// <summary>
	/// Builds a zero-padded field of exactly size bytes; text longer than size makes GetBytes
	/// throw, and text of exactly size bytes leaves no terminator.
	/// </summary>
	static byte[] Text(string text, int size)
	{
		byte[] field = new byte[size];
		Encoding.ASCII.GetBytes(text, 0, text.Length, field, 0);
		return field;
	}

	static string Mac(byte[] mac)
	{
		// BitConverter gives "00-1A-2B" style hex, which becomes "00:1A:2B".
		return BitConverter.ToString(mac).Replace('-', ':');
	}

	static void Main()
	{
		byte[] mcu = new byte[64];
		DataStruct.SYSINFO info = new DataStruct.SYSINFO();
		// GetSysInfo runs only if GetMCUInfo succeeded.
		if (Ok("GetMCUInfo", Function.GetMCUInfo(mcu)) && Ok("GetSysInfo", Function.GetSysInfo(ref info)))
			Console.WriteLine("MCU " + Text(mcu) + ", serial number " + Text(info.SerialNum) + ", Wi-Fi address " + Text(info.WiFiAddress));

		byte level = 0;
		if (Ok("SetBacklightLV", Function.SetBacklightLV(0, 7)) && Ok("GetBacklightLV", Function.GetBacklightLV(0, ref level)))
			Console.WriteLine("Backlight level " + level);

		DataStruct.BSSIDINFO[] aps = new DataStruct.BSSIDINFO[8];
		// Entries the scan leaves unfilled keep a zero first SSID byte and are filtered out below.
		if (!Ok("ScanWiFiBSSID", Function.ScanWiFiBSSID()) || !Ok("GetWiFiBSSIDListNet", Function.GetWiFiBSSIDListNet(aps, aps.Length)))
			return;
		foreach (DataStruct.BSSIDINFO ap in aps.Where(ap => ap.ssid[0] != 0))
			Console.WriteLine("Access point " + Text(ap.ssid) + " " + Mac(ap.macAddress) + " " + ap.rssi + " dBm");

		// a WPA2 profile with a PSK for the first access point, handed over as an SDCConfig image
		DataStruct.SDCConfig config = new DataStruct.SDCConfig { configName = Text("Example", 33), SSID = Text(Text(aps[0].ssid), 33), clientName = Text("handheld", 17), wepType = DataStruct.WEPTYPE.WPA2_AES };
		// Both buffers are sized to the native layouts, so the library reads and writes whole
		// structures.
		byte[] image = new byte[Marshal.SizeOf(config)], status = new byte[Marshal.SizeOf(typeof(DataStruct.CF10G_STATUS))];
		// The struct is copied into the pinned array, and the pin is released once the copy is
		// done.
		GCHandle pin = GCHandle.Alloc(image, GCHandleType.Pinned);
		Marshal.StructureToPtr(config, pin.AddrOfPinnedObject(), false);
		pin.Free();
		// SetPSK writes the passphrase into the image before AddConfig stores it, and the profile
		// is then activated by its zero-padded name.
		if (Ok("SetPSK", Function.SetPSK(image, Text("example passphrase", 64))) && Ok("AddConfig", Function.AddConfig(image))
			&& Ok("ActivateConfig", Function.ActivateConfig(config.configName)) && Ok("GetCurrentStatus", Function.GetCurrentStatus(status)))
		{
			pin = GCHandle.Alloc(status, GCHandleType.Pinned);
			DataStruct.CF10G_STATUS current = (DataStruct.CF10G_STATUS)Marshal.PtrToStructure(pin.AddrOfPinnedObject(), typeof(DataStruct.CF10G_STATUS));
			pin.Free();
			Console.WriteLine("Status " + current.cardState + ", AP " + Mac(current.AP_MAC) + ", " + current.rssi + " dBm");
		}

		int device = 0;
		if (Ok("StartBluetooth", Function.StartBluetooth()) && Ok("StartFindingDevice", Function.StartFindingDevice()))
			while (Function.FindNextBTDevice(ref device) == 0)
			{
				byte[] name = new byte[64];
				ulong address = 0;
				if (Ok("GetDeviceName", Function.GetDeviceName(device, name, name.Length)) && Ok("GetDeviceAddress", Function.GetDeviceAddress(device, ref address)))
					Console.WriteLine("Bluetooth device " + Text(name) + " " + Mac(BitConverter.GetBytes(address).Take(6).Reverse().ToArray()));
			}
	}
}
