using System;
using DataType;
using Xunit;

namespace SystemAPI.Tests
{
	public class WiFiSettingsTests
	{
		/// <summary>
		/// Func can't declare a ref parameter, so this delegate gives the certificate getters a
		/// shared type.
		/// </summary>
		delegate int CertificateGet(byte[] cfg, byte[] username, byte[] password, ref int certLocation, byte[] caCert);

		/// <summary>
		/// Equals Marshal.SizeOf of SDCConfig, which LayoutTests checks.
		/// </summary>
		const int ConfigSize = 624;

		/// <summary>
		/// Looks up a profile by its NUL-terminated name and unpacks the 624-byte image.
		/// </summary>
		static DataStruct.SDCConfig Stored(string name)
		{
			byte[] image = new byte[ConfigSize];
			Assert.Equal(0, Function.GetConfig(Device.Text(name), image));
			return Device.Read<DataStruct.SDCConfig>(image);
		}

		[Fact]
		public void PowerAndIpSettings()
		{
			byte power = 9;
			DataStruct.WLANADPTINFO ip = new DataStruct.WLANADPTINFO { IPAddr = 0x0A01A8C0, SubnetMask = 0x00FFFFFF, Gateway = 0x0101A8C0, DNSAddr = 0x08080808 };
			DataStruct.WLANADPTINFO read = new DataStruct.WLANADPTINFO();
			Assert.Equal(0, Function.SetWiFiPower(0));
			Assert.Equal(0, Function.GetWiFiPower(ref power));
			Assert.Equal(0, power);
			Assert.Equal(0, Function.SetWiFiPower(1));
			Assert.Equal(0, Function.GetWiFiPower(ref power));
			Assert.Equal(1, power);
			Assert.Equal(0, Function.SetWlanIpInfo(ref ip));
			Assert.Equal(0, Function.GetWlanIpInfo(ref read));
			// WLANADPTINFO is compared field by field, so all four addresses must round-trip.
			Assert.Equal(ip, read);
			Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetWiFiPower(2));
		}

		[Fact]
		public void Profiles()
		{
			byte[] office = Device.Config("Office", "OFFICE-NET");
			byte[] name = new byte[33];
			byte[,] all = new byte[20, ConfigSize], replacement = new byte[2, ConfigSize];
			int count = 0, current = -1;
			// A count of 0 empties the profile list, giving each test a known starting point.
			Assert.Equal(0, Function.SetAllConfigs(0, new byte[1, ConfigSize]));
			Assert.Equal(0, Function.AddConfig(Device.Config("Warehouse", "WH-NET")));
			Assert.Equal(0, Function.AddConfig(office));
			// A duplicate profile name is rejected even though the SSID differs.
			Assert.Equal(DataStruct.ERROR_PARAMETER, Function.AddConfig(Device.Config("Office", "OTHER")));
			Assert.Equal("OFFICE-NET", Device.Text(Stored("Office").SSID));

			DataStruct.SDCConfig renamed = Device.Read<DataStruct.SDCConfig>(office);
			renamed.configName = Device.Field("Front desk", 33);
			renamed.txPower = DataStruct.TXPOWER_20;
			// ModifyConfig replaces the profile found under the old name, including its name, so
			// "Office" no longer exists afterwards.
			Assert.Equal(0, Function.ModifyConfig(Device.Text("Office"), Device.Image(renamed)));
			Assert.Equal(DataStruct.ERROR_PARAMETER, Function.GetConfig(Device.Text("Office"), new byte[ConfigSize]));
			Assert.Equal(DataStruct.TXPOWER_20, Stored("Front desk").txPower);
			Assert.Equal(0, Function.GetNumConfigs(ref count));
			Assert.Equal(2, count);
			Assert.Equal(0, Function.ActivateConfig(Device.Text("Front desk")));
			Assert.Equal(0, Function.GetCurrentConfig(ref current, name));
			// The current index is the profile's position, with Warehouse at 0 and Front desk at
			// 1.
			Assert.Equal((1, "Front desk"), (current, Device.Text(name)));

			// count goes in as the capacity of all (20 rows) and comes back as the number of
			// profiles filled.
			count = 20;
			Assert.Equal(0, Function.GetAllConfigs(all, ref count));
			Assert.Equal(2, count);
			// Row 1 (Front desk) becomes the new row 0 and Yard becomes row 1, so SetAllConfigs
			// drops Warehouse.
			Buffer.BlockCopy(all, ConfigSize, replacement, 0, ConfigSize);
			Buffer.BlockCopy(Device.Config("Yard", "YARD-NET"), 0, replacement, ConfigSize, ConfigSize);
			Assert.Equal(0, Function.SetAllConfigs(2, replacement));
			Assert.Equal(DataStruct.ERROR_PARAMETER, Function.GetConfig(Device.Text("Warehouse"), new byte[ConfigSize]));
			Assert.Equal("YARD-NET", Device.Text(Stored("Yard").SSID));
			Assert.Equal(0, Function.GetCurrentConfig(ref current, name));
			// The active profile keeps its name while its index follows it to 0.
			Assert.Equal((0, "Front desk"), (current, Device.Text(name)));
			Assert.Equal(0, Function.DeleteConfig(Device.Text("Yard")));
			Assert.Equal(0, Function.GetNumConfigs(ref count));
			Assert.Equal(1, count);

			// One profile plus 19 more fills the list at 20, so the next AddConfig returns
			// ERROR_NOSPACE.
			for (int i = 1; i < 20; i++)
				Assert.Equal(0, Function.AddConfig(Device.Config("Profile " + i, "NET")));
			Assert.Equal(DataStruct.ERROR_NOSPACE, Function.AddConfig(Device.Config("Profile 20", "NET")));
		}

		[Fact]
		public void GlobalAndThirdPartySettings()
		{
			// The global settings start from the first configGlobal entry of an SDC_ALL built with
			// 0, and four fields are then changed.
			DataStruct.SDCGlobalConfig global = new DataStruct.SDC_ALL(0).configGlobal[0];
			DataStruct.SDC3rdPartyConfig thirdParty = new DataStruct.SDC3rdPartyConfig { clientName = Device.Field("handheld-7", 17), powerSave = DataStruct.POWERSAVE.POWERSAVE_FAST, txPower = DataStruct.TXPOWER_50, bitRate = DataStruct.BITRATE.BITRATE_54, radioMode = DataStruct.RADIOMODE.RADIOMODE_BG };
			byte[] readGlobal = new byte[396], readThirdParty = new byte[36];
			global.regDomain = 3;
			global.roamTrigger = DataStruct.ROAM_TRIG.RTRIG_70;
			global.certPath = Device.Field("\\Certificates", 65);
			global.authServerType = 1;
			Assert.Equal(0, Function.SetGlobalSettings(Device.Image(global)));
			Assert.Equal(0, Function.Set3rdPartyConfig(Device.Image(thirdParty)));
			Assert.Equal(0, Function.GetGlobalSettings(readGlobal));
			Assert.Equal(0, Function.Get3rdPartyConfig(readThirdParty));
			// Comparing byte images checks that every field round-trips, not only the ones
			// changed.
			Assert.Equal(Device.Image(global), readGlobal);
			Assert.Equal(Device.Image(thirdParty), readThirdParty);
			// The current domain reads back the regDomain of 3 just stored.
			Assert.Equal(3, Function.GetCurrentDomain());
		}

		[Fact]
		public void CredentialsAndFlushingKeys()
		{
			byte[] cfg = Device.Config("Secure", "SEC-NET");
			byte[] key = new byte[13], key1 = new byte[13], key2 = new byte[13], key3 = new byte[13], key4 = new byte[13];
			byte[] user = new byte[121], password = new byte[121], third = new byte[121], fourth = new byte[121];
			int length = 0, length1 = 0, length2 = 0, length3 = 0, length4 = 0, txKey = 0, location = -1;

			// Arguments are key index 2, length 5, the key bytes and transmit key 2, and the call
			// writes them into the cfg image.
			Assert.Equal(0, Function.SetWEPKey(cfg, 2, 5, Device.Field("ABCDE", 5), 2));
			Assert.Equal(0, Function.GetWEPKey(cfg, 2, ref length, key, ref txKey));
			Assert.Equal((5, "ABCDE", 2), (length, Device.Text(key), txKey));
			// Sets transmit key 3, a 13-byte first key, an empty second key, a 5-byte third key
			// and an empty fourth key.
			Assert.Equal(0, Function.SetMultipleWEPKeys(cfg, 3, 13, Device.Field("0123456789abc", 13), 0, key2, 5, Device.Field("vwxyz", 5), 0, key4));
			Assert.Equal(0, Function.GetMultipleWEPKeys(cfg, ref txKey, ref length1, key1, ref length2, key2, ref length3, key3, ref length4, key4));
			Assert.Equal((3, 13, "0123456789abc", 0, 5, "vwxyz", 0), (txKey, length1, Device.Text(key1), length2, length3, Device.Text(key3), length4));
			// A 7-byte WEP key is rejected, while 5 and 13 bytes are accepted.
			Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetWEPKey(cfg, 1, 7, Device.Field("1234567", 7), 1));

			Assert.Equal(0, Function.SetPSK(cfg, Device.Text("correct horse battery")));
			Assert.Equal(0, Function.GetPSK(cfg, third));
			Assert.Equal("correct horse battery", Device.Text(third));
			// "7 chars" is seven characters, which is too short to be accepted as a passphrase.
			Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetPSK(cfg, Device.Text("7 chars")));

			Assert.Equal(0, Function.SetLEAPCred(cfg, Device.Text("ann"), Device.Text("leap-pw")));
			// Storing LEAP credentials also sets the image's eapType.
			Assert.Equal(DataStruct.EAPTYPE.EAP_LEAP, Device.Read<DataStruct.SDCConfig>(cfg).eapType);
			Assert.Equal(0, Function.GetLEAPCred(cfg, user, password));
			Assert.Equal(("ann", "leap-pw"), (Device.Text(user), Device.Text(password)));
			Assert.Equal(0, Function.SetEAPFASTCred(cfg, Device.Text("bob"), Device.Text("fast-pw"), Device.Text("\\bob.pac"), Device.Text("pac-pw")));
			Assert.Equal(DataStruct.EAPTYPE.EAP_EAPFAST, Device.Read<DataStruct.SDCConfig>(cfg).eapType);
			Assert.Equal(0, Function.GetEAPFASTCred(cfg, user, password, third, fourth));
			Assert.Equal(("bob", "fast-pw", "\\bob.pac", "pac-pw"), (Device.Text(user), Device.Text(password), Device.Text(third), Device.Text(fourth)));
			// After EAP-FAST credentials are set, eapType is no longer LEAP, so reading LEAP
			// credentials fails.
			Assert.Equal(DataStruct.ERROR_PARAMETER, Function.GetLEAPCred(cfg, user, password));

			foreach (var (set, get, type) in new (Func<byte[], byte[], byte[], int, byte[], int>, CertificateGet, DataStruct.EAPTYPE)[] {
				(Function.SetPEAPGTCCred, Function.GetPEAPGTCCred, DataStruct.EAPTYPE.EAP_PEAPGTC),
				(Function.SetPEAPMSCHAPCred, Function.GetPEAPMSCHAPCred, DataStruct.EAPTYPE.EAP_PEAPMSCHAP),
				(Function.SetEAPTLSCred, Function.GetEAPTLSCred, DataStruct.EAPTYPE.EAP_EAPTLS) })
			{
				Assert.Equal(0, set(cfg, Device.Text("eve " + type), Device.Text("pw"), (int)DataStruct.CERTLOCATION.CERT_IN_STORE, Device.Text("RootCA")));
				Assert.Equal(type, Device.Read<DataStruct.SDCConfig>(cfg).eapType);
				Assert.Equal(0, get(cfg, user, password, ref location, third));
				// CERT_IN_STORE cast to int is expected to read back as 3.
				Assert.Equal(("eve " + type, "pw", 3, "RootCA"), (Device.Text(user), Device.Text(password), location, Device.Text(third)));
			}

			byte[] other = Device.Config("Other", "SEC-NET");
			Assert.Equal(0, Function.SetPSK(other, Device.Text("other passphrase")));
			// Clearing the list puts Secure at index 0 and Other at index 1.
			Assert.Equal(0, Function.SetAllConfigs(0, new byte[1, ConfigSize]));
			Assert.Equal(0, Function.AddConfig(cfg));
			Assert.Equal(0, Function.AddConfig(other));
			Assert.Equal(0, Function.FlushConfigKeys(0));
			// Flushing index 0 clears Secure's user name, while Other keeps its 16-byte PSK
			// ("other passphrase").
			Assert.Equal((0, 16), (Stored("Secure").userName.size, Stored("Other").PSK.size));
			Assert.Equal(0, Function.FlushAllConfigKeys());
			Assert.Equal(0, Stored("Other").PSK.size);
		}
	}
}
