/*
 * Drives whole recordings through the form. A text command starts a call with two generated tone
 * WAVs, and the form's buttons set recording and the LAME mode and bitrate. The resulting MP3 is
 * found in MP3Path by its partner handle, and its first frame header is decoded and checked.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SKYPE4COMLib;
using SkypeSoho.Properties;
using Xunit;

[Collection("Form")]
public class RecorderTests
{
    private readonly FormFixture app;

    public RecorderTests(FormFixture app)
    {
        this.app = app;
    }

    [Theory]
    [InlineData("modeMonoRadioButton", "bit32RadioButton", 32, 3)]
    [InlineData("modeJointStereoRadioButton", "bit128RadioButton", 128, 1)]
    public void RecordsEachCallToAnMp3WithTheChosenModeAndBitrate(string mode, string bitrate, int kbps, int channelMode)
    {
        // A separate handle per case keeps each theory row's MP3 apart in the shared folder.
        string handle = "caller" + kbps;
        app.Ui(() => app.Find<RadioButton>(mode).Checked = true);
        app.Ui(() => app.Find<RadioButton>(bitrate).Checked = true);
        app.Ui(() => app.Find<Button>("buttonON").PerformClick());
        // The hangup, with recording on, is what writes the MP3; the OFF click afterwards has
        // nothing left to stop.
        Hangup(Call(handle));
        app.Ui(() => app.Find<Button>("buttonOFF").PerformClick());

        string[] mp3 = Directory.GetFiles(Settings.Default.MP3Path, "* " + handle + ".mp3");
        Assert.Single(mp3);
        byte[] header = File.ReadAllBytes(mp3[0]);
        // Every MP3 frame starts with 11 set sync bits: all of byte 0 and the top three bits of
        // byte 1.
        Assert.True(header[0] == 0xFF && (header[1] & 0xE0) == 0xE0, "no MP3 frame at the start");
        // Bits 3 and 4 of byte 1 give the MPEG version, and 0x18 means MPEG-1, whose Layer III
        // bitrate table differs from MPEG-2's. The 16 kHz WAVs give MPEG-2, so index 4 is 32 kbps
        // and index 12 is 128.
        int[] kbpsOfIndex = (header[1] & 0x18) == 0x18
            ? new[] { 0, 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320 }
            : new[] { 0, 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160 };
        Assert.Equal(kbps, kbpsOfIndex[header[2] >> 4]);
        // The top two bits of byte 3 are the channel mode (0 stereo, 1 joint stereo, 3 mono),
        // which matches the nMode value the radio buttons write.
        Assert.Equal(channelMode, header[3] >> 6);
    }

    [Fact]
    public void WithRecordingOffACallLeavesNoMp3()
    {
        app.Ui(() => app.Find<Button>("buttonOFF").PerformClick());
        Hangup(Call("unrecorded"));
        // No file with this handle shows that StartRecording was skipped while recording was off.
        Assert.Empty(Directory.GetFiles(Settings.Default.MP3Path, "* unrecorded.mp3"));
    }

    [Fact]
    public void StopButtonInTheMiddleOfACallFinishesItsMp3()
    {
        app.Ui(() => app.Find<Button>("buttonON").PerformClick());
        int id = Call("stopped");
        app.Ui(() => app.Find<Button>("buttonOFF").PerformClick());
        // Checked right after OFF and before the hangup, so the stop itself must have written the
        // MP3; the later hangup finds the call no longer recorded.
        Assert.Single(Directory.GetFiles(Settings.Default.MP3Path, "* stopped.mp3"));
        Hangup(id);
    }

    /// <summary>
    /// A call from handle through the Skype stand-in, with short WAVs for both sides; returns its Id
    /// once it is in progress.
    /// </summary>
    private int Call(string handle)
    {
        // The 440 Hz tone is the partner's sound and the 660 Hz tone the microphone, which ends up
        // on the left channel.
        app.Form.Connector.o_Skype.Command("call " + handle + " " + Wav(440) + " " + Wav(660));
        // ActiveCalls changes on the form's thread, so it is read through Ui; FormFixture.Wait
        // polls up to 200 times, 50 ms apart.
        Func<Call> call = () => app.Ui(() => app.Form.Connector.o_Skype.ActiveCalls.Find(c => c.PartnerHandle == handle));
        Assert.True(FormFixture.Wait(() => call() != null));
        return call().Id;
    }

    private void Hangup(int id)
    {
        app.Form.Connector.o_Skype.Command("hangup " + id);
        Assert.True(FormFixture.Wait(() => app.Ui(() => !app.Form.Connector.o_Skype.ActiveCalls.Exists(c => c.Id == id))));
    }

    /// <summary>
    /// A quarter second of a tone as 16-bit PCM mono at 16 kHz.
    /// </summary>
    private static string Wav(int hertz)
    {
        string file = Path.GetTempFileName();
        using (BinaryWriter w = new BinaryWriter(File.Create(file)))
        {
            // 4000 samples at 16000 Hz make a quarter second, so data holds 8000 bytes and the
            // RIFF size is 36 + 8000.
            int samples = 4000;
            w.Write("RIFF".ToCharArray()); w.Write(36 + samples * 2); w.Write("WAVEfmt ".ToCharArray());
            // The fmt chunk is 16 bytes: format 1 (PCM), 1 channel, 16000 Hz, 32000 bytes per
            // second (16000 × 2), block align 2 and 16 bits, the layout ReadWav reads.
            w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(16000); w.Write(32000); w.Write((short)2); w.Write((short)16);
            w.Write("data".ToCharArray()); w.Write(samples * 2);
            for (int i = 0; i < samples; i++)
            {
                // An amplitude of 8000 keeps every sample well inside the 16-bit range.
                w.Write((short)(8000 * Math.Sin(2 * Math.PI * hertz * i / 16000)));
            }
        }
        return file;
    }
}
