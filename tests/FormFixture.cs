using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Ini;
using Microsoft.Win32;
using SkypeSoho;
using Xunit;

/// <summary>
/// Starts the program's one Form1 for the whole run, as run.sh does: a second one would find the
/// mutex and end the test process.
/// </summary>
public class FormFixture
{
    public const string RunKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";
    public readonly string AppData = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    // beside the program's exe, where xunit's shadow copy of it runs
    public readonly string IniPath = Path.Combine(Path.GetDirectoryName(typeof(Form1).Assembly.Location), "MP3Recorder.ini");
    public Form1 Form;
    public string ModeAtStart, BitrateAtStart, StatusAtStart;

    public FormFixture()
    {
        Environment.SetEnvironmentVariable("AppData", AppData);
        Registry.CurrentUser.CreateSubKey(RunKey).Close();
        // a fresh place for the settings too, so that this is the first start
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", AppData);
        File.WriteAllText(IniPath, "[Lame Config]\nnMode=7\ndwBitrate=100\n");

        ManualResetEvent loaded = new ManualResetEvent(false);
        Thread ui = new Thread(() =>
        {
            Form = new Form1();
            Form.Load += delegate { loaded.Set(); };
            Application.Run(Form);
        });
        ui.SetApartmentState(ApartmentState.STA);
        ui.IsBackground = true;
        ui.Start();
        Assert.True(loaded.WaitOne(30000), "the form did not load");
        IniFile ini = new IniFile(IniPath);
        ModeAtStart = ini.IniReadValue("Lame Config", "nMode");
        BitrateAtStart = ini.IniReadValue("Lame Config", "dwBitrate");
        Wait(() => Status().StartsWith("Connected"));
        StatusAtStart = Status();
    }

    public T Ui<T>(Func<T> f)
    {
        return (T)Form.Invoke(f);
    }

    public void Ui(Action a)
    {
        Form.Invoke(a);
    }

    public T Find<T>(string name) where T : Control
    {
        return (T)Form.Controls.Find(name, true)[0];
    }

    public string Status()
    {
        return Ui(() => Find<StatusStrip>("statusStrip").Items[0].Text);
    }

    public static bool Wait(Func<bool> done)
    {
        for (int i = 0; i < 200 && !done(); i++)
        {
            Thread.Sleep(50);
        }
        return done();
    }
}

[CollectionDefinition("Form")]
public class FormCollection : ICollectionFixture<FormFixture>
{
}
