using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Ini;
using SKYPE4COMLib;
using nsSkypeConnector;
using nsRecorder;
using SkypeSoho.Properties;

namespace SkypeSoho
{
     partial class Form1
    {
         private System.ComponentModel.IContainer components;
         private System.Windows.Forms.StatusStrip statusStrip;
         private System.Windows.Forms.ToolStripStatusLabel StatusStripLabel;
         private System.Windows.Forms.NotifyIcon trayIcon;
         private System.Windows.Forms.Panel panel1;
         private System.Windows.Forms.GroupBox groupBox1;
         private System.Windows.Forms.CheckBox Startup;
         private System.Windows.Forms.Button buttonOFF;
         private System.Windows.Forms.Button buttonON;
         private System.Windows.Forms.ToolTip toolTip1;
         private System.Windows.Forms.Label label1;
         private System.Windows.Forms.TextBox folderTextBox;
         private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
         private System.Windows.Forms.Button FolderButton;
         private System.Windows.Forms.Button playButton;
         private System.Windows.Forms.LinkLabel helpLinkLabel;
         private System.Windows.Forms.ContextMenuStrip trayIconContextMenu;
         private System.Windows.Forms.ToolStripMenuItem Exit;
         private System.Windows.Forms.LinkLabel exitLinkLabel;
         private System.Windows.Forms.LinkLabel aboutLinkLabel;
         private System.Windows.Forms.WebBrowser webBrowser1;
         private System.Windows.Forms.GroupBox groupBox2;
         private System.Windows.Forms.RadioButton modeMonoRadioButton;
         private System.Windows.Forms.RadioButton modeJointStereoRadioButton;
         private System.Windows.Forms.RadioButton modeStereoRadioButton;
         private System.Windows.Forms.GroupBox groupBox3;
         private System.Windows.Forms.RadioButton bit128RadioButton;
         private System.Windows.Forms.RadioButton bit64RadioButton;
         private System.Windows.Forms.RadioButton bit32RadioButton;
         private System.Windows.Forms.Label label2;

         protected override void Dispose(bool disposing)
         {
             if (disposing && (components != null))
             {
                 components.Dispose();
             }
             base.Dispose(disposing);
         }

         private void InitializeComponent()
         {
             this.components = new System.ComponentModel.Container();
             System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
             this.statusStrip = new System.Windows.Forms.StatusStrip();
             this.StatusStripLabel = new System.Windows.Forms.ToolStripStatusLabel();
             this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
             this.trayIconContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
             this.Exit = new System.Windows.Forms.ToolStripMenuItem();
             this.panel1 = new System.Windows.Forms.Panel();
             this.webBrowser1 = new System.Windows.Forms.WebBrowser();
             this.aboutLinkLabel = new System.Windows.Forms.LinkLabel();
             this.exitLinkLabel = new System.Windows.Forms.LinkLabel();
             this.helpLinkLabel = new System.Windows.Forms.LinkLabel();
             this.playButton = new System.Windows.Forms.Button();
             this.buttonOFF = new System.Windows.Forms.Button();
             this.buttonON = new System.Windows.Forms.Button();
             this.groupBox1 = new System.Windows.Forms.GroupBox();
             this.label2 = new System.Windows.Forms.Label();
             this.groupBox3 = new System.Windows.Forms.GroupBox();
             this.bit128RadioButton = new System.Windows.Forms.RadioButton();
             this.bit64RadioButton = new System.Windows.Forms.RadioButton();
             this.bit32RadioButton = new System.Windows.Forms.RadioButton();
             this.FolderButton = new System.Windows.Forms.Button();
             this.groupBox2 = new System.Windows.Forms.GroupBox();
             this.modeJointStereoRadioButton = new System.Windows.Forms.RadioButton();
             this.modeStereoRadioButton = new System.Windows.Forms.RadioButton();
             this.modeMonoRadioButton = new System.Windows.Forms.RadioButton();
             this.label1 = new System.Windows.Forms.Label();
             this.folderTextBox = new System.Windows.Forms.TextBox();
             this.Startup = new System.Windows.Forms.CheckBox();
             this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
             this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
             this.statusStrip.SuspendLayout();
             this.trayIconContextMenu.SuspendLayout();
             this.panel1.SuspendLayout();
             this.groupBox1.SuspendLayout();
             this.groupBox3.SuspendLayout();
             this.groupBox2.SuspendLayout();
             this.SuspendLayout();
             // 
             // statusStrip
             // 
             this.statusStrip.Font = new System.Drawing.Font("Tahoma", 7.836734F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
             this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusStripLabel});
             this.statusStrip.Location = new System.Drawing.Point(0, 179);
             this.statusStrip.Name = "statusStrip";
             this.statusStrip.Padding = new System.Windows.Forms.Padding(1, 0, 13, 0);
             this.statusStrip.Size = new System.Drawing.Size(543, 22);
             this.statusStrip.TabIndex = 3;
             this.statusStrip.Text = "statusStrip1";
             // 
             // StatusStripLabel
             // 
             this.StatusStripLabel.Name = "StatusStripLabel";
             this.StatusStripLabel.Size = new System.Drawing.Size(27, 17);
             this.StatusStripLabel.Text = "OFF";
             // 
             // trayIcon
             // 
             this.trayIcon.BalloonTipTitle = "SkypeCallRecorder";
             this.trayIcon.ContextMenuStrip = this.trayIconContextMenu;
             this.trayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("trayIcon.Icon")));
             this.trayIcon.Text = "SkypeCallRecorder";
             this.trayIcon.Visible = true;
             this.trayIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.trayIcon_MouseDoubleClick);
             // 
             // trayIconContextMenu
             // 
             this.trayIconContextMenu.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
             this.trayIconContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Exit});
             this.trayIconContextMenu.Name = "trayIconContextMenu";
             this.trayIconContextMenu.Size = new System.Drawing.Size(221, 26);
             // 
             // Exit
             // 
             this.Exit.Name = "Exit";
             this.Exit.Size = new System.Drawing.Size(220, 22);
             this.Exit.Text = "Exit SkypeCallRecorder";
             this.Exit.Click += new System.EventHandler(this.Exit_Click);
             // 
             // panel1
             // 
             this.panel1.Controls.Add(this.webBrowser1);
             this.panel1.Controls.Add(this.aboutLinkLabel);
             this.panel1.Controls.Add(this.exitLinkLabel);
             this.panel1.Controls.Add(this.helpLinkLabel);
             this.panel1.Controls.Add(this.playButton);
             this.panel1.Controls.Add(this.buttonOFF);
             this.panel1.Controls.Add(this.buttonON);
             this.panel1.Controls.Add(this.groupBox1);
             this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
             this.panel1.Location = new System.Drawing.Point(0, 0);
             this.panel1.Name = "panel1";
             this.panel1.Size = new System.Drawing.Size(543, 185);
             this.panel1.TabIndex = 8;
             // 
             // webBrowser1
             // 
             this.webBrowser1.CausesValidation = false;
             this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
             this.webBrowser1.Location = new System.Drawing.Point(202, 5);
             this.webBrowser1.MaximumSize = new System.Drawing.Size(280, 60);
             this.webBrowser1.MinimumSize = new System.Drawing.Size(280, 60);
             this.webBrowser1.Name = "webBrowser1";
             this.webBrowser1.ScrollBarsEnabled = false;
             this.webBrowser1.Size = new System.Drawing.Size(280, 60);
             this.webBrowser1.TabIndex = 16;
             this.webBrowser1.Url = new System.Uri("", System.UriKind.Relative);
             // 
             // aboutLinkLabel
             // 
             this.aboutLinkLabel.AutoSize = true;
             this.aboutLinkLabel.Location = new System.Drawing.Point(499, 47);
             this.aboutLinkLabel.Name = "aboutLinkLabel";
             this.aboutLinkLabel.Size = new System.Drawing.Size(35, 13);
             this.aboutLinkLabel.TabIndex = 7;
             this.aboutLinkLabel.TabStop = true;
             this.aboutLinkLabel.Text = "About";
             this.aboutLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.aboutLinkLabel_LinkClicked);
             // 
             // exitLinkLabel
             // 
             this.exitLinkLabel.AutoSize = true;
             this.exitLinkLabel.Location = new System.Drawing.Point(510, 5);
             this.exitLinkLabel.Name = "exitLinkLabel";
             this.exitLinkLabel.Size = new System.Drawing.Size(24, 13);
             this.exitLinkLabel.TabIndex = 5;
             this.exitLinkLabel.TabStop = true;
             this.exitLinkLabel.Text = "Exit";
             this.exitLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.exitLinkLabel_LinkClicked);
             // 
             // helpLinkLabel
             // 
             this.helpLinkLabel.AutoSize = true;
             this.helpLinkLabel.Location = new System.Drawing.Point(506, 26);
             this.helpLinkLabel.Name = "helpLinkLabel";
             this.helpLinkLabel.Size = new System.Drawing.Size(28, 13);
             this.helpLinkLabel.TabIndex = 6;
             this.helpLinkLabel.TabStop = true;
             this.helpLinkLabel.Text = "Help";
             this.helpLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.helpLinkLabel_LinkClicked);
             // 
             // playButton
             // 
             this.playButton.Image = global::SkypeSoho.Properties.Resources.play48;
             this.playButton.Location = new System.Drawing.Point(132, 5);
             this.playButton.Name = "playButton";
             this.playButton.Size = new System.Drawing.Size(55, 55);
             this.playButton.TabIndex = 2;
             this.toolTip1.SetToolTip(this.playButton, "Open records folder");
             this.playButton.UseVisualStyleBackColor = true;
             this.playButton.Click += new System.EventHandler(this.playButton_Click);
             // 
             // buttonOFF
             // 
             this.buttonOFF.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
             this.buttonOFF.FlatAppearance.BorderSize = 2;
             this.buttonOFF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
             this.buttonOFF.Image = global::SkypeSoho.Properties.Resources.stop48;
             this.buttonOFF.Location = new System.Drawing.Point(69, 5);
             this.buttonOFF.Name = "buttonOFF";
             this.buttonOFF.Size = new System.Drawing.Size(55, 55);
             this.buttonOFF.TabIndex = 1;
             this.toolTip1.SetToolTip(this.buttonOFF, "Turn off recording");
             this.buttonOFF.UseVisualStyleBackColor = true;
             this.buttonOFF.Click += new System.EventHandler(this.buttonOFF_Click);
             // 
             // buttonON
             // 
             this.buttonON.BackColor = System.Drawing.SystemColors.Control;
             this.buttonON.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
             this.buttonON.FlatAppearance.BorderSize = 2;
             this.buttonON.Image = global::SkypeSoho.Properties.Resources.record48;
             this.buttonON.Location = new System.Drawing.Point(9, 5);
             this.buttonON.Margin = new System.Windows.Forms.Padding(2);
             this.buttonON.Name = "buttonON";
             this.buttonON.Size = new System.Drawing.Size(55, 55);
             this.buttonON.TabIndex = 0;
             this.toolTip1.SetToolTip(this.buttonON, "Turn on recording");
             this.buttonON.UseVisualStyleBackColor = false;
             this.buttonON.Click += new System.EventHandler(this.buttonON_Click);
             // 
             // groupBox1
             // 
             this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
             this.groupBox1.Controls.Add(this.label2);
             this.groupBox1.Controls.Add(this.groupBox3);
             this.groupBox1.Controls.Add(this.FolderButton);
             this.groupBox1.Controls.Add(this.groupBox2);
             this.groupBox1.Controls.Add(this.label1);
             this.groupBox1.Controls.Add(this.folderTextBox);
             this.groupBox1.Controls.Add(this.Startup);
             this.groupBox1.Location = new System.Drawing.Point(3, 66);
             this.groupBox1.Name = "groupBox1";
             this.groupBox1.Size = new System.Drawing.Size(537, 112);
             this.groupBox1.TabIndex = 8;
             this.groupBox1.TabStop = false;
             this.groupBox1.Text = "Settings";
             // 
             // label2
             // 
             this.label2.AutoSize = true;
             this.label2.Location = new System.Drawing.Point(19, 88);
             this.label2.Name = "label2";
             this.label2.Size = new System.Drawing.Size(96, 13);
             this.label2.TabIndex = 11;
             this.label2.Text = "at Windows startup";
             // 
             // groupBox3
             // 
             this.groupBox3.Controls.Add(this.bit128RadioButton);
             this.groupBox3.Controls.Add(this.bit64RadioButton);
             this.groupBox3.Controls.Add(this.bit32RadioButton);
             this.groupBox3.Location = new System.Drawing.Point(349, 63);
             this.groupBox3.Name = "groupBox3";
             this.groupBox3.Size = new System.Drawing.Size(175, 43);
             this.groupBox3.TabIndex = 10;
             this.groupBox3.TabStop = false;
             this.groupBox3.Text = "Recording BitRate";
             // 
             // bit128RadioButton
             // 
             this.bit128RadioButton.AutoSize = true;
             this.bit128RadioButton.Location = new System.Drawing.Point(125, 17);
             this.bit128RadioButton.Name = "bit128RadioButton";
             this.bit128RadioButton.Size = new System.Drawing.Size(43, 17);
             this.bit128RadioButton.TabIndex = 2;
             this.bit128RadioButton.TabStop = true;
             this.bit128RadioButton.Text = "128";
             this.bit128RadioButton.UseVisualStyleBackColor = true;
             this.bit128RadioButton.CheckedChanged += new System.EventHandler(this.bit128RadioButton_CheckedChanged);
             // 
             // bit64RadioButton
             // 
             this.bit64RadioButton.AutoSize = true;
             this.bit64RadioButton.Location = new System.Drawing.Point(71, 17);
             this.bit64RadioButton.Name = "bit64RadioButton";
             this.bit64RadioButton.Size = new System.Drawing.Size(37, 17);
             this.bit64RadioButton.TabIndex = 1;
             this.bit64RadioButton.TabStop = true;
             this.bit64RadioButton.Text = "64";
             this.bit64RadioButton.UseVisualStyleBackColor = true;
             this.bit64RadioButton.CheckedChanged += new System.EventHandler(this.bit64RadioButton_CheckedChanged);
             // 
             // bit32RadioButton
             // 
             this.bit32RadioButton.AutoSize = true;
             this.bit32RadioButton.Location = new System.Drawing.Point(14, 17);
             this.bit32RadioButton.Name = "bit32RadioButton";
             this.bit32RadioButton.Size = new System.Drawing.Size(37, 17);
             this.bit32RadioButton.TabIndex = 0;
             this.bit32RadioButton.TabStop = true;
             this.bit32RadioButton.Text = "32";
             this.bit32RadioButton.UseVisualStyleBackColor = true;
             this.bit32RadioButton.CheckedChanged += new System.EventHandler(this.bit32RadioButton_CheckedChanged);
             // 
             // FolderButton
             // 
             this.FolderButton.Image = global::SkypeSoho.Properties.Resources.folder16;
             this.FolderButton.Location = new System.Drawing.Point(6, 39);
             this.FolderButton.Name = "FolderButton";
             this.FolderButton.Size = new System.Drawing.Size(23, 23);
             this.FolderButton.TabIndex = 9;
             this.toolTip1.SetToolTip(this.FolderButton, "Change folder to store mp3-audio files");
             this.FolderButton.UseVisualStyleBackColor = true;
             this.FolderButton.Click += new System.EventHandler(this.FolderButton_Click);
             // 
             // groupBox2
             // 
             this.groupBox2.Controls.Add(this.modeJointStereoRadioButton);
             this.groupBox2.Controls.Add(this.modeStereoRadioButton);
             this.groupBox2.Controls.Add(this.modeMonoRadioButton);
             this.groupBox2.Location = new System.Drawing.Point(122, 63);
             this.groupBox2.Name = "groupBox2";
             this.groupBox2.Size = new System.Drawing.Size(215, 43);
             this.groupBox2.TabIndex = 9;
             this.groupBox2.TabStop = false;
             this.groupBox2.Text = "Recording mode";
             // 
             // modeJointStereoRadioButton
             // 
             this.modeJointStereoRadioButton.AutoSize = true;
             this.modeJointStereoRadioButton.Location = new System.Drawing.Point(130, 17);
             this.modeJointStereoRadioButton.Name = "modeJointStereoRadioButton";
             this.modeJointStereoRadioButton.Size = new System.Drawing.Size(81, 17);
             this.modeJointStereoRadioButton.TabIndex = 2;
             this.modeJointStereoRadioButton.TabStop = true;
             this.modeJointStereoRadioButton.Text = "Joint Stereo";
             this.modeJointStereoRadioButton.UseVisualStyleBackColor = true;
             this.modeJointStereoRadioButton.CheckedChanged += new System.EventHandler(this.modeJointStereoRadioButton_CheckedChanged);
             // 
             // modeStereoRadioButton
             // 
             this.modeStereoRadioButton.AutoSize = true;
             this.modeStereoRadioButton.Location = new System.Drawing.Point(68, 17);
             this.modeStereoRadioButton.Name = "modeStereoRadioButton";
             this.modeStereoRadioButton.Size = new System.Drawing.Size(56, 17);
             this.modeStereoRadioButton.TabIndex = 1;
             this.modeStereoRadioButton.TabStop = true;
             this.modeStereoRadioButton.Text = "Stereo";
             this.modeStereoRadioButton.UseVisualStyleBackColor = true;
             this.modeStereoRadioButton.CheckedChanged += new System.EventHandler(this.modeStereoRadioButton_CheckedChanged);
             // 
             // modeMonoRadioButton
             // 
             this.modeMonoRadioButton.AutoSize = true;
             this.modeMonoRadioButton.Location = new System.Drawing.Point(6, 17);
             this.modeMonoRadioButton.Name = "modeMonoRadioButton";
             this.modeMonoRadioButton.Size = new System.Drawing.Size(52, 17);
             this.modeMonoRadioButton.TabIndex = 0;
             this.modeMonoRadioButton.TabStop = true;
             this.modeMonoRadioButton.Text = "Mono";
             this.modeMonoRadioButton.UseVisualStyleBackColor = true;
             this.modeMonoRadioButton.CheckedChanged += new System.EventHandler(this.modeMonoRadioButton_CheckedChanged);
             // 
             // label1
             // 
             this.label1.AutoSize = true;
             this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.857142F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
             this.label1.Location = new System.Drawing.Point(7, 19);
             this.label1.Name = "label1";
             this.label1.Size = new System.Drawing.Size(172, 13);
             this.label1.TabIndex = 8;
             this.label1.Text = "Folder to store skype conversations";
             // 
             // folderTextBox
             // 
             this.folderTextBox.Location = new System.Drawing.Point(6, 39);
             this.folderTextBox.Name = "folderTextBox";
             this.folderTextBox.ReadOnly = true;
             this.folderTextBox.Size = new System.Drawing.Size(511, 18);
             this.folderTextBox.TabIndex = 3;
             this.toolTip1.SetToolTip(this.folderTextBox, "Folder to save mp3-audio recordings of your skype conversations.");
             this.folderTextBox.TextChanged += new System.EventHandler(this.folderTextBox_TextChanged);
             // 
             // Startup
             // 
             this.Startup.AutoSize = true;
             this.Startup.Checked = true;
             this.Startup.CheckState = System.Windows.Forms.CheckState.Checked;
             this.Startup.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.857142F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
             this.Startup.Location = new System.Drawing.Point(6, 74);
             this.Startup.Name = "Startup";
             this.Startup.Size = new System.Drawing.Size(109, 17);
             this.Startup.TabIndex = 4;
             this.Startup.Text = "start automatically";
             this.toolTip1.SetToolTip(this.Startup, "Recorder will start automaticly on Windows startup if the box is checked");
             this.Startup.UseVisualStyleBackColor = true;
             this.Startup.CheckedChanged += new System.EventHandler(this.Startup_CheckedChanged);
             // 
             // Form1
             // 
             this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
             this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
             this.ClientSize = new System.Drawing.Size(543, 201);
             this.Controls.Add(this.panel1);
             this.Controls.Add(this.statusStrip);
             this.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.857142F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
             this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
             this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
             this.Margin = new System.Windows.Forms.Padding(2);
             this.MaximizeBox = false;
             this.MaximumSize = new System.Drawing.Size(549, 228);
             this.MinimumSize = new System.Drawing.Size(549, 228);
             this.Name = "Form1";
             this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
             this.Text = "Skype Call Recorder";
             this.Load += new System.EventHandler(this.Form1_Load);
             this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
             this.Resize += new System.EventHandler(this.Form1_Resize);
             this.statusStrip.ResumeLayout(false);
             this.statusStrip.PerformLayout();
             this.trayIconContextMenu.ResumeLayout(false);
             this.panel1.ResumeLayout(false);
             this.panel1.PerformLayout();
             this.groupBox1.ResumeLayout(false);
             this.groupBox1.PerformLayout();
             this.groupBox3.ResumeLayout(false);
             this.groupBox3.PerformLayout();
             this.groupBox2.ResumeLayout(false);
             this.groupBox2.PerformLayout();
             this.ResumeLayout(false);
             this.PerformLayout();

         }
    }
}
