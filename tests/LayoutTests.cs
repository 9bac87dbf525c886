/*
 * Pins the marshalled sizes of the DataStruct layouts, and the offset of eapType, to fixed byte
 * counts that other tests use as buffer sizes (624, 132, 396, 36). It then makes one library call
 * to check that Function reaches the device.
 */
using System.Runtime.InteropServices;
using DataType;
using Xunit;

namespace SystemAPI.Tests
{
	public class LayoutTests
	{
		[Fact]
		public void NativeLayoutsHaveTheSizesTheirCommentsStateAndTheLibraryReachesTheDevice()
		{
			Assert.Equal(92, (int)Marshal.OffsetOf<DataStruct.CF10G_STATUS>("eapType"));
			Assert.Equal(132, Marshal.SizeOf<DataStruct.CF10G_STATUS>());
			Assert.Equal(320, Marshal.SizeOf<DataStruct.SYSINFO>());
			Assert.Equal(128, Marshal.SizeOf<DataStruct.CRYPT>());
			Assert.Equal(624, Marshal.SizeOf<DataStruct.SDCConfig>());
			Assert.Equal(396, Marshal.SizeOf<DataStruct.SDCGlobalConfig>());
			Assert.Equal(36, Marshal.SizeOf<DataStruct.SDC3rdPartyConfig>());

			uint version = 0;
			Assert.Equal(0, Function.GetSDKVersion(ref version));
			Assert.NotEqual(0u, version);
		}
	}
}
