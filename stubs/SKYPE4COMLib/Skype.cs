// Stand-in for Skype's COM library (SKYPE4COMLib) and the Skype client behind it, which can't be
// had here. It holds only the members that the program calls. Its events come later, on the thread
// that made the Skype object, as COM's do. What happens in the client comes as text commands, one
// a line, on standard input:
//   call HANDLE PARTNER.wav MIC.wav   a call from HANDLE rings and is answered; the two 16-bit PCM
//                                     mono WAVs are what the partner says and the microphone hears
//   hangup ID                         that call ends
//   status NAME                       the client reports that TAttachmentStatus
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace SKYPE4COMLib
{
    public enum TAttachmentStatus
    {
        apiAttachUnknown = -1,
        apiAttachSuccess = 0,
        apiAttachPendingAuthorization = 1,
        apiAttachRefused = 2,
        apiAttachNotAvailable = 3,
        apiAttachAvailable = 4
    }

    public enum TCallStatus
    {
        clsFailed = 3,
        clsRinging = 4,
        clsInProgress = 5,
        clsFinished = 7,
        clsMissed = 8,
        clsRefused = 9,
        clsBusy = 10,
        clsCancelled = 11
    }

    public enum TCallIoDeviceType
    {
        callIoDeviceTypeFile = 2
    }

    public delegate void _ISkypeEvents_AttachmentStatusEventHandler(TAttachmentStatus Status);
    public delegate void _ISkypeEvents_CallStatusEventHandler(Call pCall, TCallStatus Status);

    public class Call
    {
        public int Id { get; internal set; }
        public int ConferenceId { get { return 0; } }
        public string PartnerHandle { get; internal set; }
        public TCallStatus Status { get; internal set; }
        internal string PartnerWav;
        internal string MicWav;

        public void set_OutputDevice(TCallIoDeviceType DeviceType, string pVal)
        {
            WriteSound(PartnerWav, pVal);
        }

        public void set_CaptureMicDevice(TCallIoDeviceType DeviceType, string pVal)
        {
            WriteSound(MicWav, pVal);
        }

        // Skype writes the call's sound to the file it is given; this writes the whole WAV at once.
        private void WriteSound(string wav, string file)
        {
            if (file != "")
            {
                File.Copy(wav, file, true);
            }
        }
    }

    public class Skype
    {
        public event _ISkypeEvents_AttachmentStatusEventHandler AttachmentStatus;
        public event _ISkypeEvents_CallStatusEventHandler CallStatus;
        public List<Call> ActiveCalls { get; } = new List<Call>();
        private SynchronizationContext context;
        private int lastCallId;

        public Skype()
        {
            context = SynchronizationContext.Current;
            Thread reader = new Thread(ReadCommands);
            reader.IsBackground = true;
            reader.Start();
        }

        /// <summary>
        /// The user allows the program in.
        /// </summary>
        public void Attach(int Protocol, bool Wait)
        {
            Command("status apiAttachSuccess");
        }

        private void ReadCommands()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                Command(line);
            }
        }

        /// <summary>
        /// Takes one command line, as standard input does; it is carried out later, on the thread
        /// that made this object.
        /// </summary>
        public void Command(string line)
        {
            context.Post(delegate { Run(line); }, null);
        }

        private void Run(string line)
        {
            string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int id = 0;
            TAttachmentStatus status;
            if (words.Length == 4 && words[0] == "call" && File.Exists(words[2]) && File.Exists(words[3]))
            {
                Call call = new Call();
                call.Id = ++lastCallId;
                call.PartnerHandle = words[1];
                call.PartnerWav = words[2];
                call.MicWav = words[3];
                ActiveCalls.Add(call);
                SetStatus(call, TCallStatus.clsRinging);
                SetStatus(call, TCallStatus.clsInProgress);
            }
            else if (words.Length == 2 && words[0] == "hangup" && int.TryParse(words[1], out id) && ActiveCalls.Exists(c => c.Id == id))
            {
                Call call = ActiveCalls.Find(c => c.Id == id);
                ActiveCalls.Remove(call);
                SetStatus(call, TCallStatus.clsFinished);
            }
            else if (words.Length == 2 && words[0] == "status" && Enum.TryParse(words[1], out status))
            {
                AttachmentStatus?.Invoke(status);
            }
            else
            {
                Console.Error.WriteLine("skipped: " + line);
            }
        }

        private void SetStatus(Call call, TCallStatus status)
        {
            call.Status = status;
            CallStatus?.Invoke(call, status);
        }
    }
}
