/*
 * Tests reading the device identity and changing its name, serial number and init-loader binding.
 * The values read through separate calls are cross-checked: the MCU text against SYSINFO, and the
 * Wi-Fi MAC number against SYSINFO's text address.
 */
using System;
using System.Linq;
using DataType;
using Xunit;

namespace SystemAPI.Tests
{
	public class IdentityTests
	{
		[Fact]
		public void ReadingTheIdentity()
		{
			byte[] mcu = new byte[64];
			char[] api = new char[5];
			Guid uuid = Guid.Empty;
			uint sdk = 0;
			ulong mac = 0;
			DataStruct.SYSINFO info = new DataStruct.SYSINFO();
			Assert.Equal(0, Function.GetMCUInfo(mcu));
			Assert.Equal(0, Function.GetAPIVersion(api));
			Assert.Equal(0, Function.GetHALUUID(ref uuid));
			Assert.Equal(0, Function.GetSDKVersion(ref sdk));
			Assert.Equal(0, Function.GetWiFiMac(ref mac));
			Assert.Equal(0, Function.GetSysInfo(ref info));

			Assert.NotEqual("", Device.Text(mcu));
			Assert.NotEqual('\0', api[0]);
			Assert.NotEqual(Guid.Empty, uuid);
			Assert.NotEqual(0u, sdk);
			Assert.Equal(Device.Text(mcu), Device.Text(info.MicroPVer));
			// Formats the 48-bit number most-significant byte first; for example 0x001A2B3C4D5E
			// gives "00:1A:2B:3C:4D:5E", which is compared to SYSINFO's text ignoring case.
			string address = string.Join(":", Enumerable.Range(0, 6).Select(i => (mac >> (40 - 8 * i) & 255).ToString("X2")));
			Assert.Equal(address, Device.Text(info.WiFiAddress), ignoreCase: true);
		}

		[Fact]
		public void NamingTheDeviceAndSettingItsSerialNumber()
		{
			foreach (string name in new[] { "Picker 7", "Dock-Station" })
			{
				// A buffer of 255 NULs is handed over to receive the name, and trailing NULs are
				// trimmed afterwards.
				string read = new string('\0', 255);
				Assert.Equal(0, Function.SetSysDevName(name, (byte)name.Length));
				Assert.Equal(0, Function.GetSysDevName(read, 255));
				Assert.Equal(name, read.TrimEnd('\0'));
			}
			foreach (string serial in new[] { "SN-1001", "SN-2002" })
			{
				DataStruct.SYSINFO info = new DataStruct.SYSINFO();
				Assert.Equal(0, Function.SetSysSerialNumber(serial, serial.Length));
				Assert.Equal(0, Function.GetSysInfo(ref info));
				Assert.Equal(serial, Device.Text(info.SerialNum));
			}
			Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetSysDevName("", 0));
			// A serial number of blanks only is rejected, like the empty name above it.
			Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetSysSerialNumber("   ", 3));
			// "Dock-Station" is 12 characters and needs a 13th for the terminator, so a 12-char
			// buffer returns ERROR_NOSPACE.
			Assert.Equal(DataStruct.ERROR_NOSPACE, Function.GetSysDevName(new string('\0', 12), 12));
		}

		[Fact]
		public void BindingTheInitLoader()
		{
			Assert.Equal(0, Function.SetInitLoaderBind("KEY-42\0".ToCharArray()));
			// A key that is only the terminator is rejected.
			Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetInitLoaderBind("\0".ToCharArray()));
		}
	}
}
