/*
 * Tests Wi-Fi association state, scanning and settings export and import against two access points
 * described in the surroundings file. Surroundings powers and enables the radio and resets the
 * profiles to Warehouse (WH-NET) and Elsewhere (NOT-AROUND). Status unpacks the current-status
 * image. Tests restore radio power and enablement so later tests start from the same radio state.
 */
using System.Runtime.InteropServices;
using DataType;
using Xunit;

namespace SystemAPI.Tests
{
	public class WiFiStatusTests
	{
		// two access points around, and a profile for each of WH-NET and an SSID not around
		static void Surroundings()
		{
			// Follows the header's column order, and the # line is not an access point.
			Device.Surroundings("# bssid ssid rssi channel privacy", "ap 00:1a:2b:3c:4d:5e WH-NET -48 6 1", "ap 00:1a:2b:3c:4d:6f OFFICE-NET -71 11 0");
			Assert.Equal(0, Function.SetWiFiPower(1));
			Assert.Equal(0, Function.RadioEnable());
			Assert.Equal(0, Function.SetAllConfigs(0, new byte[1, 624]));
			Assert.Equal(0, Function.AddConfig(Device.Config("Warehouse", "WH-NET")));
			Assert.Equal(0, Function.AddConfig(Device.Config("Elsewhere", "NOT-AROUND")));
		}

		static DataStruct.CF10G_STATUS Status()
		{
			// 132 is the CF10G_STATUS size that LayoutTests checks.
			byte[] image = new byte[132];
			Assert.Equal(0, Function.GetCurrentStatus(image));
			return Device.Read<DataStruct.CF10G_STATUS>(image);
		}

		[Fact]
		public void RadioAndConnectionStatus()
		{
			Surroundings();
			Assert.Equal(0, Function.ActivateConfig(Device.Text("Warehouse")));
			DataStruct.CF10G_STATUS status = Status();
			Assert.Equal(DataStruct.CARDSTATE.CARDSTATE_ASSOCIATED, status.cardState);
			Assert.Equal(new byte[] { 0x00, 0x1a, 0x2b, 0x3c, 0x4d, 0x5e }, status.AP_MAC);
			// The status reports the associated AP's channel and signal from the surroundings
			// line, plus the active profile's name.
			Assert.Equal((6u, -48, "Warehouse"), (status.channel, status.rssi, Device.Text(status.configName)));

			Assert.Equal(0, Function.RadioDisable());
			Assert.Equal(DataStruct.CARDSTATE.CARDSTATE_NOT_ASSOCIATED, Status().cardState);
			// A soft reset re-enables the radio, and the active profile associates again.
			Assert.Equal(0, Function.SystemSoftReset());
			Assert.Equal(DataStruct.CARDSTATE.CARDSTATE_ASSOCIATED, Status().cardState);
			// A profile whose SSID isn't around leaves the card not associated.
			Assert.Equal(0, Function.ActivateConfig(Device.Text("Elsewhere")));
			Assert.Equal(DataStruct.CARDSTATE.CARDSTATE_NOT_ASSOCIATED, Status().cardState);
			// With Wi-Fi power off the card reads as not inserted, and power is restored for later
			// tests.
			Assert.Equal(0, Function.SetWiFiPower(0));
			Assert.Equal(DataStruct.CARDSTATE.CARDSTATE_NOT_INSERTED, Status().cardState);
			Assert.Equal(0, Function.SetWiFiPower(1));
		}

		[Fact]
		public void Scan()
		{
			// Three slots for two access points, so the last slot stays empty.
			DataStruct.BSSIDINFO[] list = new DataStruct.BSSIDINFO[3];
			Surroundings();
			Assert.Equal(0, Function.ScanWiFiBSSID());
			Assert.Equal(0, Function.GetWiFiBSSIDListNet(list, list.Length));
			Assert.Equal(new byte[] { 0x00, 0x1a, 0x2b, 0x3c, 0x4d, 0x5e }, list[0].macAddress);
			Assert.Equal(new byte[] { 0x00, 0x1a, 0x2b, 0x3c, 0x4d, 0x6f }, list[1].macAddress);
			Assert.Equal(("WH-NET", -48, 1), (Device.Text(list[0].ssid), list[0].rssi, list[0].privacy));
			Assert.Equal(("OFFICE-NET", -71, 0), (Device.Text(list[1].ssid), list[1].rssi, list[1].privacy));
			Assert.Equal("", Device.Text(list[2].ssid));
			Assert.Equal(0, Function.RadioDisable());
			// Scanning fails with -1 while the radio is disabled, and the radio is enabled again
			// afterwards.
			Assert.Equal(-1, Function.ScanWiFiBSSID());
			Assert.Equal(0, Function.RadioEnable());
		}

		[Fact]
		public void SettingsExportAndImport()
		{
			byte[] all = new byte[12916], header = new byte[Marshal.SizeOf<DataStruct.CONFIG_FILE_INFO>()];
			uint sdk = 0;
			Surroundings();
			Assert.Equal(0, Function.exportSettings_summit(Device.Text("settings.dat"), all));
			Assert.Equal(0, Function.GetConfigFileInfo(Device.Text("settings.dat"), header));
			Assert.Equal(0, Function.GetSDKVersion(ref sdk));
			DataStruct.CONFIG_FILE_INFO info = Device.Read<DataStruct.CONFIG_FILE_INFO>(header);
			Assert.Equal((2u, sdk), (info.numConfigs, info.sdkVersion));
			// The exported buffer starts with the profile count as a uint.
			Assert.Equal(2u, Device.Read<uint>(all));

			Assert.Equal(0, Function.DeleteConfig(Device.Text("Elsewhere")));
			// Importing the file restores the profile deleted after the export.
			Assert.Equal(0, Function.importSettings_summit(Device.Text("settings.dat"), null));
			Assert.Equal(0, Function.GetConfig(Device.Text("Elsewhere"), new byte[624]));
			Assert.Equal(-1, Function.importSettings_summit(Device.Text("missing.dat"), null));
		}
	}
}
