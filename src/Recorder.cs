/*
 * Records Skype calls to MP3 files while recording is switched on. The constructor hooks the Skype
 * call-status event. A call that reaches clsInProgress, or is already in progress when
 * StartRecordingAll runs, gets two temp WAV files: one receives the call's output and the other
 * its microphone. These are tracked in Recordings by call Id. When the call ends or
 * StopRecordingAll runs, StopRecording detaches the files and passes both WAVs to EncodeMp3, which
 * reads them with ReadWav, interleaves them and encodes through libmp3lame using the mode and
 * bitrate in MP3Recorder.ini; the WAVs are then deleted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Ini;
using SKYPE4COMLib;
using nsSkypeConnector;
using SkypeSoho.Properties;

namespace nsRecorder
{
    /// <summary>
    /// While recording is on, records each Skype call to an MP3 in the MP3Path folder.
    /// </summary>
    public class RecorderClass
    {
        private ConnectorClass Connector;
        /// <summary>
        /// Read by Skype_CallStatus for each call that becomes in progress; StartRecordingAll and
        /// StopRecordingAll set it before touching any call.
        /// </summary>
        private bool RecordingOn;
        /// <summary>
        /// Holds one entry per call being recorded, keyed by Call.Id. StartRecording and
        /// StopRecording both test it, so a call is not recorded twice and stopping a call that is
        /// not being recorded does nothing.
        /// </summary>
        private Dictionary<int, CallRecording> Recordings = new Dictionary<int, CallRecording>();

        /// <summary>
        /// Per-call state: the start time, which goes into the MP3 name, and the two temp WAV paths
        /// for the partner's sound and the microphone.
        /// </summary>
        private class CallRecording
        {
            public Call Call;
            public DateTime Start;
            public string PartnerWav;
            public string MicWav;
        }

        public RecorderClass(ConnectorClass Connector)
        {
            this.Connector = Connector;
            // Without this subscription, calls that start after construction are neither recorded
            // nor stopped.
            Connector.o_Skype.CallStatus += new _ISkypeEvents_CallStatusEventHandler(Skype_CallStatus);
        }

        public string RecorderStatus
        {
            // Shown in the form's status text, e.g. "Connected to Skype; Recording: OFF".
            get { return RecordingOn ? "ON" : "OFF"; }
        }

        public void StartRecordingAll()
        {
            // Set first so that calls reaching clsInProgress from now on are handled by
            // Skype_CallStatus, while the loop catches calls already in progress.
            RecordingOn = true;
            foreach (Call call in Connector.o_Skype.ActiveCalls)
            {
                if (call.Status == TCallStatus.clsInProgress)
                {
                    StartRecording(call);
                }
            }
        }

        /// <summary>
        /// Stops each recording under way: it is finished into its MP3, or its WAVs are deleted
        /// where discard is true.
        /// </summary>
        public void StopRecordingAll(bool discard)
        {
            RecordingOn = false;
            // Iterates over a copy of the keys, because StopRecording removes each entry and
            // removing from a Dictionary while enumerating its own Keys makes the enumerator
            // throw.
            foreach (int id in new List<int>(Recordings.Keys))
            {
                StopRecording(id, discard);
            }
        }

        private void Skype_CallStatus(Call pCall, TCallStatus Status)
        {
            switch (Status)
            {
                case TCallStatus.clsInProgress:
                    // A call that becomes in progress while recording is off is picked up later
                    // only if StartRecordingAll runs during it.
                    if (RecordingOn)
                    {
                        StartRecording(pCall);
                    }
                    break;
                case TCallStatus.clsFinished:
                case TCallStatus.clsFailed:
                case TCallStatus.clsMissed:
                case TCallStatus.clsRefused:
                case TCallStatus.clsBusy:
                case TCallStatus.clsCancelled:
                    // Every ending status saves rather than discards. A call that is not in
                    // Recordings, e.g. a missed one or one from while recording was off, makes
                    // StopRecording return at once.
                    StopRecording(pCall.Id, false);
                    break;
            }
        }

        private void StartRecording(Call call)
        {
            // A call back from hold reaches clsInProgress again: it is recorded already
            if (Recordings.ContainsKey(call.Id))
            {
                return;
            }
            CallRecording rec = new CallRecording();
            rec.Call = call;
            rec.Start = DateTime.Now;
            // GetTempFileName creates each file empty on disk, so both paths exist before the call
            // is pointed at them.
            rec.PartnerWav = Path.GetTempFileName();
            rec.MicWav = Path.GetTempFileName();
            Recordings.Add(call.Id, rec);
            // The partner's sound goes to PartnerWav and the microphone to MicWav; EncodeMp3 puts
            // the mic on the left channel and the partner on the right.
            call.set_OutputDevice(TCallIoDeviceType.callIoDeviceTypeFile, rec.PartnerWav);
            call.set_CaptureMicDevice(TCallIoDeviceType.callIoDeviceTypeFile, rec.MicWav);
        }

        private void StopRecording(int callId, bool discard)
        {
            CallRecording rec;
            if (!Recordings.TryGetValue(callId, out rec))
            {
                return;
            }
            // Removed first, so that an ending status arriving after StopRecordingAll for the same
            // Id finds nothing and returns.
            Recordings.Remove(callId);
            // Clears the file devices set in StartRecording before the WAVs are read and deleted.
            rec.Call.set_OutputDevice(TCallIoDeviceType.callIoDeviceTypeFile, "");
            rec.Call.set_CaptureMicDevice(TCallIoDeviceType.callIoDeviceTypeFile, "");
            if (!discard)
            {
                // Hyphens replace colons because Windows file names cannot hold them; a call from
                // caller32 gives a name ending " caller32.mp3", which the tests match with "*
                // caller32.mp3".
                string name = rec.Start.ToString("yyyy-MM-dd HH-mm-ss") + " " + rec.Call.PartnerHandle + ".mp3";
                EncodeMp3(rec.MicWav, rec.PartnerWav, Path.Combine(Settings.Default.MP3Path, name));
            }
            // Runs whether the recording was saved or discarded.
            File.Delete(rec.PartnerWav);
            File.Delete(rec.MicWav);
        }

        /// <summary>
        /// Encodes the two mono WAVs as one stereo MP3, the left channel from the first, the
        /// right from the second, the shorter padded with silence.
        /// </summary>
        private void EncodeMp3(string leftWav, string rightWav, string mp3File)
        {
            int sampleRate;
            short[] left = ReadWav(leftWav, out sampleRate);
            // Both reads write sampleRate, so the rate used is the one from the second file.
            short[] right = ReadWav(rightWav, out sampleRate);
            // Example: a left WAV of 3 samples and a right one of 5 give samples 5 and pcm of
            // length 10, with left slots pcm[6] and pcm[8] set to zero.
            int samples = Math.Max(left.Length, right.Length);
            short[] pcm = new short[samples * 2];
            for (int i = 0; i < samples; i++)
            {
                pcm[2 * i] = i < left.Length ? left[i] : (short)0;
                pcm[2 * i + 1] = i < right.Length ? right[i] : (short)0;
            }

            // the settings that Form1 writes to MP3Recorder.ini beside the exe
            string exeFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            IniFile ini = new IniFile(Path.Combine(exeFolder, "MP3Recorder.ini"));
            // The ini values are passed to LAME as given; the form writes nMode 0, 1 or 3 and
            // dwBitrate 32, 64 or 128.
            int mode = int.Parse(ini.IniReadValue("Lame Config", "nMode"));
            int bitrate = int.Parse(ini.IniReadValue("Lame Config", "dwBitrate"));

            // The setters must come before lame_init_params, which fixes the settings for the
            // encode calls that follow.
            IntPtr lame = lame_init();
            lame_set_in_samplerate(lame, sampleRate);
            lame_set_num_channels(lame, 2);
            lame_set_mode(lame, mode);
            lame_set_brate(lame, bitrate);
            lame_init_params(lame);
            // Sized from the per-channel sample count: 4000 samples give 4000*5/4+7200 = 12200
            // bytes. Each encode call returns how many bytes it wrote, and that number is used as
            // the Write count.
            byte[] mp3 = new byte[samples * 5 / 4 + 7200];
            using (FileStream file = File.Create(mp3File))
            {
                // samples is the count per channel, not the length of pcm; the flush then writes
                // the final, partly filled frames.
                file.Write(mp3, 0, lame_encode_buffer_interleaved(lame, pcm, samples, mp3, mp3.Length));
                file.Write(mp3, 0, lame_encode_flush(lame, mp3, mp3.Length));
            }
            // Frees the encoder handle that lame_init returned.
            lame_close(lame);
        }

        /// <summary>
        /// Reads the samples of a 16-bit PCM mono WAV and the rate its header gives.
        /// </summary>
        private static short[] ReadWav(string wavFile, out int sampleRate)
        {
            sampleRate = 0;
            using (BinaryReader reader = new BinaryReader(File.OpenRead(wavFile)))
            {
                // After this header the loop walks the chunks, each a 4-character id followed by a
                // 32-bit little-endian size, until it reaches data.
                reader.ReadBytes(12); // "RIFF", size, "WAVE"
                while (true)
                {
                    string chunk = new string(reader.ReadChars(4));
                    int size = reader.ReadInt32();
                    if (chunk == "fmt ")
                    {
                        // In a 16-byte fmt chunk, 4 bytes (format and channels) and then 4 (rate)
                        // are read, so size - 8 skips the remaining 8. Channels and bit depth are
                        // not checked; the samples are taken as 16-bit mono.
                        reader.ReadInt32(); // format and channels
                        sampleRate = reader.ReadInt32();
                        reader.ReadBytes(size - 8);
                    }
                    else if (chunk == "data")
                    {
                        // Example: 8000 data bytes give 4000 samples, and an odd trailing byte is
                        // dropped. The method returns at the data chunk, so any chunks after it
                        // are not read.
                        short[] samples = new short[size / 2];
                        Buffer.BlockCopy(reader.ReadBytes(samples.Length * 2), 0, samples, 0, samples.Length * 2);
                        return samples;
                    }
                    else
                    {
                        // A chunk of odd size carries one pad byte, so a size of 5 skips 6 bytes.
                        reader.ReadBytes(size + size % 2);
                    }
                }
            }
        }

        /// <summary>
        /// Each extern is bound by name to the native libmp3lame on its first call; if the library
        /// is absent, that call throws DllNotFoundException.
        /// </summary>
        [DllImport("libmp3lame")]
        private static extern IntPtr lame_init();
        [DllImport("libmp3lame")]
        private static extern int lame_set_in_samplerate(IntPtr gfp, int rate);
        [DllImport("libmp3lame")]
        private static extern int lame_set_num_channels(IntPtr gfp, int channels);
        [DllImport("libmp3lame")]
        private static extern int lame_set_mode(IntPtr gfp, int mode);
        [DllImport("libmp3lame")]
        private static extern int lame_set_brate(IntPtr gfp, int brate);
        [DllImport("libmp3lame")]
        private static extern int lame_init_params(IntPtr gfp);
        [DllImport("libmp3lame")]
        private static extern int lame_encode_buffer_interleaved(IntPtr gfp, short[] pcm, int samples, byte[] mp3buf, int mp3buf_size);
        [DllImport("libmp3lame")]
        private static extern int lame_encode_flush(IntPtr gfp, byte[] mp3buf, int size);
        [DllImport("libmp3lame")]
        private static extern int lame_close(IntPtr gfp);
    }
}
