/*
 * Main window of a tray-resident call recorder. On load it allows one running instance through a
 * named mutex, creates the connector and recorder, and restores the saved folder, on/off state,
 * autostart entry and window position, plus the encoder mode and bitrate from an INI file beside
 * the executable. Button and radio handlers write each change straight back to Settings.Default,
 * the Run registry key or that INI file, so a choice persists as soon as it is made. A user close
 * hides the window to the tray, while the Exit menu item and link fade the window out and call
 * Application.Exit, which raises OnApplicationExit to save the position and stop recording. Attach
 * status events from the connector set the status strip text and colour.
 */
using System;
using System.Drawing;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Ini;
using SKYPE4COMLib;
using nsSkypeConnector;
using nsRecorder;
using System.Diagnostics;
using SkypeSoho.Properties;

namespace SkypeSoho
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Created once in Form1_Load; a non-null value is also what marks the start-up work as
        /// done.
        /// </summary>
        public nsSkypeConnector.ConnectorClass Connector;
        /// <summary>
        /// Built from Connector in Form1_Load; RecordON, RecordOFF and OnApplicationExit all call
        /// into it, so none of them may run before it is assigned.
        /// </summary>
        public nsRecorder.RecorderClass Recorder;
        /// <summary>
        /// Kept in a field so the mutex stays referenced while the form lives.
        /// </summary>
        private Mutex mutex;
        /// <summary>
        /// Shared name every instance looks up; the first instance to create it blocks the others.
        /// </summary>
        private string mutexName = "SkypeCallRecorder";

        public Form1()
        {
            InitializeComponent();

        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Mono raises Load again each time it remakes the window, as ShowInTaskbar in
            // Form1_Resize does; the start runs once.
            if (Connector != null)
            {
                return;
            }

            //Single instance execution
            try
            {
                // OpenExisting succeeds only when another process already holds a mutex of this
                // name, so a second copy exits at once with code 0. When no such mutex exists it
                // throws, and the catch below creates the mutex with initial ownership for this
                // instance.
                mutex = Mutex.OpenExisting(mutexName);
                Environment.Exit(0);
            }
            catch
            {
                mutex = new Mutex(true, mutexName);
            }

            //Set the title with program version
            Assembly asm = Assembly.GetExecutingAssembly();
            // Appends the assembly version to the title, so the window shows the running build
            // number.
            this.Text = "Skype Call Recorder " + asm.GetName().Version;

            //Create the connector
            Connector = new ConnectorClass();

            //Subscribe to connector events
            Connector.Connector_AttachStatus += new Connector_AttachStatusEventHandler(AttachStatusChange);

            //Start the Skype Recorder
            Recorder = new RecorderClass(Connector);

            string Path1;
            string Path2;

            //if first start after installation - set the MP3Path setting to a folder under %appdata%

            if (Settings.Default.MP3Path == "")
            {
                // Example: with AppData set to <AppData>, the two steps create
                // <AppData>\SkypeCallRecorder and then <AppData>\SkypeCallRecorder\MP3, and that
                // last path is stored. CreateDirectory does nothing when a folder already exists.
                Path1 = Environment.GetEnvironmentVariable("AppData");
                Path2 = System.IO.Path.Combine(Path1,"SkypeCallRecorder");
                System.IO.Directory.CreateDirectory(Path2);
                Path1 = Path2;
                Path2 = System.IO.Path.Combine(Path1,"MP3");
                System.IO.Directory.CreateDirectory(Path2);
                Settings.Default.MP3Path = Path2;
                Settings.Default.Save();
            }
            // Setting the text fires folderTextBox_TextChanged, but the text now equals the saved
            // path, so no prompt appears.
            folderTextBox.Text = Settings.Default.MP3Path;
            // Puts the folder button just right of the text box at its height and makes it square;
            // with the box at (6,39) and 511 wide, the button moves to x 517, y 39.
            FolderButton.Location = new Point(folderTextBox.Location.X + folderTextBox.Size.Width, folderTextBox.Location.Y);
            FolderButton.Height = folderTextBox.Size.Height;
            FolderButton.Width = FolderButton.Size.Height;

            //Handle application exit event
            Application.ApplicationExit += new EventHandler(this.OnApplicationExit);

            //Turn on recording if it was on earlier
            if (Settings.Default.RecordingOn)
            {
                // Runs either way on every first load, re-saving the flag and bringing the
                // recorder and buttons into line with it.
                RecordON();

            }
            else
            {
                RecordOFF();
            }

            //Reflect in the checkbox whether Recorder is set to start automatically on Windows startup
            RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
            // The Run key value is the only record of autostart. The designer checks the box by
            // default without firing the handler; setting it false here fires
            // Startup_CheckedChanged, whose DeleteValue is told not to throw when the value is
            // missing.
            if (key.GetValue("Skype Call Recorder") == null)
            {
                Startup.Checked = false;
            }
            else
            {
                Startup.Checked = true;
            }
            key.Close();
            
            //Restore window position from the last session
            // A saved position of (0,0) counts as no position saved yet.
            if (Settings.Default.StartXYpos == Point.Empty)
         {
                // Places the window 200 pixels in from the right and bottom edges of the primary
                // screen; a 1920x1080 screen and a 549x228 window give (1171, 652).
                Rectangle res = Screen.PrimaryScreen.Bounds;
                Point XYpo = new Point(res.Width - this.Size.Width - 200, Screen.PrimaryScreen.Bounds.Height - this.Size.Height - 200);
                this.Location = XYpo;
         }
         else
         {
             this.Location = Settings.Default.StartXYpos;
         }
         
            //open ini file
            try
            {
                // int.Parse throws on a missing or non-numeric value; the empty catch then leaves
                // all three mode radios unchecked and the file unchanged.
                IniFile ini = openIniFile();
            // retrieve a string value from the Ini by specifying the Section 
            string strValue = ini.IniReadValue("Lame Config", "nMode");
            // convert the string to an integer value
            int iMode = int.Parse(strValue);
            /* Lame uses these values of nMode:
                    MODE_STEREO       = 0,  LR stereo
                    MODE_JOINT_STEREO = 1,  mid-side stereo + additional side coding 
                    MODE_MONO         = 3   Mono
            */
            switch (iMode)
            {
                // Each Checked assignment fires that radio's CheckedChanged handler, which writes
                // the same number back to the INI file.
                case 0:
                    modeStereoRadioButton.Checked = true;
                    break;
                case 1:
                    modeJointStereoRadioButton.Checked = true;
                    break;
                case 3:
                    modeMonoRadioButton.Checked = true;
                    break;
                // Any other value, such as 2, checks Mono and writes 3 through the handler, so the
                // file then holds a value the radios can show.
                default:
                    modeMonoRadioButton.Checked = true;
                    modeMonoRadioButton_CheckedChanged(sender, e);
                    break;
            }

            }
            catch
            {

            }

            //at the very same procedure we will read the bitRate
             try
            {
            // Open the file
            IniFile ini = openIniFile();
            // retrieve a string value from the Ini by specifying the Section 
            string strValue = ini.IniReadValue("Lame Config", "dwBitrate");
            // convert the string to an integer value
            int iBitrate = int.Parse(strValue);
            
            // Same pattern as the mode block: 32, 64 and 128 select the matching radio, an
            // unparsable value leaves all unchecked, and any other number falls back to 64 and
            // writes it back.
            switch (iBitrate)
            {
                case 32:
                    bit32RadioButton.Checked = true;
                    
                    break;
                case 64:
                    bit64RadioButton.Checked = true;
                    break;
                case 128:
                    bit128RadioButton.Checked = true;
                    break;
                default:
                    bit64RadioButton.Checked = true;
                    bit64RadioButton_CheckedChanged(sender, e);
                    break;
            }


            }
            catch
            {

            }
         
        }

        

        /// <summary>
        /// Saves the flag before touching the UI, so the off state survives a restart; the red
        /// strip and the flat Stop button mark recording as off.
        /// </summary>
        private void RecordOFF()
        {
            //Save recording on/off param
            Settings.Default.RecordingOn = false;
            Settings.Default.Save();

            StatusStripLabel.Text = "Recording: OFF";
            statusStrip.BackColor = Color.Red;
            buttonON.FlatStyle = FlatStyle.Standard;
            buttonOFF.FlatStyle = FlatStyle.Flat;
            Recorder.StopRecordingAll(false);
        }

        /// <summary>
        /// Mirror of RecordOFF: saves the flag as true, restores the normal strip colour, flattens
        /// the Record button and starts the recorder.
        /// </summary>
        private void RecordON()
        {
            //Save recording on/off param
            Settings.Default.RecordingOn = true;
            Settings.Default.Save();

            //Begin Recording on call event
            StatusStripLabel.Text = "Recording: ON";
            statusStrip.BackColor = SystemColors.Control;
            buttonON.FlatStyle = FlatStyle.Flat;
            buttonOFF.FlatStyle = FlatStyle.Standard;
            Recorder.StartRecordingAll();
        }

        private void Startup_CheckedChanged(object sender, EventArgs e)
        {
            // Adds or removes this program's executable path under the current user's Run key,
            // which is what starts it at sign-in.
            RegistryKey rk = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
            if (Startup.Checked)
            {
                rk.SetValue("Skype Call Recorder", Application.ExecutablePath);
            }
            else
            {
                rk.DeleteValue("Skype Call Recorder", false);
            }
            rk.Close();
        }

        private void buttonON_Click(object sender, EventArgs e)
        {
            // Guarded by the saved flag, so clicking Record while already on does not restart
            // recording.
            if (!Settings.Default.RecordingOn)
            {
                RecordON();
            }
        }

        private void buttonOFF_Click(object sender, EventArgs e)
        {
            if (Settings.Default.RecordingOn)
            {
                RecordOFF();
            }
        }

        private void FolderButton_Click(object sender, EventArgs e)
        {
            if(folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                folderTextBox.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void folderTextBox_TextChanged(object sender, EventArgs e)
        {
            // The else belongs to the inner if, so the path is only reverted after a prompt that
            // was cancelled. Reverting fires this handler again, but the text then equals the
            // saved path and nothing more happens.
            if(folderTextBox.Text != Settings.Default.MP3Path)
            if (MessageBox.Show("The path for storing mp3 files has been changed, do you want to save changes?", "Save changes?", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                Settings.Default.MP3Path = folderTextBox.Text;
                Settings.Default.Save();
            }
            else
            {
                folderTextBox.Text = Settings.Default.MP3Path;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
             int nActiveCalls = Connector.o_Skype.ActiveCalls.Count;
             MessageBox.Show(String.Format("Active calls count {0}", nActiveCalls));
             foreach (Call call in Connector.o_Skype.ActiveCalls)
                {
                    int callId = call.Id;
                    int confId = call.ConferenceId;
                    MessageBox.Show(String.Format("callid - {0}, conference id - {1} {2} ", callId, confId, call.PartnerHandle));
                }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close is cancelled and turned into hiding to the tray; other reasons,
            // such as the ApplicationExitCall raised by Application.Exit, close normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.WindowState = FormWindowState.Minimized;
                this.Hide();
            }
        }

        private void playButton_Click(object sender, EventArgs e)
        {
            // Hands the folder path to the shell, which opens it in the file browser.
            Process.Start(Settings.Default.MP3Path);
        }

        private void helpLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://vendor-site.example/skyperecorderhelp/");
        }

        private void trayIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Show before restoring the state; the state change raises Resize, which puts the
            // taskbar button back.
            this.Show();
            this.WindowState = FormWindowState.Normal;
        }

        private void Form1_Resize(object sender, EventArgs e)
        {
            // A minimized window leaves the taskbar and stays reachable through the tray icon
            // only.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.ShowInTaskbar = false;
            }
            else
            {
                this.ShowInTaskbar = true;
            }
        }

        private void Exit_Click(object sender, EventArgs e)
        {
            // Restores a hidden or minimized window first, so the fade is visible and the location
            // saved on exit is the normal one.
            if (this.WindowState != FormWindowState.Normal)
            {
                this.Show();
                this.WindowState = FormWindowState.Normal;
            }
            // 101 steps from opacity 1.0 down to 0 at 10 ms each, about one second; DoEvents lets
            // the window repaint between steps.
            for (int i = 100; i >= 0; i--)
            {
                this.Opacity = i / 100.0;
                System.Threading.Thread.Sleep(10);
                Application.DoEvents();
            }
            // Raises ApplicationExit, which runs OnApplicationExit, and closes the form with a
            // reason FormClosing does not cancel.
            Application.Exit();
        }

        private void OnApplicationExit(object sender, EventArgs e)
        {
            //Save form location
            Settings.Default.StartXYpos = this.Location;
            // The saved location is what Form1_Load restores on the next start.
            Settings.Default.Save();

            //Stop recording on application exit
            Recorder.StopRecordingAll(false);

        }

        /// <summary>
        /// Changes on the status of the attachtment to the Skype client
        /// </summary>
        public void AttachStatusChange(TAttachmentStatus Status)
        {
            // Success and Available are handled the same way: they show the recorder status and
            // load the update page once, skipping Navigate when the browser is already on it so
            // repeated events do not reload it. The strip goes red whenever recording is off or
            // the attach has failed.
            switch (Status)
            {
                case SKYPE4COMLib.TAttachmentStatus.apiAttachUnknown:
                    StatusStripLabel.Text = "Connecting status unknown";
                    statusStrip.BackColor = SystemColors.Control;
                    break;

                case SKYPE4COMLib.TAttachmentStatus.apiAttachSuccess:
                    StatusStripLabel.Text = "Connected to Skype; Recording: " + Recorder.RecorderStatus;
                    if (Convert.ToString(webBrowser1.Url) != "http://vendor-site.example/update")
                    {
                        
                        webBrowser1.Navigate("http://vendor-site.example/update");
                    }
                    if (Settings.Default.RecordingOn)
                    {
                        statusStrip.BackColor = SystemColors.Control;
                    }
                    else
                    {
                        statusStrip.BackColor = Color.Red;
                    }

                    break;

                case SKYPE4COMLib.TAttachmentStatus.apiAttachPendingAuthorization:
                    StatusStripLabel.Text = "Waiting for user authorization to connect to Skype client";
                    statusStrip.BackColor = Color.Red;
                    break;

                case SKYPE4COMLib.TAttachmentStatus.apiAttachRefused:
                    StatusStripLabel.Text = "Connection to Skype was refused, could not start recording";
                    statusStrip.BackColor = Color.Red;
                    string msg = "You have not allowed Skype Call Recorder to connect to Skype Client. To allow Skype Call Recorder to connect to Skype. Go to Skype client -> upper menu -> Tools ->Options -> Advanced -> Manage other program's access to Skype. Choose SkypeCallRecorder.exe and click Change";
                    // A modal box, so this handler does not return until the user dismisses it.
                    MessageBox.Show(msg,"Could not record Skype conversations");
                    break;

                case SKYPE4COMLib.TAttachmentStatus.apiAttachNotAvailable:
                    StatusStripLabel.Text = "Could not connect to Skype";
                    statusStrip.BackColor = Color.Red;
                    break;

                case SKYPE4COMLib.TAttachmentStatus.apiAttachAvailable:
                    StatusStripLabel.Text = "Connected to Skype; Recording: " + Recorder.RecorderStatus;
                    if (Convert.ToString(webBrowser1.Url) != "http://vendor-site.example/update")
                    {
                        webBrowser1.Navigate("http://vendor-site.example/update");
                    }
                    if (Settings.Default.RecordingOn)
                    {
                        statusStrip.BackColor = SystemColors.Control;
                    }
                    else
                    {
                        statusStrip.BackColor = Color.Red;
                    }

                    break;


                default:
                    StatusStripLabel.Text = "Connecting status unknown";
                    break;
            }
        }

        private void exitLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shares the fade and exit path of the tray menu item.
            Exit_Click(sender, e);
        }

        private void aboutLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://vendor-site.example/Skype_Call_Recorder");
        }

        private void modeMonoRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the radio losing its check and the one gaining it;
            // testing Checked makes only the newly selected one write.
            if (modeMonoRadioButton.Checked)
            {
                //open ini file
                IniFile ini = openIniFile();
                // write a string value to the Ini under the Section 
                ini.IniWriteValue("Lame Config", "nMode", "3");
            }
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Resolves MP3Recorder.ini in the folder of the executing assembly, not the working
        /// folder; each call returns a new IniFile for that path.
        /// </summary>
        private IniFile openIniFile()
        {
               // Open the file, first of all ;-)
                    // Get executable path
                    string executableFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    // Create the ini file path

                    string confFile = Path.Combine(executableFolder, "MP3Recorder.ini");
                    return new IniFile(confFile);
        }

        private void modeStereoRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Writes 0, the stereo value from the table in Form1_Load.
            if (modeStereoRadioButton.Checked)
            {
                //open ini file
                IniFile ini = openIniFile();
                // write a string value to the Ini under the Section 
                ini.IniWriteValue("Lame Config", "nMode", "0");
            }
        }

        private void modeJointStereoRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Writes 1, the joint stereo value from the table in Form1_Load.
            if (modeJointStereoRadioButton.Checked)
            {
                //open ini file
                IniFile ini = openIniFile();
                // write a string value to the Ini under the Section 
                ini.IniWriteValue("Lame Config", "nMode", "1");
            }
        }

        private void bit32RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Stores the bitrate as the text of the selected number; Form1_Load parses it back
            // with int.Parse.
            if (bit32RadioButton.Checked)
            {
                //open ini file
                IniFile ini = openIniFile();
                // write a string value to the Ini under the Section 
                ini.IniWriteValue("Lame Config", "dwBitrate", "32");
            }
        }

        private void bit64RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // 64 is also the value Form1_Load falls back to for an unrecognised bitrate.
            if (bit64RadioButton.Checked)
            {
                //open ini file
                IniFile ini = openIniFile();
                // write a string value to the Ini under the Section 
                ini.IniWriteValue("Lame Config", "dwBitrate", "64");
            }
        }

        private void bit128RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // As with the other radios, only the newly checked button writes its value.
            if (bit128RadioButton.Checked)
            {
                //open ini file
                IniFile ini = openIniFile();
                // write a string value to the Ini under the Section 
                ini.IniWriteValue("Lame Config", "dwBitrate", "128");
            }
        }

    }
}
