/*
 * A WinForms window that remote-controls a media player through an ICommunicationControl. Buttons
 * and menu items forward requests to that controller: connect, play, pause, stop, open file, open
 * left/right files, and full screen. Replies raise NewCommandReceived, and CommandReceived parses
 * them into labels and the cached play state, position and duration. UpdateButtonState derives
 * every button's Enabled flag from the connection and play state, and it runs after each
 * connection change or received command. A timer asks for the media position on every tick. Window
 * placement and the first connection entry are loaded in the constructor and written back in Exit,
 * which sets closing so that FormClosing does not start the exit path again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using CyreLia.DepthQPlayerController.Model;
using CyreLia.DepthQPlayerController.Model.Communication;
using CyreLia.DepthQPlayerController.Model.Gui;
using CyreLia.DepthQPlayerController.Model.PlayerState;
using CyreLia.DepthQPlayerController.Controller;
using CyreLia.DepthQPlayerController.Controller.Communication;

namespace CyreLia.DepthQPlayerController.View
{
	public class MainForm : Form, IView, IGUIInvoke
	{
		#region Form generated code - not meant to be used directly

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupControl1;
		private System.Windows.Forms.Label connectionStateLC;
		private System.Windows.Forms.Button disconnectSB;
		private System.Windows.Forms.Label portLC;
		private System.Windows.Forms.Label iPLC;
		private System.Windows.Forms.Button connectSB;
		private System.Windows.Forms.NumericUpDown portSE;
		private System.Windows.Forms.TextBox iPTE;
		private System.Windows.Forms.GroupBox groupControl2;
		private System.Windows.Forms.Button stopSB;
		private System.Windows.Forms.Button pauseSB;
		private System.Windows.Forms.Button playSB;
		private System.Windows.Forms.Label playStateLC;
		private System.Windows.Forms.GroupBox groupControl3;
		private System.Windows.Forms.Button openFileSB;
		private System.Windows.Forms.Label currentlyPlayingLC;
		private System.Windows.Forms.TextBox fileNameTE;
		private System.Windows.Forms.Label labelControl1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem aboutMI;
		private System.Windows.Forms.MenuItem exitMI;
		private System.Windows.Forms.Button executeOpenFileSB;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button fullScreenSB;
		private System.Windows.Forms.Label fullScreenLC;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label positionDurationLB;
		private System.Windows.Forms.Timer positionTimer;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TextBox rightFileNameTB;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button openRightFileBT;
		private System.Windows.Forms.Button executeOpenLRFilesBT;
		private System.Windows.Forms.TextBox leftFileNameTB;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button openLeftFileBT;
		private System.Windows.Forms.RadioButton noAudioRB;
		private System.Windows.Forms.RadioButton rightAudioRB;
		private System.Windows.Forms.RadioButton leftAudioRB;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the main menu and the position timer created in InitializeComponent,
			// so disposing it also releases the timer.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.groupControl1 = new System.Windows.Forms.GroupBox();
			this.connectionStateLC = new System.Windows.Forms.Label();
			this.disconnectSB = new System.Windows.Forms.Button();
			this.portLC = new System.Windows.Forms.Label();
			this.iPLC = new System.Windows.Forms.Label();
			this.connectSB = new System.Windows.Forms.Button();
			this.portSE = new System.Windows.Forms.NumericUpDown();
			this.iPTE = new System.Windows.Forms.TextBox();
			this.groupControl2 = new System.Windows.Forms.GroupBox();
			this.stopSB = new System.Windows.Forms.Button();
			this.pauseSB = new System.Windows.Forms.Button();
			this.playSB = new System.Windows.Forms.Button();
			this.playStateLC = new System.Windows.Forms.Label();
			this.groupControl3 = new System.Windows.Forms.GroupBox();
			this.currentlyPlayingLC = new System.Windows.Forms.Label();
			this.executeOpenFileSB = new System.Windows.Forms.Button();
			this.fileNameTE = new System.Windows.Forms.TextBox();
			this.labelControl1 = new System.Windows.Forms.Label();
			this.openFileSB = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.exitMI = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.aboutMI = new System.Windows.Forms.MenuItem();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.fullScreenSB = new System.Windows.Forms.Button();
			this.fullScreenLC = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.positionDurationLB = new System.Windows.Forms.Label();
			this.positionTimer = new System.Windows.Forms.Timer(this.components);
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.noAudioRB = new System.Windows.Forms.RadioButton();
			this.rightAudioRB = new System.Windows.Forms.RadioButton();
			this.leftAudioRB = new System.Windows.Forms.RadioButton();
			this.rightFileNameTB = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.openRightFileBT = new System.Windows.Forms.Button();
			this.executeOpenLRFilesBT = new System.Windows.Forms.Button();
			this.leftFileNameTB = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.openLeftFileBT = new System.Windows.Forms.Button();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.portSE)).BeginInit();
			this.groupControl2.SuspendLayout();
			this.groupControl3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.connectionStateLC);
			this.groupControl1.Controls.Add(this.disconnectSB);
			this.groupControl1.Controls.Add(this.portLC);
			this.groupControl1.Controls.Add(this.iPLC);
			this.groupControl1.Controls.Add(this.connectSB);
			this.groupControl1.Controls.Add(this.portSE);
			this.groupControl1.Controls.Add(this.iPTE);
			this.groupControl1.Location = new System.Drawing.Point(12, 12);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(199, 200);
			this.groupControl1.TabIndex = 111;
			this.groupControl1.TabStop = false;
			this.groupControl1.Text = "Communicate with DepthQ Player on:";
			// 
			// connectionStateLC
			// 
			this.connectionStateLC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.connectionStateLC.Location = new System.Drawing.Point(4, 118);
			this.connectionStateLC.Name = "connectionStateLC";
			this.connectionStateLC.Size = new System.Drawing.Size(190, 15);
			this.connectionStateLC.TabIndex = 33;
			this.connectionStateLC.Text = "-";
			this.connectionStateLC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// disconnectSB
			// 
			this.disconnectSB.Location = new System.Drawing.Point(6, 168);
			this.disconnectSB.Name = "disconnectSB";
			this.disconnectSB.Size = new System.Drawing.Size(188, 23);
			this.disconnectSB.TabIndex = 5;
			this.disconnectSB.Text = "Disconnect";
			this.disconnectSB.Click += new System.EventHandler(this.disconnectSB_Click);
			// 
			// portLC
			// 
			this.portLC.Location = new System.Drawing.Point(63, 72);
			this.portLC.Name = "portLC";
			this.portLC.Size = new System.Drawing.Size(33, 13);
			this.portLC.TabIndex = 32;
			this.portLC.Text = "Port:";
			// 
			// iPLC
			// 
			this.iPLC.Location = new System.Drawing.Point(6, 27);
			this.iPLC.Name = "iPLC";
			this.iPLC.Size = new System.Drawing.Size(90, 13);
			this.iPLC.TabIndex = 29;
			this.iPLC.Text = "IP address:";
			// 
			// connectSB
			// 
			this.connectSB.Location = new System.Drawing.Point(6, 139);
			this.connectSB.Name = "connectSB";
			this.connectSB.Size = new System.Drawing.Size(188, 23);
			this.connectSB.TabIndex = 4;
			this.connectSB.Text = "Connect";
			this.connectSB.Click += new System.EventHandler(this.connectSB_Click);
			// 
			// portSE
			// 
			this.portSE.Location = new System.Drawing.Point(102, 69);
			this.portSE.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.portSE.Name = "portSE";
			this.portSE.Size = new System.Drawing.Size(92, 20);
			this.portSE.TabIndex = 2;
			this.portSE.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.portSE.Value = new decimal(new int[] {
            10011,
            0,
            0,
            0});
			// 
			// iPTE
			// 
			this.iPTE.Location = new System.Drawing.Point(6, 43);
			this.iPTE.Name = "iPTE";
			this.iPTE.Size = new System.Drawing.Size(188, 20);
			this.iPTE.TabIndex = 0;
			this.iPTE.Text = "127.0.0.1";
			this.iPTE.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// groupControl2
			// 
			this.groupControl2.Controls.Add(this.stopSB);
			this.groupControl2.Controls.Add(this.pauseSB);
			this.groupControl2.Controls.Add(this.playSB);
			this.groupControl2.Controls.Add(this.playStateLC);
			this.groupControl2.Location = new System.Drawing.Point(217, 12);
			this.groupControl2.Name = "groupControl2";
			this.groupControl2.Size = new System.Drawing.Size(213, 79);
			this.groupControl2.TabIndex = 116;
			this.groupControl2.TabStop = false;
			this.groupControl2.Text = "Playing State:";
			// 
			// stopSB
			// 
			this.stopSB.Location = new System.Drawing.Point(143, 46);
			this.stopSB.Name = "stopSB";
			this.stopSB.Size = new System.Drawing.Size(62, 23);
			this.stopSB.TabIndex = 37;
			this.stopSB.Text = "Stop";
			this.stopSB.Click += new System.EventHandler(this.stopSB_Click);
			// 
			// pauseSB
			// 
			this.pauseSB.Location = new System.Drawing.Point(75, 46);
			this.pauseSB.Name = "pauseSB";
			this.pauseSB.Size = new System.Drawing.Size(62, 23);
			this.pauseSB.TabIndex = 36;
			this.pauseSB.Text = "Pause";
			this.pauseSB.Click += new System.EventHandler(this.pauseSB_Click);
			// 
			// playSB
			// 
			this.playSB.Location = new System.Drawing.Point(7, 46);
			this.playSB.Name = "playSB";
			this.playSB.Size = new System.Drawing.Size(62, 23);
			this.playSB.TabIndex = 35;
			this.playSB.Text = "Play";
			this.playSB.Click += new System.EventHandler(this.playSB_Click);
			// 
			// playStateLC
			// 
			this.playStateLC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.playStateLC.Location = new System.Drawing.Point(4, 25);
			this.playStateLC.Name = "playStateLC";
			this.playStateLC.Size = new System.Drawing.Size(200, 15);
			this.playStateLC.TabIndex = 34;
			this.playStateLC.Text = "-";
			this.playStateLC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupControl3
			// 
			this.groupControl3.Controls.Add(this.currentlyPlayingLC);
			this.groupControl3.Controls.Add(this.executeOpenFileSB);
			this.groupControl3.Controls.Add(this.fileNameTE);
			this.groupControl3.Controls.Add(this.labelControl1);
			this.groupControl3.Controls.Add(this.openFileSB);
			this.groupControl3.Location = new System.Drawing.Point(12, 218);
			this.groupControl3.Name = "groupControl3";
			this.groupControl3.Size = new System.Drawing.Size(442, 147);
			this.groupControl3.TabIndex = 117;
			this.groupControl3.TabStop = false;
			this.groupControl3.Text = "Playing:";
			// 
			// currentlyPlayingLC
			// 
			this.currentlyPlayingLC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.currentlyPlayingLC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.currentlyPlayingLC.Location = new System.Drawing.Point(6, 26);
			this.currentlyPlayingLC.MaximumSize = new System.Drawing.Size(431, 60);
			this.currentlyPlayingLC.Name = "currentlyPlayingLC";
			this.currentlyPlayingLC.Size = new System.Drawing.Size(431, 60);
			this.currentlyPlayingLC.TabIndex = 34;
			this.currentlyPlayingLC.Text = "-";
			this.currentlyPlayingLC.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.currentlyPlayingLC.Paint += new System.Windows.Forms.PaintEventHandler(this.currentlyPlayingLC_Paint);
			// 
			// executeOpenFileSB
			// 
			this.executeOpenFileSB.Location = new System.Drawing.Point(334, 118);
			this.executeOpenFileSB.Name = "executeOpenFileSB";
			this.executeOpenFileSB.Size = new System.Drawing.Size(103, 23);
			this.executeOpenFileSB.TabIndex = 41;
			this.executeOpenFileSB.Text = "Execute Open File";
			this.executeOpenFileSB.Click += new System.EventHandler(this.executeOpenFileSB_Click);
			// 
			// fileNameTE
			// 
			this.fileNameTE.Location = new System.Drawing.Point(43, 92);
			this.fileNameTE.Name = "fileNameTE";
			this.fileNameTE.Size = new System.Drawing.Size(394, 20);
			this.fileNameTE.TabIndex = 40;
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(6, 95);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(31, 13);
			this.labelControl1.TabIndex = 39;
			this.labelControl1.Text = "File:";
			// 
			// openFileSB
			// 
			this.openFileSB.Location = new System.Drawing.Point(244, 118);
			this.openFileSB.Name = "openFileSB";
			this.openFileSB.Size = new System.Drawing.Size(84, 23);
			this.openFileSB.TabIndex = 38;
			this.openFileSB.Text = "Set File ...";
			this.openFileSB.Click += new System.EventHandler(this.openFileSB_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem2});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.exitMI});
			this.menuItem1.Text = "File";
			// 
			// exitMI
			// 
			this.exitMI.Index = 0;
			this.exitMI.Text = "Exit";
			this.exitMI.Click += new System.EventHandler(this.exitMI_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.aboutMI});
			this.menuItem2.Text = "Help";
			// 
			// aboutMI
			// 
			this.aboutMI.Index = 0;
			this.aboutMI.Text = "About ...";
			this.aboutMI.Click += new System.EventHandler(this.aboutMI_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.fullScreenSB);
			this.groupBox1.Controls.Add(this.fullScreenLC);
			this.groupBox1.Location = new System.Drawing.Point(217, 97);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(213, 66);
			this.groupBox1.TabIndex = 117;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Full Screen:";
			// 
			// fullScreenSB
			// 
			this.fullScreenSB.Location = new System.Drawing.Point(10, 34);
			this.fullScreenSB.Name = "fullScreenSB";
			this.fullScreenSB.Size = new System.Drawing.Size(197, 23);
			this.fullScreenSB.TabIndex = 35;
			this.fullScreenSB.Text = "Toggle Full Screen";
			this.fullScreenSB.Click += new System.EventHandler(this.fullScreenSB_Click);
			// 
			// fullScreenLC
			// 
			this.fullScreenLC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.fullScreenLC.Location = new System.Drawing.Point(5, 16);
			this.fullScreenLC.Name = "fullScreenLC";
			this.fullScreenLC.Size = new System.Drawing.Size(200, 15);
			this.fullScreenLC.TabIndex = 34;
			this.fullScreenLC.Text = "-";
			this.fullScreenLC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.positionDurationLB);
			this.groupBox2.Location = new System.Drawing.Point(217, 169);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(213, 43);
			this.groupBox2.TabIndex = 118;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Movie Position/Duration:";
			// 
			// positionDurationLB
			// 
			this.positionDurationLB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.positionDurationLB.Location = new System.Drawing.Point(5, 16);
			this.positionDurationLB.Name = "positionDurationLB";
			this.positionDurationLB.Size = new System.Drawing.Size(200, 15);
			this.positionDurationLB.TabIndex = 34;
			this.positionDurationLB.Text = "-";
			this.positionDurationLB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// positionTimer
			// 
			this.positionTimer.Tick += new System.EventHandler(this.positionTimer_Tick);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.noAudioRB);
			this.groupBox3.Controls.Add(this.rightAudioRB);
			this.groupBox3.Controls.Add(this.leftAudioRB);
			this.groupBox3.Controls.Add(this.rightFileNameTB);
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Controls.Add(this.openRightFileBT);
			this.groupBox3.Controls.Add(this.executeOpenLRFilesBT);
			this.groupBox3.Controls.Add(this.leftFileNameTB);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Controls.Add(this.openLeftFileBT);
			this.groupBox3.Location = new System.Drawing.Point(12, 371);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(442, 156);
			this.groupBox3.TabIndex = 118;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Playing L/R File:";
			// 
			// noAudioRB
			// 
			this.noAudioRB.AutoSize = true;
			this.noAudioRB.Location = new System.Drawing.Point(9, 128);
			this.noAudioRB.Name = "noAudioRB";
			this.noAudioRB.Size = new System.Drawing.Size(69, 17);
			this.noAudioRB.TabIndex = 47;
			this.noAudioRB.Text = "No Audio";
			this.noAudioRB.UseVisualStyleBackColor = true;
			// 
			// rightAudioRB
			// 
			this.rightAudioRB.AutoSize = true;
			this.rightAudioRB.Location = new System.Drawing.Point(9, 105);
			this.rightAudioRB.Name = "rightAudioRB";
			this.rightAudioRB.Size = new System.Drawing.Size(162, 17);
			this.rightAudioRB.TabIndex = 46;
			this.rightAudioRB.Text = "Use audio track from right file";
			this.rightAudioRB.UseVisualStyleBackColor = true;
			// 
			// leftAudioRB
			// 
			this.leftAudioRB.AutoSize = true;
			this.leftAudioRB.Checked = true;
			this.leftAudioRB.Location = new System.Drawing.Point(9, 82);
			this.leftAudioRB.Name = "leftAudioRB";
			this.leftAudioRB.Size = new System.Drawing.Size(156, 17);
			this.leftAudioRB.TabIndex = 45;
			this.leftAudioRB.TabStop = true;
			this.leftAudioRB.Text = "Use audio track from left file";
			this.leftAudioRB.UseVisualStyleBackColor = true;
			// 
			// rightFileNameTB
			// 
			this.rightFileNameTB.Location = new System.Drawing.Point(68, 56);
			this.rightFileNameTB.Name = "rightFileNameTB";
			this.rightFileNameTB.Size = new System.Drawing.Size(260, 20);
			this.rightFileNameTB.TabIndex = 44;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(6, 59);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 13);
			this.label1.TabIndex = 43;
			this.label1.Text = "Right File:";
			// 
			// openRightFileBT
			// 
			this.openRightFileBT.Location = new System.Drawing.Point(334, 54);
			this.openRightFileBT.Name = "openRightFileBT";
			this.openRightFileBT.Size = new System.Drawing.Size(102, 23);
			this.openRightFileBT.TabIndex = 42;
			this.openRightFileBT.Text = "Set Right File ...";
			this.openRightFileBT.Click += new System.EventHandler(this.openRightFileBT_Click);
			// 
			// executeOpenLRFilesBT
			// 
			this.executeOpenLRFilesBT.Location = new System.Drawing.Point(280, 125);
			this.executeOpenLRFilesBT.Name = "executeOpenLRFilesBT";
			this.executeOpenLRFilesBT.Size = new System.Drawing.Size(156, 23);
			this.executeOpenLRFilesBT.TabIndex = 41;
			this.executeOpenLRFilesBT.Text = "Execute Open L/R Files";
			this.executeOpenLRFilesBT.Click += new System.EventHandler(this.executeOpenLRFilesBT_Click);
			// 
			// leftFileNameTB
			// 
			this.leftFileNameTB.Location = new System.Drawing.Point(68, 30);
			this.leftFileNameTB.Name = "leftFileNameTB";
			this.leftFileNameTB.Size = new System.Drawing.Size(260, 20);
			this.leftFileNameTB.TabIndex = 40;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(6, 33);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 13);
			this.label2.TabIndex = 39;
			this.label2.Text = "Left File:";
			// 
			// openLeftFileBT
			// 
			this.openLeftFileBT.Location = new System.Drawing.Point(334, 28);
			this.openLeftFileBT.Name = "openLeftFileBT";
			this.openLeftFileBT.Size = new System.Drawing.Size(102, 23);
			this.openLeftFileBT.TabIndex = 38;
			this.openLeftFileBT.Text = "Set Left File ...";
			this.openLeftFileBT.Click += new System.EventHandler(this.openLeftFileBT_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(471, 539);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupControl3);
			this.Controls.Add(this.groupControl2);
			this.Controls.Add(this.groupControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "MainForm";
			this.Shown += new System.EventHandler(this.MainForm_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.groupControl1.ResumeLayout(false);
			this.groupControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.portSE)).EndInit();
			this.groupControl2.ResumeLayout(false);
			this.groupControl3.ResumeLayout(false);
			this.groupControl3.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region Form code

		/// <summary>
		/// Set only in Exit just before Close, so MainForm_FormClosing can tell a close started by
		/// Exit from one started by the window's close box.
		/// </summary>
		private bool closing = false;

		private IFileMenuControl fileMenuControl;
		private ICommunicationControl communicationControl;
		private IWindowConfig winConfig;
		private IConnectionConfigS connectionConfigS;

		/// <summary>
		/// playState drives which playback buttons are enabled; it changes only when a PlayState
		/// command arrives.
		/// </summary>
		private PlayState playState;
		/// <summary>
		/// mediaPosition and duration hold raw values from the player; ToTime divides them by 10000
		/// to get milliseconds, and a duration of 0 shows "- / -".
		/// </summary>
		private long mediaPosition;
		private long duration;

		public MainForm(	IFileMenuControl fileMenuControl,
							ICommunicationControl communicationControl,
							IWindowConfig winConfig,
							IConnectionConfigS connectionConfigS)
		{
			// Must run first, because every later line reads or writes controls that it creates.
			InitializeComponent();
			this.Text = AppConfig.AppName;

			this.fileMenuControl = fileMenuControl;

			this.communicationControl = communicationControl;
			// Handlers are attached before UpdateConnectionState, so the label shows the current
			// state and also picks up every later change.
			communicationControl.ConnectionStateChaged += new EventHandler(communicationControl_ConnectionStateChaged);
			communicationControl.NewCommandReceived += new EventHandler(communicationControl_NewCommandReceived);
			UpdateConnectionState();

			this.winConfig = winConfig;
			this.connectionConfigS = connectionConfigS;

			fileMenuControl.SetView(this);			

			ShowConnectionConfigSValues();

			MaximumSize = new Size(5000, 5000);
			// StartPosition is Manual, so the saved Top and Left are honoured instead of being
			// overridden by Windows placement.
			Top = winConfig.WindowTop;
			Left = winConfig.WindowLeft;
			WindowState = winConfig.WindowState;

			// Starting at None with duration 0 makes the label read "- / -", and the playback
			// buttons stay disabled until the player reports.
			playState = PlayState.None;
			UpdatePositionDuration();

			UpdateButtonState();

			// The timer has no Interval set, so it ticks at the WinForms default of 100 ms from
			// construction onward.
			positionTimer.Start();
		}

		private void communicationControl_NewCommandReceived(object sender, EventArgs e)
		{
			CommandReceived();
			// Button state is refreshed after parsing because a PlayState command may have changed
			// playState.
			UpdateButtonState();
		}

		private void communicationControl_ConnectionStateChaged(object sender, EventArgs e)
		{
			UpdateConnectionState();
			UpdateButtonState();
		}

		private void UpdateConnectionState()
		{
			// ConnectionFailure gets a readable label; every other state shows its enum name as
			// is.
			if (communicationControl.ConnectionState == Model.Communication.ConnectionState.ConnectionFailure)
			{
				connectionStateLC.Text = "Connection Failure";
				return;
			}

			connectionStateLC.Text = communicationControl.ConnectionState.ToString();
		}

		#region IView Members

		public void Exit()
		{
			// WindowState is saved before forcing Normal, so the bounds read below are the
			// restored window's, not the maximized ones.
			winConfig.WindowState = WindowState;
			WindowState = FormWindowState.Normal;
			winConfig.WindowLeft = Left;
			winConfig.WindowTop = Top;
			winConfig.WindowWidth = Width;
			winConfig.WindowHeight = Height;

			// Set before Close, so FormClosing does not call fileMenuControl.Exit a second time.
			closing = true;

			communicationControl.Dispose();

			SaveConnectionConfigSValues();
			Close();
		}

		#endregion

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Reached when the user closes the window directly; the close is routed through the
			// file menu controller's Exit.
			if (!closing)
			{
				fileMenuControl.Exit();
			}
		}

		private void connectSB_Click(object sender, EventArgs e)
		{
			// The spinner allows 0 to 99999; its decimal value is cast to int and passed with the
			// address text as typed.
			communicationControl.Connect(iPTE.Text, (int)portSE.Value);
		}

		private void disconnectSB_Click(object sender, EventArgs e)
		{
			communicationControl.Disconnect();
		}

		private void UpdateButtonState()
		{
			// Example: Connected and Paused enables Disconnect, Play and Stop, and disables
			// Connect and Pause. A state that is neither Connected, Disconnected nor
			// ConnectionFailure disables both Connect and Disconnect.
			bool connected = communicationControl.ConnectionState == Model.Communication.ConnectionState.Connected;
			bool canConnect = 	communicationControl.ConnectionState == Model.Communication.ConnectionState.Disconnected ||
								communicationControl.ConnectionState == Model.Communication.ConnectionState.ConnectionFailure;

			connectSB.Enabled = canConnect;
			disconnectSB.Enabled = connected;
			playSB.Enabled = connected && (playState != PlayState.Running);
			pauseSB.Enabled = connected && (playState == PlayState.Running);
			stopSB.Enabled = connected && (playState == PlayState.Running || playState == PlayState.Paused);
			fullScreenSB.Enabled = connected;
			executeOpenFileSB.Enabled = connected;
			executeOpenLRFilesBT.Enabled = connected;
		}

		private void ShowConnectionConfigSValues()
		{
			if (connectionConfigS.Count > 0)
			{
				iPTE.Text = connectionConfigS[0].IPAddress;
				// NumericUpDown throws ArgumentOutOfRangeException if the stored port lies outside
				// 0 to 99999.
				portSE.Value = connectionConfigS[0].Port;
			}
		}

		private void SaveConnectionConfigSValues()
		{
			if (connectionConfigS.Count > 0)
			{
				connectionConfigS[0].IPAddress = iPTE.Text;
				connectionConfigS[0].Port = (int)portSE.Value;
			}
		}

		private void MainForm_Shown(object sender, EventArgs e)
		{
			// Runs on Shown rather than in the constructor, so the form's window handle already
			// exists when the controller starts.
			communicationControl.GUIInvoke = this;
			communicationControl.Init();
		}

		private void UpdatePositionDuration()
		{
			// Zero means no duration has been reported, or a report had the wrong parameter count.
			if (duration == 0)
			{
				positionDurationLB.Text = "- / -";
				return;
			}

			positionDurationLB.Text = ToTime(mediaPosition) + " / " + ToTime(duration);
		}

		private void CommandReceived()
		{
			int i;
			string s;

			// Each case reads LastCommand and LastCommandParam from the controller and checks the
			// parameter count before indexing.
			switch (communicationControl.LastCommand)
			{
				case FromPlayerCommand.PlayState:
					// A missing, extra or non-numeric parameter gives 0, which means "No
					// playback". A value outside 0 to 3 leaves the label as "-" and playState
					// unchanged.
					i = 0;
					try
					{
						if (communicationControl.LastCommandParam.Length == 1)
						{
							i = int.Parse(communicationControl.LastCommandParam[0]);
						}
					}
					catch
					{
						i = 0;
					}
					s = "-";
					switch (i)
					{
						case 0:
							s = "No playback";
							playState = PlayState.None;
							break;
						case 1:
							s = "Stopped";
							playState = PlayState.Stopped;
							break;
						case 2:
							s = "Paused";
							playState = PlayState.Paused;
							break;
						case 3:
							s = "Running";
							playState = PlayState.Running;
							break;
					}
					playStateLC.Text = s;
					break;
				case FromPlayerCommand.PlayingFile:
					// One parameter is a single file name. Two or more show the first two as L and
					// R on separate lines. Zero leaves the label untouched.
					if (communicationControl.LastCommandParam.Length > 0)
					{
						if (communicationControl.LastCommandParam.Length == 1)
						{
							currentlyPlayingLC.Text = communicationControl.LastCommandParam[0];
						}
						if (communicationControl.LastCommandParam.Length > 1)
						{
							currentlyPlayingLC.Text =  "L - " + communicationControl.LastCommandParam[0];
							currentlyPlayingLC.Text +=  "\nR - " + communicationControl.LastCommandParam[1];
						}
					}
					break;
				case FromPlayerCommand.ErrorMessage:
					// Any other parameter count is ignored without showing anything.
					if (communicationControl.LastCommandParam.Length == 1)
					{
						MessageBox.Show(communicationControl.LastCommandParam[0], AppConfig.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					break;
				case FromPlayerCommand.IconButtonDialog:
					// Index 0 is the text, and indices 2 and 3 are integer MessageBoxButtons and
					// MessageBoxIcon values. A parse failure, or an undefined enum value that
					// MessageBox.Show rejects, is swallowed, and the dialog result is discarded.
					if (communicationControl.LastCommandParam.Length == 4)
					{
						try
						{
							MessageBox.Show(communicationControl.LastCommandParam[0], AppConfig.AppName, (MessageBoxButtons)int.Parse(communicationControl.LastCommandParam[2]), (MessageBoxIcon)int.Parse(communicationControl.LastCommandParam[3]));
						}
						catch
						{
						}
					}
					break;
				case FromPlayerCommand.FullScreenState:
					// A parameter count other than one leaves fullScreen at 0, which shows "In
					// Window". Any nonzero value shows "Full Screen".
					int fullScreen = 0;
					// A non-numeric value shows "-" and skips the In Window / Full Screen choice.
					try
					{
						if (communicationControl.LastCommandParam.Length == 1)
						{
							fullScreen = int.Parse(communicationControl.LastCommandParam[0]);
						}
					}
					catch
					{
						fullScreenLC.Text = "-";
						break;
					}
					if (fullScreen == 0)
					{
						fullScreenLC.Text = "In Window";
					}
					else
					{
						fullScreenLC.Text = "Full Screen";
					}
					break;
				case FromPlayerCommand.Duration:
					// A parse failure leaves the old duration; a wrong parameter count resets it
					// to 0.
					long newDuration = 0;
					try
					{
						if (communicationControl.LastCommandParam.Length == 1)
						{
							newDuration = long.Parse(communicationControl.LastCommandParam[0]);
						}
					}
					catch
					{
						break;
					}
					duration = newDuration;
					UpdatePositionDuration();
					break;
				case FromPlayerCommand.MediaPosition:
					// A parse failure keeps the previous position; a wrong parameter count resets
					// it to 0.
					long newPosition = 0;
					try
					{
						if (communicationControl.LastCommandParam.Length == 1)
						{
							newPosition = long.Parse(communicationControl.LastCommandParam[0]);
						}
					}
					catch
					{
						break;
					}
					mediaPosition = newPosition;
					UpdatePositionDuration();
					break;
			}
		}

		private void playSB_Click(object sender, EventArgs e)
		{
			communicationControl.Play();
		}

		private void pauseSB_Click(object sender, EventArgs e)
		{
			communicationControl.Pause();
		}

		private void stopSB_Click(object sender, EventArgs e)
		{
			communicationControl.Stop();
		}

		private void openFileSB_Click(object sender, EventArgs e)
		{
			string filter = "All files|*.*";

			// The dialog returns an array; only exactly one selected path is copied into the text
			// box.
			string[] ss = FileMessanger.ShowOpenFileDialog("", "", filter, false);
			if (ss.Length == 1)
			{
				fileNameTE.Text = ss[0];
			}
		}

		private void aboutMI_Click(object sender, EventArgs e)
		{
			AboutForm af = new AboutForm();
			af.ShowDialog(this);
			af.Dispose();
		}

		private void exitMI_Click(object sender, EventArgs e)
		{
			fileMenuControl.Exit();
		}

		private void currentlyPlayingLC_Paint(object sender, PaintEventArgs e)
		{

		}

		private void executeOpenFileSB_Click(object sender, EventArgs e)
		{
			// The text box content is sent as typed, with no check that the file exists.
			communicationControl.OpenFile(fileNameTE.Text);
		}

		private void fullScreenSB_Click(object sender, EventArgs e)
		{
			communicationControl.ToggleFullScreen();
		}

		private string ToTime(long time)
		{
			// Example: 36615000000 gives ms 3661500, secs 3661, then mins 61 and secs 1, then
			// hours 1 and mins 1, so the result is "1:01:01".
			int ms = (int)(time / 10000);
			int secs = ms / 1000;
			ms = ms % 1000;
			int mins = secs/ 60;
			secs = secs % 60;
			int hours = mins / 60;
			mins = mins % 60;

			return hours + ":" + String.Format("{0:00}", mins) + ":" + String.Format("{0:00}", secs);
		}

		private void positionTimer_Tick(object sender, EventArgs e)
		{
			// The reply is not handled here; it arrives later as a MediaPosition command through
			// NewCommandReceived.
			communicationControl.GetMediaPosition();
		}

		private void openLeftFileBT_Click(object sender, EventArgs e)
		{
			string filter = "All files|*.*";

			// Same single-selection rule as openFileSB_Click, but for the left file box.
			string[] ss = FileMessanger.ShowOpenFileDialog("", "", filter, false);
			if (ss.Length == 1)
			{
				leftFileNameTB.Text = ss[0];
			}
		}

		private void openRightFileBT_Click(object sender, EventArgs e)
		{
			string filter = "All files|*.*";

			string[] ss = FileMessanger.ShowOpenFileDialog("", "", filter, false);
			if (ss.Length == 1)
			{
				rightFileNameTB.Text = ss[0];
			}
		}

		private void executeOpenLRFilesBT_Click(object sender, EventArgs e)
		{
			// The radio buttons share one group box, so one is checked: left sends "1", right
			// sends "2", and No Audio keeps "0".
			string audioTrackToUse = "0";
			if (leftAudioRB.Checked)
			{
				audioTrackToUse = "1";
			}
			if (rightAudioRB.Checked)
			{
				audioTrackToUse = "2";
			}
			communicationControl.OpenLRFiles(leftFileNameTB.Text, rightFileNameTB.Text, audioTrackToUse);
		}
		#endregion
	}
}
