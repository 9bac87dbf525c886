/*
 * Tests Bluetooth power, discovery, pairing, services, connections and file transfer. Before each
 * run, FindPeers writes the surroundings file that describes two peers, powers Bluetooth on and
 * collects a handle for each peer discovery returns. Each test then works on those handles in
 * order: a peer must be paired before its services can be found, and a service must be connected
 * before browsing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DataType;
using Xunit;

namespace SystemAPI.Tests
{
	public class BluetoothTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets a fresh temporary folder
		/// that the scanner peer shares.
		/// </summary>
		readonly string folder = Directory.CreateTempSubdirectory("peer").FullName;

		// two peers around: a scanner sharing a folder with services 3 and 7, and a printer
		List<int> FindPeers()
		{
			List<int> found = new List<int>();
			int device = 0;
			// Each line gives kind, address, name, pairing code, comma-separated service types and
			// an optional shared folder, and the scanner's folder is the one created above.
			Device.Surroundings("bt 00:11:22:33:44:55 Scanner-A 1234 3,7 " + folder, "bt 0a:0b:0c:0d:0e:0f Printer-B 0000 5");
			Assert.Equal(0, Function.StartBluetooth());
			Assert.Equal(0, Function.StartFindingDevice());
			while (Function.FindNextBTDevice(ref device) == 0)
				found.Add(device);
			return found;
		}

		[Fact]
		public void PowerAndDiscovery()
		{
			List<int> found = FindPeers();
			Assert.Equal(2, found.Count);
			// Discovery order is expected to follow line order, and the address reads as one
			// 48-bit number with the first octet most significant.
			foreach (var (device, name, address) in new[] { (found[0], "Scanner-A", 0x001122334455UL), (found[1], "Printer-B", 0x0A0B0C0D0E0FUL) })
			{
				byte[] readName = new byte[32];
				ulong readAddress = 0;
				Assert.Equal(0, Function.GetDeviceName(device, readName, readName.Length));
				Assert.Equal(0, Function.GetDeviceAddress(device, ref readAddress));
				Assert.Equal((name, address), (Device.Text(readName), readAddress));
			}
			// "Scanner-A" is 9 bytes plus a terminator, so a 9-byte buffer is too small and
			// returns ERROR_NOSPACE.
			Assert.Equal(DataStruct.ERROR_NOSPACE, Function.GetDeviceName(found[0], new byte[9], 9));
			Assert.Equal(0, Function.StopBluetooth());
			// With Bluetooth stopped, discovery fails with -1.
			Assert.Equal(-1, Function.StartFindingDevice());
			Assert.Equal(0, Function.StartBluetooth());
			// A soft reset is expected to leave Bluetooth off again, so discovery fails even after
			// StartBluetooth.
			Assert.Equal(0, Function.SystemSoftReset());
			Assert.Equal(-1, Function.StartFindingDevice());
		}

		[Fact]
		public void Pairing()
		{
			List<int> found = FindPeers();
			int service = 0;
			// A code different from the peer's is rejected, and the length 4 counts digits only,
			// not the terminator.
			Assert.Equal(DataStruct.ERROR_PARAMETER, Function.StartPairing(found[0], Device.Text("9999"), 4));
			Assert.Equal(0, Function.StartPairing(found[0], Device.Text("1234"), 4));
			Assert.Equal(0, Function.FindService(3, found[0], ref service));
			Assert.Equal(0, Function.StartUnpairing(found[0]));
			// Unpairing removes access to the peer's services.
			Assert.Equal(-1, Function.FindService(3, found[0], ref service));
		}

		[Fact]
		public void ServicesAndConnections()
		{
			List<int> found = FindPeers();
			// status starts at 9 so a readback of 0 can't be mistaken for an untouched variable.
			int service = 0, type = 0, status = 9;
			Assert.Equal(0, Function.StartPairing(found[0], Device.Text("1234"), 4));
			Assert.Equal(0, Function.FindService(7, found[0], ref service));
			Assert.Equal(0, Function.GetServiceType(service, ref type));
			Assert.Equal(7, type);
			foreach (int on in new[] { 1, 0 })
			{
				// The first argument repeats the service type that FindService resolved.
				Assert.Equal(0, Function.SetBTConnStatus(7, on, found[0], service));
				Assert.Equal(0, Function.GetBTConnStatus(service, ref status));
				Assert.Equal(on, status);
			}
			// The printer offers service 5 but was never paired, so the lookup fails.
			Assert.Equal(-1, Function.FindService(5, found[1], ref service));
		}

		[Fact]
		public void FileTransfer()
		{
			List<int> found = FindPeers();
			Dictionary<string, (int, int)> entries = new Dictionary<string, (int, int)>();
			DataStruct.FTP_FILE_INFO info = new DataStruct.FTP_FILE_INFO();
			int service = 0;
			File.WriteAllText(Path.Combine(folder, "stock.csv"), "sku,qty\n42,7\n");
			Directory.CreateDirectory(Path.Combine(folder, "orders"));
			// This file goes in the current directory and is later sent by its absolute path.
			File.WriteAllText("order-1.txt", "ship 7");
			Assert.Equal(0, Function.StartPairing(found[0], Device.Text("1234"), 4));
			Assert.Equal(0, Function.FindService(3, found[0], ref service));
			// Browsing is refused until the service is connected.
			Assert.Equal(-1, Function.StartBrowse(service, Device.Text("/")));
			Assert.Equal(0, Function.SetBTConnStatus(3, 1, found[0], service));

			Assert.Equal(0, Function.StartBrowse(service, Device.Text("/")));
			while (Function.GetNextFile(service, ref info) == 0)
				entries.Add(info.fileName, (info.fileType, info.fileSize));
			// Names are rooted at "/", fileType 0 is a file and 1 a directory, and 13 is the byte
			// length of "sku,qty\n42,7\n" (8 plus 5).
			Assert.Equal(new Dictionary<string, (int, int)> { ["/stock.csv"] = (0, 13), ["/orders"] = (1, 0) }, entries);
			info.fileName = "/stock.csv";
			// GetFile fetches the entry named in info and is expected to write it under its base
			// name into the current directory.
			Assert.Equal(0, Function.GetFile(service, ref info, IntPtr.Zero));
			Assert.Equal(13, info.fileSize);
			Assert.Equal(File.ReadAllBytes(Path.Combine(folder, "stock.csv")), File.ReadAllBytes("stock.csv"));
			// Browsing /orders makes it the folder that PutFile writes into.
			Assert.Equal(0, Function.StartBrowse(service, Device.Text("/orders")));
			Assert.Equal(0, Function.PutFile(service, Device.Text(Path.GetFullPath("order-1.txt")), IntPtr.Zero));
			Assert.Equal("ship 7", File.ReadAllText(Path.Combine(folder, "orders", "order-1.txt")));
		}
	}
}
