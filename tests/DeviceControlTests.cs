/*
 * Tests device controls by setting each one through Function and reading it back, with every call
 * expected to return 0. Out-of-range inputs are expected to return ERROR_PARAMETER. Device state
 * persists for the whole run, so tests leave toggles off or restored where later tests read them.
 * Output variables start at 9 so a written 0 is visible.
 */
using DataType;
using Xunit;

namespace SystemAPI.Tests
{
	public class DeviceControlTests
	{
		/// <summary>
		/// fromAC 0 reads the battery level and 1 the AC level, matching lightlevel and
		/// aclightlevel in BKLCTL.
		/// </summary>
		static byte Level(byte fromAC)
		{
			byte level = 0;
			Assert.Equal(0, Function.GetBacklightLV(fromAC, ref level));
			return level;
		}

		[Fact]
		public void WarmBoot()
		{
			byte state = 9;
			uint volume = 0;
			Assert.Equal(0, Function.SetBacklightLV(0, 4));
			Assert.Equal(0, Function.SetBacklightST(0));
			Assert.Equal(0, Function.SetAudioVolume(6));
			Assert.Equal(0, Function.SetAudioMuteON());

			// After a soft reset the backlight is expected back on and mute cleared, while the
			// level of 4 and the volume of 6 survive.
			Assert.Equal(0, Function.SystemSoftReset());
			Assert.Equal(0, Function.GetBacklightST(ref state));
			Assert.Equal(0, Function.GetAudioVolume(ref volume));
			Assert.Equal(1, state);
			Assert.Equal(6u, volume);
			Assert.Equal(4, Level(0));
		}

		[Fact]
		public void Backlight()
		{
			DataStruct.BKLCTL defaults = new DataStruct.BKLCTL(), control = new DataStruct.BKLCTL();
			byte state = 9;
			Assert.Equal(0, Function.SetBacklightDefault());
			Assert.Equal(0, Function.GetBacklightCTL(ref defaults));
			// BKLCTL is a struct, so control gets a copy and defaults stays unchanged for the
			// comparison below.
			control = defaults;
			control.lightlevel = 3;
			control.aclightlevel = 9;
			Assert.Equal(0, Function.SetBacklightCTL(ref control));
			Assert.Equal(3, Level(0));
			Assert.Equal(9, Level(1));
			// Setting the battery level leaves the AC level of 9 as it was.
			Assert.Equal(0, Function.SetBacklightLV(0, 6));
			Assert.Equal(6, Level(0));
			Assert.Equal(9, Level(1));
			// Max and min set both levels, to 10 and 1, and 11 is rejected below, so levels run
			// from 1 to 10.
			Assert.Equal(0, Function.SetBacklightMax());
			Assert.Equal(new byte[] { 10, 10 }, new[] { Level(0), Level(1) });
			Assert.Equal(0, Function.SetBacklightMin());
			Assert.Equal(new byte[] { 1, 1 }, new[] { Level(0), Level(1) });
			Assert.Equal(0, Function.SetBacklightDefault());
			Assert.Equal(0, Function.GetBacklightCTL(ref control));
			Assert.Equal(defaults, control);
			// Defaults are expected to differ from the minimum, so the restore is not mistaken for
			// SetBacklightMin's effect.
			Assert.NotEqual(1u, control.lightlevel);
			Assert.Equal(0, Function.SetBacklightST(0));
			Assert.Equal(0, Function.GetBacklightST(ref state));
			Assert.Equal(0, state);
			Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetBacklightLV(0, 11));
		}

		[Fact]
		public void KeypadLightTouchLockAndTaskbar()
		{
			// Runs on, then off, so these settings end disabled.
			foreach (byte on in new byte[] { 1, 0 })
			{
				byte keylight = 9, touch = 9;
				Assert.Equal(0, Function.SetKeylightOnOff(on));
				Assert.Equal(0, Function.SetTchLock(on));
				Assert.Equal(0, Function.SetTaskBarAlwaysHide(on));
				Assert.Equal(0, Function.SetTaskBarAutoHide(on));
				Assert.Equal(0, Function.GetKeylightOnOff(ref keylight));
				Assert.Equal(0, Function.GetTchLock(ref touch));
				Assert.Equal(on, keylight);
				Assert.Equal(on, touch);
			}
			// Only 0 and 1 are accepted.
			Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetTchLock(2));
		}

		[Fact]
		public void KeypadStatesAndLocks()
		{
			byte alpha = 9, layout = 9, fn = 9, fnLock = 9, alphaLock = 9;
			uint sensitivity = 0;
			DataStruct.KEYPADLOCK keys = new DataStruct.KEYPADLOCK();
			Assert.Equal(0, Function.SetKeyAlphaState(1));
			Assert.Equal(0, Function.GetKeyAlphaState(ref alpha));
			Assert.Equal(0, Function.GetKeypadType(ref layout));
			// With alpha state 1, the keypad type reads 1, and it reads 0 again once alpha state
			// is cleared.
			Assert.Equal(new byte[] { 1, 1 }, new[] { alpha, layout });
			Assert.Equal(0, Function.SetKeyAlphaState(0));
			Assert.Equal(0, Function.GetKeypadType(ref layout));
			Assert.Equal(0, layout);
			Assert.Equal(0, Function.SetKeyFuncKeyState(1));
			Assert.Equal(0, Function.SetKeyPadFuncKeyLock(1));
			Assert.Equal(0, Function.SetKeyPadAlphaKeyLock(1));
			Assert.Equal(0, Function.GetKeyFuncKeyState(ref fn));
			Assert.Equal(0, Function.GetKeyPadFuncKeyLock(ref fnLock));
			// The alpha-key lock set above is read back through GetKeyPadFullKeyState.
			Assert.Equal(0, Function.GetKeyPadFullKeyState(ref alphaLock));
			Assert.Equal(new byte[] { 1, 1, 1 }, new[] { fn, fnLock, alphaLock });
			Assert.Equal(0, Function.SetKeyPadSensitivity(7));
			Assert.Equal(0, Function.GetKeyPadSensitivity(ref sensitivity));
			Assert.Equal(7u, sensitivity);
			// With the function and alpha locks set, the lock summary is expected to report
			// FullKey and TaskKey as nonzero.
			Assert.Equal(0, Function.GetKeyPadKeyLock(ref keys));
			Assert.NotEqual(0, keys.FullKey);
			Assert.NotEqual(0, keys.TaskKey);
			Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetKeyPadSensitivity(11));
		}

		[Fact]
		public void PerKeySettings()
		{
			uint state = 0, mode = 0, locked = 9, open = 9;
			// The full-key lock is cleared first so key 66 reports its own lock value.
			Assert.Equal(0, Function.SetKeyPadFullKeyLock(0));
			Assert.Equal(0, Function.SetKeypadState(65, 2));
			Assert.Equal(0, Function.SetKeypadMode(65, 3));
			Assert.Equal(0, Function.SetKeypadLock(65, 1));
			Assert.Equal(0, Function.SetKeypadLock(66, 0));
			Assert.Equal(0, Function.GetKeypadState(65, ref state));
			Assert.Equal(0, Function.GetKeypadMode(65, ref mode));
			Assert.Equal(0, Function.GetKeypadLock(65, ref locked));
			Assert.Equal(0, Function.GetKeypadLock(66, ref open));
			Assert.Equal(new uint[] { 2, 3, 1, 0 }, new[] { state, mode, locked, open });
			// With the full-key lock on, key 66 reads locked even though its own lock is 0, and
			// the lock is cleared afterwards.
			Assert.Equal(0, Function.SetKeyPadFullKeyLock(1));
			Assert.Equal(0, Function.GetKeypadLock(66, ref open));
			Assert.Equal(1u, open);
			Assert.Equal(0, Function.SetKeyPadFullKeyLock(0));
			// Key code 256 is rejected.
			Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetKeypadState(256, 1));
		}

		[Fact]
		public void AudioAndVibrator()
		{
			uint volume = 0;
			byte vibrator = 9;
			Assert.Equal(0, Function.SetAudioMuteOFF());
			Assert.Equal(0, Function.SetAudioVolume(7));
			Assert.Equal(0, Function.GetAudioVolume(ref volume));
			Assert.Equal(7u, volume);
			// While muted the volume reads 0, and unmuting restores the stored 7.
			Assert.Equal(0, Function.SetAudioMuteON());
			Assert.Equal(0, Function.GetAudioVolume(ref volume));
			Assert.Equal(0u, volume);
			Assert.Equal(0, Function.SetAudioMuteOFF());
			Assert.Equal(0, Function.GetAudioVolume(ref volume));
			Assert.Equal(7u, volume);
			Assert.Equal(0, Function.SetAudioPath(2));
			Assert.Equal(0, Function.SetBTAudioState(1));
			Assert.Equal(0, Function.SetVibratorPower(1));
			Assert.Equal(0, Function.GetVibratorPower(ref vibrator));
			Assert.Equal(1, vibrator);
			// A Bluetooth audio state of 2 is rejected, while 1 is accepted above.
			Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetBTAudioState(2));
		}

		[Fact]
		public void BuzzerAndLeds()
		{
			Assert.Equal(0, Function.SetBuzzerON(2700));
			Assert.Equal(0, Function.SetBuzzerOFF());
			Assert.Equal(0, Function.SetLEDLight(1, 1));
			Assert.Equal(0, Function.SetLEDLight(1, 0));
			// A buzzer frequency of 0 is rejected.
			Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetBuzzerON(0));
		}

		[Fact]
		public void ButtonAssignment()
		{
			// Program paths go in as NUL-terminated char arrays.
			Assert.Equal(0, Function.SetButtonAssignment(1, 0x70, "\\Windows\\scan.exe\0".ToCharArray()));
			Assert.Equal(0, Function.SetButtonAssignment(2, 0x71, "notes.txt\0".ToCharArray()));
			Assert.Equal(0, Function.SetButtonAssignmentAdv(0, 1, 11));
			Assert.Equal(0, Function.SetButtonAssignmentAdv(0, 2, 12));
			// Button 30 was never assigned, so it reads code 0, an empty program and id 0.
			foreach (var (button, code, program, id) in new[] { (1, 0x70, "\\Windows\\scan.exe", 11), (2, 0x71, "notes.txt", 12), (30, 0, "", 0) })
			{
				int readCode = -1, readId = -1;
				char[] readProgram = new char[260];
				Assert.Equal(0, Function.GetButtonAssignment(button, ref readCode, readProgram));
				Assert.Equal(0, Function.GetButtonAssignmentAdv(0, button, ref readId));
				// TrimEnd drops the unused NULs of the 260-char buffer.
				Assert.Equal((code, program, id), (readCode, new string(readProgram).TrimEnd('\0'), readId));
			}
			// Button 32 is rejected, while 30 is accepted above.
			Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetButtonAssignment(32, 1, "x\0".ToCharArray()));
		}

		[Fact]
		public void HardwareKeys()
		{
			byte headset = 9;
			Assert.Equal(0, Function.EnableBTAudio(1));
			// Headset presence comes from a "headset" line in the surroundings file, and an empty
			// file reads as 0.
			Device.Surroundings("headset");
			Assert.Equal(0, Function.GetHeadsetState(ref headset));
			Assert.Equal(1, headset);
			Device.Surroundings();
			Assert.Equal(0, Function.GetHeadsetState(ref headset));
			Assert.Equal(0, headset);
			Assert.Equal(0, Function.TriggerBarcodeScannerByGPIO());
			Assert.Equal(DataStruct.ERROR_PARAMETER, Function.EnableBTAudio(2));
		}
	}
}
