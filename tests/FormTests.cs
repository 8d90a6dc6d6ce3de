/*
 * Tests Form1 through the single form that FormFixture starts with a fresh AppData folder,
 * settings, ini and Run key. The tests cover the first-start folder and window position, the
 * repair of the ini at start, the recording buttons, the mode and bitrate radio buttons, the
 * start-automatically checkbox and hiding to the tray.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Ini;
using Microsoft.Win32;
using SkypeSoho.Properties;
using Xunit;

[Collection("Form")]
public class FormTests
{
    private readonly FormFixture app;

    public FormTests(FormFixture app)
    {
        this.app = app;
    }

    [Fact]
    public void FirstStartMakesTheMp3FolderUnderAppDataAndShowsIt()
    {
        // AppData is the random temp folder the fixture set as the AppData variable, so this
        // folder exists only if the form created it.
        string folder = Path.Combine(app.AppData, "SkypeCallRecorder", "MP3");
        Assert.True(Directory.Exists(folder));
        Assert.Equal(folder, Settings.Default.MP3Path);
        Assert.Equal(folder, app.Ui(() => app.Find<TextBox>("folderTextBox").Text));
        Assert.StartsWith("Skype Call Recorder ", app.Ui(() => app.Form.Text));
        Rectangle screen = Screen.PrimaryScreen.Bounds;
        // The expected position is 200 pixels in from the right and bottom edges of the primary
        // screen. It is computed on the UI thread because it reads the form's size.
        Point expected = app.Ui(() => new Point(screen.Width - app.Form.Width - 200, screen.Height - app.Form.Height - 200));
        Assert.Equal(expected, app.Ui(() => app.Form.Location));
    }

    [Fact]
    public void StartTurnsAnUnknownModeAndBitrateIntoMonoAnd64()
    {
        // The fixture wrote nMode=7 and dwBitrate=100 before the form loaded, so reading "3" and
        // "64" here shows the form replaced both values.
        Assert.Equal("3", app.ModeAtStart);
        Assert.Equal("64", app.BitrateAtStart);
    }

    [Fact]
    public void RecordAndStopButtonsTurnRecordingOnAndOff()
    {
        app.Ui(() => app.Find<Button>("buttonON").PerformClick());
        // A single click changes the status text, the saved RecordingOn setting and the recorder's
        // own state.
        Assert.Equal("Recording: ON", app.Status());
        Assert.True(Settings.Default.RecordingOn);
        Assert.Equal("ON", app.Form.Recorder.RecorderStatus);

        app.Ui(() => app.Find<Button>("buttonOFF").PerformClick());
        Assert.Equal("Recording: OFF", app.Status());
        Assert.Equal(Color.Red, app.Ui(() => app.Find<StatusStrip>("statusStrip").BackColor));
        Assert.False(Settings.Default.RecordingOn);
        Assert.Equal("OFF", app.Form.Recorder.RecorderStatus);
    }

    [Fact]
    public void ModeAndBitrateButtonsWriteTheIni()
    {
        IniFile ini = new IniFile(app.IniPath);
        // Each row gives the radio button, the ini key and the expected value. The last row of
        // each group puts back mono and 64, the values start leaves.
        foreach (string[] choice in new[] {
            new[] { "modeStereoRadioButton", "nMode", "0" }, new[] { "modeJointStereoRadioButton", "nMode", "1" },
            new[] { "modeMonoRadioButton", "nMode", "3" }, new[] { "bit32RadioButton", "dwBitrate", "32" },
            new[] { "bit128RadioButton", "dwBitrate", "128" }, new[] { "bit64RadioButton", "dwBitrate", "64" } })
        {
            app.Ui(() => app.Find<RadioButton>(choice[0]).Checked = true);
            // Form.Invoke waits for the handler to return, so the value must be written during the
            // Checked change itself.
            Assert.Equal(choice[2], ini.IniReadValue("Lame Config", choice[1]));
        }
    }

    [Fact]
    public void StartAutomaticallySetsAndDeletesTheRunValue()
    {
        RegistryKey run = Registry.CurrentUser.OpenSubKey(FormFixture.RunKey);
        app.Ui(() => app.Find<CheckBox>("Startup").Checked = true);
        // The Run value named "Skype Call Recorder" holds the exe path, and unchecking the box
        // deletes the value rather than blanking it.
        Assert.Equal(Application.ExecutablePath, run.GetValue("Skype Call Recorder"));
        app.Ui(() => app.Find<CheckBox>("Startup").Checked = false);
        Assert.Null(run.GetValue("Skype Call Recorder"));
    }

    [Fact]
    public void ClosingTheWindowHidesItToTheTray()
    {
        // Close is expected to hide and minimize the form rather than end it, so the form stays
        // alive for the tests that follow.
        app.Ui(() => app.Form.Close());
        Assert.False(app.Ui(() => app.Form.Visible));
        Assert.Equal(FormWindowState.Minimized, app.Ui(() => app.Form.WindowState));

        // what a double-click on the tray icon does
        app.Ui(() => { app.Form.Show(); app.Form.WindowState = FormWindowState.Normal; });
        Assert.True(app.Ui(() => app.Form.Visible && app.Form.WindowState == FormWindowState.Normal));
    }
}
