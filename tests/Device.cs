using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using DataType;

// The stand-in keeps the device's state for the whole run, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SystemAPI.Tests
{
	// What the tests hand to the device and read from it: 8-bit texts, native images of
	// DataStruct's layouts, and the surroundings file that the stand-in reads.
	static class Device
	{
		public static byte[] Text(string text)
		{
			return Encoding.ASCII.GetBytes(text + "\0");
		}

		public static string Text(byte[] bytes)
		{
			int end = Array.IndexOf(bytes, (byte)0);
			return Encoding.ASCII.GetString(bytes, 0, end < 0 ? bytes.Length : end);
		}

		public static byte[] Field(string text, int size)
		{
			byte[] field = new byte[size];
			Encoding.ASCII.GetBytes(text, 0, text.Length, field, 0);
			return field;
		}

		public static byte[] Image<T>(T value)
		{
			byte[] image = new byte[Marshal.SizeOf<T>()];
			GCHandle pin = GCHandle.Alloc(image, GCHandleType.Pinned);
			Marshal.StructureToPtr(value, pin.AddrOfPinnedObject(), false);
			pin.Free();
			return image;
		}

		public static T Read<T>(byte[] image)
		{
			GCHandle pin = GCHandle.Alloc(image, GCHandleType.Pinned);
			T value = Marshal.PtrToStructure<T>(pin.AddrOfPinnedObject());
			pin.Free();
			return value;
		}

		public static byte[] Config(string name, string ssid)
		{
			return Image(new DataStruct.SDCConfig { configName = Field(name, 33), SSID = Field(ssid, 33), clientName = Field("handheld", 17) });
		}

		// the stand-in reads surroundings.txt in the current directory
		public static void Surroundings(params string[] lines)
		{
			File.WriteAllLines("surroundings.txt", lines);
		}
	}
}
