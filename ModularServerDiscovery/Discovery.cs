/*
 * Runs a dialog that finds the chassis management module of a modular server from one address, one
 * host name or a last-octet address range, and saves the found address to CMMIP.txt and the
 * community string to CommunityString.txt in the console folder. The Discovery button checks the
 * community string and then starts a BackgroundWorker, which validates the chosen input, calls
 * Discovery_ModularServer and writes the result before closing the form. Discovery_ModularServer
 * probes each address through the native management calls, and CheckIfSameCMM confirms a hit by
 * matching a server MAC reported by the module against this machine's first IP-enabled adapter.
 * The fields inputMode and radioMode carry the input mode from the radio buttons and validators
 * into that path. A named mutex lets the caller tell whether this is the first running instance.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Management;
using System.Threading;

namespace ModularServerDiscovery
{
    /// <summary>
    /// Discovery Class is used to handle different operations for discovering a Modular Server
    /// </summary>
    public class Discovery : Form
    {
        /// <summary>
        /// Constant varibale SW_RESTORE
        /// </summary>
        const int SW_RESTORE = 9;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button Discovery_button;
        private System.Windows.Forms.Button Close_button;
        private System.Windows.Forms.RadioButton rad_ModularServerIPOrHostName;
        private System.Windows.Forms.TextBox textBox_SNMP;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton Rnd_Range;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox grpBox_IPRange;
        private System.Windows.Forms.Label lbl_endIP;
        private System.Windows.Forms.Label lbl_startIP;
        private System.Windows.Forms.GroupBox grpBox_IpOrHostName;
        private System.Windows.Forms.Label lbl_IpOrHostName;
        private System.Windows.Forms.MaskedTextBox CMM_IPOrHostName;
        private System.Windows.Forms.Label label2;
        private IPAddressControlLib.IPAddressControl Start_IP;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private IPAddressControlLib.IPAddressControl End_IP;

        /// <summary>
        /// Set in the constructor only when resources load, from the same
        /// UtilitySet.GetInstallDirPath call InitializeResources makes.
        /// </summary>
        private string sMPInstallPath;
        /// <summary>
        /// Session filled by the connection call in CheckIfSameCMM, then read again by
        /// getRequestXML and by the disconnect call.
        /// </summary>
        private SessionInfo _mSessionID;
        /// <summary>
        /// Created once in the constructor with no resolver; CheckIfSameCMM reloads it for every
        /// reply, so it holds only the latest response.
        /// </summary>
        private System.Xml.XmlDocument doc;
        private System.Xml.XmlNodeList elements;
        private string xPath;
        /// <summary>
        /// Both set by InitializeResources; every user message and label is looked up with this
        /// manager and ci, so ci may differ from the current culture after the en-US fallback.
        /// </summary>
        private System.Resources.ResourceManager _mResourceMgr;
        private System.Globalization.CultureInfo ci;
        /// <summary>
        /// Static, so the error state is shared by every Discovery instance and is never reset once
        /// set.
        /// </summary>
        private static bool errorOccured;
        private static string errorString;
        /// <summary>
        /// Input mode passed to Discovery_ModularServer: 0 for a dotted address, 1 for a host name,
        /// 2 for a range.
        /// </summary>
        public int inputMode;
        /// <summary>
        /// Which radio button is active: 0 for single address or host name, 1 for range; it starts
        /// at 0 to match the default checked button.
        /// </summary>
        public int radioMode;
        /// <summary>
        /// Named after the executing assembly, so every copy of the program opens the same mutex.
        /// </summary>
        private Mutex _processSync;
        /// <summary>
        /// True only when this instance created the mutex; Release and IsSingleInstance rely on it.
        /// </summary>
        private bool _owned;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer container, which owns errorProvider1.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The mutex is released here, on the thread that disposes the form and owns it; a
            // finalizer thread can't release it.
            if (disposing)
            {
                Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Discovery));
            this.Discovery_button = new System.Windows.Forms.Button();
            this.Close_button = new System.Windows.Forms.Button();
            this.rad_ModularServerIPOrHostName = new System.Windows.Forms.RadioButton();
            this.textBox_SNMP = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpBox_IpOrHostName = new System.Windows.Forms.GroupBox();
            this.lbl_IpOrHostName = new System.Windows.Forms.Label();
            this.CMM_IPOrHostName = new System.Windows.Forms.MaskedTextBox();
            this.grpBox_IPRange = new System.Windows.Forms.GroupBox();
            this.End_IP = new IPAddressControlLib.IPAddressControl();
            this.Start_IP = new IPAddressControlLib.IPAddressControl();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl_endIP = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbl_startIP = new System.Windows.Forms.Label();
            this.Rnd_Range = new System.Windows.Forms.RadioButton();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel1.SuspendLayout();
            this.grpBox_IpOrHostName.SuspendLayout();
            this.grpBox_IPRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // Discovery_button
            // 
            this.Discovery_button.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Discovery_button.Location = new System.Drawing.Point(12, 380);
            this.Discovery_button.Name = "Discovery_button";
            this.Discovery_button.Size = new System.Drawing.Size(100, 30);
            this.Discovery_button.TabIndex = 16;
            this.Discovery_button.UseVisualStyleBackColor = true;
            this.Discovery_button.Click += new System.EventHandler(this.Discovery_button_Click);
            // 
            // Close_button
            // 
            this.Close_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close_button.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Close_button.Location = new System.Drawing.Point(194, 380);
            this.Close_button.Name = "Close_button";
            this.Close_button.Size = new System.Drawing.Size(100, 30);
            this.Close_button.TabIndex = 20;
            this.Close_button.UseVisualStyleBackColor = true;
            this.Close_button.Click += new System.EventHandler(this.Close_button_Click);
            // 
            // rad_ModularServerIPOrHostName
            // 
            this.rad_ModularServerIPOrHostName.AutoSize = true;
            this.rad_ModularServerIPOrHostName.Checked = true;
            this.rad_ModularServerIPOrHostName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rad_ModularServerIPOrHostName.Location = new System.Drawing.Point(22, 20);
            this.rad_ModularServerIPOrHostName.Name = "rad_ModularServerIPOrHostName";
            this.rad_ModularServerIPOrHostName.Size = new System.Drawing.Size(14, 13);
            this.rad_ModularServerIPOrHostName.TabIndex = 4;
            this.rad_ModularServerIPOrHostName.TabStop = true;
            this.rad_ModularServerIPOrHostName.UseVisualStyleBackColor = true;
            this.rad_ModularServerIPOrHostName.CheckedChanged += new System.EventHandler(this.rad_ModularServerIPOrHostName_CheckedChanged);
            // 
            // textBox_SNMP
            // 
            this.textBox_SNMP.Location = new System.Drawing.Point(55, 312);
            this.textBox_SNMP.Name = "textBox_SNMP";
            this.textBox_SNMP.Size = new System.Drawing.Size(165, 20);
            this.textBox_SNMP.TabIndex = 12;
            this.textBox_SNMP.Text = "public";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(69, 284);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 15);
            this.label1.TabIndex = 7;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.grpBox_IpOrHostName);
            this.panel1.Controls.Add(this.grpBox_IPRange);
            this.panel1.Controls.Add(this.Rnd_Range);
            this.panel1.Controls.Add(this.rad_ModularServerIPOrHostName);
            this.panel1.Controls.Add(this.textBox_SNMP);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(283, 348);
            this.panel1.TabIndex = 0;
            // 
            // grpBox_IpOrHostName
            // 
            this.grpBox_IpOrHostName.Controls.Add(this.lbl_IpOrHostName);
            this.grpBox_IpOrHostName.Controls.Add(this.CMM_IPOrHostName);
            this.grpBox_IpOrHostName.Location = new System.Drawing.Point(34, 39);
            this.grpBox_IpOrHostName.Name = "grpBox_IpOrHostName";
            this.grpBox_IpOrHostName.Size = new System.Drawing.Size(213, 53);
            this.grpBox_IpOrHostName.TabIndex = 6;
            this.grpBox_IpOrHostName.TabStop = false;
            // 
            // lbl_IpOrHostName
            // 
            this.lbl_IpOrHostName.AutoSize = true;
            this.lbl_IpOrHostName.Location = new System.Drawing.Point(63, 33);
            this.lbl_IpOrHostName.Name = "lbl_IpOrHostName";
            this.lbl_IpOrHostName.Size = new System.Drawing.Size(0, 13);
            this.lbl_IpOrHostName.TabIndex = 5;
            // 
            // CMM_IPOrHostName
            // 
            this.CMM_IPOrHostName.Location = new System.Drawing.Point(22, 19);
            this.CMM_IPOrHostName.Name = "CMM_IPOrHostName";
            this.CMM_IPOrHostName.Size = new System.Drawing.Size(164, 20);
            this.CMM_IPOrHostName.TabIndex = 0;
            // 
            // grpBox_IPRange
            // 
            this.grpBox_IPRange.Controls.Add(this.End_IP);
            this.grpBox_IPRange.Controls.Add(this.Start_IP);
            this.grpBox_IPRange.Controls.Add(this.label2);
            this.grpBox_IPRange.Controls.Add(this.lbl_endIP);
            this.grpBox_IPRange.Controls.Add(this.label3);
            this.grpBox_IPRange.Controls.Add(this.lbl_startIP);
            this.grpBox_IPRange.Location = new System.Drawing.Point(34, 136);
            this.grpBox_IPRange.Name = "grpBox_IPRange";
            this.grpBox_IPRange.Size = new System.Drawing.Size(213, 136);
            this.grpBox_IPRange.TabIndex = 12;
            this.grpBox_IPRange.TabStop = false;
            // 
            // End_IP
            // 
            this.End_IP.AllowInternalTab = false;
            this.End_IP.AutoHeight = true;
            this.End_IP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.End_IP.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.End_IP.Enabled = false;
            this.End_IP.Location = new System.Drawing.Point(21, 86);
            this.End_IP.Name = "End_IP";
            this.End_IP.ReadOnly = false;
            this.End_IP.Size = new System.Drawing.Size(164, 20);
            this.End_IP.TabIndex = 1;
            this.End_IP.Text = "...";
            // 
            // Start_IP
            // 
            this.Start_IP.AllowInternalTab = false;
            this.Start_IP.AutoHeight = true;
            this.Start_IP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Start_IP.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.Start_IP.Enabled = false;
            this.Start_IP.Location = new System.Drawing.Point(22, 36);
            this.Start_IP.Name = "Start_IP";
            this.Start_IP.ReadOnly = false;
            this.Start_IP.Size = new System.Drawing.Size(164, 20);
            this.Start_IP.TabIndex = 0;
            this.Start_IP.Text = "...";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(81, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 15);
            this.label2.TabIndex = 13;
            // 
            // lbl_endIP
            // 
            this.lbl_endIP.AutoSize = true;
            this.lbl_endIP.Location = new System.Drawing.Point(186, 20);
            this.lbl_endIP.Name = "lbl_endIP";
            this.lbl_endIP.Size = new System.Drawing.Size(0, 13);
            this.lbl_endIP.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(81, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0, 15);
            this.label3.TabIndex = 12;
            // 
            // lbl_startIP
            // 
            this.lbl_startIP.AutoSize = true;
            this.lbl_startIP.Location = new System.Drawing.Point(46, 20);
            this.lbl_startIP.Name = "lbl_startIP";
            this.lbl_startIP.Size = new System.Drawing.Size(0, 13);
            this.lbl_startIP.TabIndex = 2;
            // 
            // Rnd_Range
            // 
            this.Rnd_Range.AutoSize = true;
            this.Rnd_Range.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Rnd_Range.Location = new System.Drawing.Point(22, 117);
            this.Rnd_Range.Name = "Rnd_Range";
            this.Rnd_Range.Size = new System.Drawing.Size(14, 13);
            this.Rnd_Range.TabIndex = 8;
            this.Rnd_Range.TabStop = true;
            this.Rnd_Range.UseVisualStyleBackColor = true;
            this.Rnd_Range.CheckedChanged += new System.EventHandler(this.Rnd_Range_CheckedChanged);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // Discovery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(306, 428);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.Close_button);
            this.Controls.Add(this.Discovery_button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Discovery";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.grpBox_IpOrHostName.ResumeLayout(false);
            this.grpBox_IpOrHostName.PerformLayout();
            this.grpBox_IPRange.ResumeLayout(false);
            this.grpBox_IPRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Return value for completion of discovery
        /// </summary>
        public int ReturnVal = 1;              // Return value for completion of discovery

        /// <summary>
        /// Constructor
        /// </summary>
        public Discovery()
        {
            // Make sure we're the only process running our assembly.
            _processSync = new Mutex(true, System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,out _owned);

            // InitializeComponent runs only when resources load, so on failure every control stays
            // null and the caller must check GetErrorStatus before showing the form.
            if (InitializeResources())
            {
                sMPInstallPath = UtilitySet.GetInstallDirPath();
                _mSessionID = new SessionInfo();
                doc = new System.Xml.XmlDocument();
                // With no resolver, LoadXml in CheckIfSameCMM resolves no external entities or
                // DTDs from the replies.
                doc.XmlResolver = null; 
                InitializeComponent();
                // Must follow InitializeComponent, since it sets the text of the controls created
                // there.
                SetLocalizedStrings();
            }
            else
            {
                // Same static error state that GetErrorStatus and GetErrorString report.
                errorOccured = true;
                errorString = "Resource Files not Found";
            }
        }

        /// <summary>
        /// Function to Get ErrorStatus
        /// </summary>
        public bool GetErrorStatus()
        {
            return (errorOccured);
        }

        /// <summary>
        /// Function to Get ErrorString
        /// </summary>
        public string GetErrorString()
        {
            return (errorString);
        }


        /*** Added for Localization ***/
        /// <summary>
        /// Function to Set Localized Strings to the Forms of the application
        /// </summary>
        private void SetLocalizedStrings()
        {
            // A resource set that can't be loaded throws here, which sets the shared error state
            // instead of failing construction; a missing key just yields null text.
            try
            {
                // Set labels
                this.Discovery_button.Text = this._mResourceMgr.GetString("RunDiscoveryButton", ci);
                // button
                this.Close_button.Text=this._mResourceMgr.GetString("CloseButton",ci);
                this.rad_ModularServerIPOrHostName.Text=this._mResourceMgr.GetString("IPOrHostName",ci);
                this.Rnd_Range.Text=this._mResourceMgr.GetString("IPRange",ci);
                this.label1.Text=this._mResourceMgr.GetString("CommunityStringLabel", ci);
                this.label3.Text=this._mResourceMgr.GetString("StartIP", ci);
                this.label2.Text=this._mResourceMgr.GetString("EndIP", ci);
                this.Text=this._mResourceMgr.GetString("DiscoveryConfigurationFormTitle", ci);
              }
            catch (System.Exception)
            {
                errorOccured = true;
                errorString = "Resource Files not Found";
            }

        }

        /// <summary>
        /// Function to Validate the ip address
        /// </summary>
        /// <param name="ip">IP address</param>
        private bool ValidIPAddress(string ip)
        {
            string patternIP = @"^\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}$";

            // An empty string is rejected before the regex and the split.
            if (ip == "")
            {
                return (false);
            }
            if ((Regex.IsMatch(ip, patternIP)))
            {
                String[] substrings = ip.Split('.');
                if ((Convert.ToInt32(substrings[0]) <= 255) && (Convert.ToInt32(substrings[1]) <= 255) && (Convert.ToInt32(substrings[2]) <= 255) && (Convert.ToInt32(substrings[3]) <= 255))
                {
                    return (true);
                }
                else
                {
                    return (false);
                }
            }
            else
            {
                return (false);
            }
        }

        /// <summary>
        /// Function to Validate the ip address or hostName
        /// </summary>
        /// <param name="ipOrHostName">IP address</param>
        private bool ValidIPAddressOrHostName(string ipOrHostName)
        {
            // Empty input is neither an address nor a host name.
            if (ipOrHostName == "")
            {
                return (false);
            }

            // Side effect: sets inputMode to 0 for an address or 1 for a host name, and
            // RunDiscovery passes inputMode on right after this call, so the check must
            // run before discovery.
            if (ValidIPAddress(ipOrHostName))
            {
                inputMode = 0;
                return true;
            }

            // Consider a valid host name as string with only alphabets and numerals
            string patternHostName = @"^([a-zA-Z][a-zA-Z0-9_\-\.]{3,128}$)";

            if ((Regex.IsMatch(ipOrHostName, patternHostName)))
            {
                inputMode = 1;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Function to Validate HostName
        /// </summary>
        /// <param name="HostName">HostName</param>
        private bool ValidateHostName(string HostName)
        {
            if (HostName == "")
            {
                return (false);
            }

            // Consider a valid host name as string with only alphabets and numerals
            string patternHostName = @"^([a-zA-Z][a-zA-Z0-9_\-\.]{3,128}$)";

            // Same pattern as in ValidIPAddressOrHostName, but with no change to inputMode; the
            // Discovery button uses it to check the community string, so the default "public"
            // passes.
            if ((Regex.IsMatch(HostName, patternHostName)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Function to Validate IP Address Range
        /// </summary>
        /// <param name="sIPStart">Start IP</param>
        /// <param name="sIPEnd">End IP</param>
        private bool ValidateIPRange(string sIPStart, string sIPEnd)
        {
            // Both ends must pass ValidIPAddress first; otherwise the split parts below would not
            // be known to be numeric.
            if ((ValidIPAddress(sIPStart)) && (ValidIPAddress(sIPEnd)))
            {
                char[] chrPeriod = new char[] { '.' };
                string[] substringsStart = sIPStart.Split(chrPeriod);
                string[] substringsEnd = sIPEnd.Split(chrPeriod);

                if (((substringsStart[0] == substringsEnd[0]) &&
                    (substringsStart[1] == substringsEnd[1]) &&
                     (substringsStart[2] == substringsEnd[2])) &&
                    (Convert.ToInt32(substringsStart[3]) < Convert.ToInt32(substringsEnd[3])))
                {
                    return (true);
                }
                else
                {
                    return (false);
                }
            }
            else
            {
                return (false);
            }
        }

        /// <summary>
        /// Function to handle click event for Discovery button
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Arguments</param>
        private void Discovery_button_Click(object sender, EventArgs e)
        {
            // The environment variable's name is itself a resource string, read from the process
            // environment; when it is unset, a fixed default console folder is used.
            string cmmip_path = Environment.GetEnvironmentVariable(_mResourceMgr.GetString("ModularServerConsole", ci), EnvironmentVariableTarget.Process);
            if (string.IsNullOrEmpty(cmmip_path))
                cmmip_path = "C:\\Program Files\\ExampleVendor\\ModularServerConsole";

            string sCMMIPPath = cmmip_path + "\\CMMIP.txt";
            Discovery_button.Enabled = false;
            Close_button.Enabled = true;

            // The community string must meet the host-name pattern before any discovery work
            // starts.
            if (!(this.ValidateHostName(textBox_SNMP.Text)))
            {
                MessageBox.Show(_mResourceMgr.GetString("EnterValidSNMPCommunityString", ci));
                Discovery_button.Enabled = true;
                return;
            }           

            // Both buttons stay disabled while the worker runs; bw_WorkCompleted turns them back
            // on.
            Discovery_button.Enabled = false;
            Close_button.Enabled = false;
            try
            {
                BackgroundWorker bw = new BackgroundWorker();
                bw.WorkerReportsProgress = true;
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_WorkCompleted);
                // The worker starts RunDiscovery, which reads the input mode and
                // texts and does the whole probe on the form's thread.
                bw.DoWork += new DoWorkEventHandler(RunDiscovery);
                bw.RunWorkerAsync("Do the job");
            }
            catch (Exception )
            {
            }
        }

        /// <summary>
        /// Function to handle WorkCompleted operation of BackgroundWorker
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Arguments</param>
        void bw_WorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {    
            // RunDiscovery never sets Cancel to true, so this path re-enables both
            // buttons after every run.
            if (e.Cancelled)
            {
             return;   
            }
            
            Close_button.Enabled = true;
            Discovery_button.Enabled = true;
        }

        /// <summary>
        /// Function to Load the discovered servers from the DB 
        /// </summary>  
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Arguments</param>
        private void RunDiscovery(object sender, DoWorkEventArgs e)
        {
            // The work reads and changes the controls, shows messages and closes the form, so it
            // runs on the form's thread.
            if (InvokeRequired)
            {
                Invoke(new DoWorkEventHandler(RunDiscovery), sender, e);
                return;
            }
            // Same console-folder lookup as Discovery_ModularServer, so the result file written
            // here is the one that method reads to detect repeats.
            string cmmip_path = Environment.GetEnvironmentVariable(_mResourceMgr.GetString("ModularServerConsole", ci), EnvironmentVariableTarget.Process);
            if (string.IsNullOrEmpty(cmmip_path))
                cmmip_path = "C:\\Program Files\\ExampleVendor\\ModularServerConsole";

            string sCMMIPPath = cmmip_path + "\\CMMIP.txt";            
            string sDiscoveredServer = "";
            try
            {
                e.Cancel = false;

                // radioMode, set by the radio handlers, picks single or range mode; any other
                // value skips discovery and leaves the result empty.
                if (radioMode == 0)
                {
                    if (ValidIPAddressOrHostName(CMM_IPOrHostName.Text))
                    {                       
                        // host is null here because only range mode uses an end address; inputMode
                        // was just set by ValidIPAddressOrHostName.
                        sDiscoveredServer = Discovery_ModularServer(CMM_IPOrHostName.Text, null, inputMode, textBox_SNMP.Text);
                    }
                    else
                    {
                        MessageBox.Show(_mResourceMgr.GetString("EnterValidModularServerIP", ci));

                    }
                }
                else if (radioMode == 1)
                {
                    // Forces range mode even if inputMode was changed by an earlier single-address
                    // validation.
                    inputMode = 2;
                    if (ValidateIPRange((Start_IP).Text, (End_IP).Text))
                    {
                        sDiscoveredServer = Discovery_ModularServer((Start_IP).Text, (End_IP).Text, inputMode, textBox_SNMP.Text);
                    }
                    else
                    {
                        MessageBox.Show(_mResourceMgr.GetString("ErrorIPRange", ci));

                    }
                }


                // An empty result means nothing was found, the input was invalid or discovery
                // threw, and then the file is left as it was and the form stays open.
                if (sDiscoveredServer != "") 
                {                    
                    // Overwrites CMMIP.txt with just the new address; an address that was already
                    // saved comes back from Discovery_ModularServer too, so it is rewritten
                    // unchanged.
                    TextWriter tw = new StreamWriter(sCMMIPPath);
                    tw.WriteLine(sDiscoveredServer);
                    // close the stream
                    tw.Close();
                    
                    Close();
                }

            }
            catch (ApplicationException)
            {
                // Any failure only sets the shared error flag; no message is shown from here.
                errorOccured = true;
            }
            catch (Exception)
            {
                errorOccured = true;
            }

            e.Result = 123;       // does not matters here
        }

        /// <summary>
        /// Function to Release the mutex
        /// </summary>
        private void Release()
        {
            // Only the owning instance may release; _owned is cleared so a second call does
            // nothing.
            if (_owned)
            {
                _processSync.ReleaseMutex();
                _owned = false;
            }
        }

        /// <summary>
        /// Function to return whether the thread objects unique or not
        /// </summary>
        public bool IsSingleInstance
        {
            get
            {
                // True only for the first instance, which created the named mutex.
                return (_owned);
            }
        }

        /// <summary>
        /// Function to handle RaiseOtherProcess
        /// </summary>
        public void RaiseOtherProcess()
        {
            // Other copies share the assembly's process name; the current process is skipped by
            // Id, and only the first other match is restored if minimized and brought forward.
            Process CurrentProcess = Process.GetCurrentProcess();
            string AssemblyName = Assembly.GetExecutingAssembly().GetName().Name;
            // bring the other one into focus            
            Process[] localByName = Process.GetProcessesByName(AssemblyName);
            foreach (Process p in localByName)
            {
                if (CurrentProcess.Id != p.Id)
                {
                    IntPtr handle = p.MainWindowHandle;
                    if (SafeNativeMethods.IsIconic(handle))
                    {
                        SafeNativeMethods.ShowWindowAsync(handle, Discovery.SW_RESTORE);
                    }
                    SafeNativeMethods.SetForegroundWindow(handle);
                    break;
                }
            }
        }


        /// <summary>
        /// Function to initialize the Resources of the Application
        /// </summary>
        private bool InitializeResources()
        {
            string fullPath = "";
            string sMPInstallPath1="";

            // Returns false only when the install folder can't be found; a missing resource file
            // is handled by the fallback below.
            sMPInstallPath1 = UtilitySet.GetInstallDirPath();

            if (sMPInstallPath1 == null)
            {                         
              return false;
            }
        
            ci = System.Globalization.CultureInfo.CurrentCulture;
            String Culture = ci.ThreeLetterWindowsLanguageName;

            // For an en-US culture, ThreeLetterWindowsLanguageName is "ENU", so this looks for
            // Resources\ENU\ModularServerDiscovery.en-US.resources under the install folder.
            string resourcefilepath = sMPInstallPath1 + "\\Resources\\" + Culture + "\\ModularServerDiscovery."+ci.Name+".resources";

            //Check if file exists for the current culture, else fallback to default one.

               fullPath = sMPInstallPath1 + "\\Resources\\" + Culture;


            // The file-based manager is pointed at the language folder and finds the culture file
            // by base name and ci.
            if (System.IO.File.Exists(resourcefilepath))
            {

                _mResourceMgr = System.Resources.ResourceManager.CreateFileBasedResourceManager("ModularServerDiscovery", fullPath, null);

             }
            else
            {
                // Fallback: switch to en-US and the ENU folder; whether that file exists is not
                // checked here, so a failure shows up later in SetLocalizedStrings.
                ci = new System.Globalization.CultureInfo("en-US");
                fullPath = sMPInstallPath1 + "\\Resources\\" + "ENU"; 
                _mResourceMgr = System.Resources.ResourceManager.CreateFileBasedResourceManager("ModularServerDiscovery", fullPath, null);
          
            }
 
                return true;
        }

        /// <summary>
        /// Function to handle Checkedchange event for rad_ModularServerIPOrHostName
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Arguments</param>
        private void rad_ModularServerIPOrHostName_CheckedChanged(object sender, EventArgs e)
        {
            // Single mode enables only the address box; the range boxes are cleared by
            // Rnd_Range_CheckedChanged when that button turns off.
            if (rad_ModularServerIPOrHostName.Checked)
            {
                CMM_IPOrHostName.Enabled = true;
                Start_IP.Enabled = false;
                End_IP.Enabled = false;
                radioMode = 0;
            }

            else if (!rad_ModularServerIPOrHostName.Checked)
            {
                CMM_IPOrHostName.Enabled = false;
                // Clearing the text ensures no stale address is used on a later switch back.
                CMM_IPOrHostName.Text = "";
            }
        }

        /// <summary>
        /// Function to handle Checkedchange event for Rnd_Range
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Arguments</param>
        private void Rnd_Range_CheckedChanged(object sender, EventArgs e)
        {
            if (Rnd_Range.Checked)
            {
                CMM_IPOrHostName.Enabled = false;
                Start_IP.Enabled = true;
                End_IP.Enabled = true;
                // Sets both mode fields at once, since the range path depends on inputMode being 2.
                radioMode = 1;
                inputMode = 2;
            }

            else if (!Rnd_Range.Checked)
            {
                Start_IP.Enabled = false;
                End_IP.Enabled = false;
                // Range boxes are emptied when leaving range mode, so a return to it starts blank.
                Start_IP.Text = "";
                End_IP.Text = "";
            }
        }

        //For Normal CMM and HostName.
        /// <summary>
        /// Function to Discover a Modular Server using its IP address or Host Name
        /// </summary>
        /// <param name="_uCMMIP">CMM IP</param>
        /// <param name="inputMode">Flag for CMM IP or HostName or Range</param>
        internal string Discovery_ModularServer(string _uCMMIP, string _End_IP, int inputMode, string SNMPCommunity)
        {
            // Stays empty unless an address is both discovered and confirmed by CheckIfSameCMM;
            // that is the only success signal the caller uses.
            string ipAddr = "";
            string cmmip_path = Environment.GetEnvironmentVariable(_mResourceMgr.GetString("ModularServerConsole", ci), EnvironmentVariableTarget.Process);
            if (string.IsNullOrEmpty(cmmip_path))
                cmmip_path = "C:\\Program Files\\ExampleVendor\\ModularServerConsole";

            string sCMMIPPath = cmmip_path + "\\CMMIP.txt";
            // Both result files live in the console folder from the environment variable or its
            // default.
            string sCommunityPath = cmmip_path + "\\CommunityString.txt";

            int status=-1;
            bool bStatus = false;

            try
            {
                ServerInfo sServerInfo = new ServerInfo();

                status = -1;
                bStatus = false;
      
               // Seeds CommunityString.txt with "public" on first use, so the file always exists
               // for other readers.
               if (!File.Exists(sCommunityPath))
               {
                    TextWriter tmp = new StreamWriter(sCommunityPath);
                    tmp.WriteLine("public");
                    tmp.Close();
                }
    
                // Creates an empty CMMIP.txt so the StreamReader calls below never hit a missing
                // file.
                if (!File.Exists(sCMMIPPath))
                {
                    TextWriter tmp1 = new StreamWriter(sCMMIPPath);
                    tmp1.Close();
                }

                // Initializes the native management layer with a log file in the console folder;
                // its status is overwritten by the first discovery call.
                status = SafeNativeMethods.InitializeServerMgmtAPI(cmmip_path + "\\MultiFlexMgmtSDK.log");

                //Decide whether we have to decide for a single CMM address or a range
                switch (inputMode)
                {
                    // Host-name mode: controls are locked for the probe and unlocked at the end of
                    // the case.
                    case 1:                        
                        CMM_IPOrHostName.Enabled = false;
                        Rnd_Range.Enabled = false;
           
                        string strCMMIP = "";
                        // The host name is turned into an address first, so the repeat check and
                        // the probe both use the address form.
                        strCMMIP = UtilitySet.GetIPAddress(_uCMMIP);

                        TextReader tmpCMM = new StreamReader(sCMMIPPath);

                        // Only the first line of CMMIP.txt is compared; a match skips probing and
                        // returns that address, which the caller rewrites and then closes the
                        // form. A name that resolves to nothing matches no saved address, not
                        // even the empty line the console leaves when it clears the file.
                        if (strCMMIP != "" && tmpCMM.ReadLine() == strCMMIP)
                        {                            
                            MessageBox.Show(_mResourceMgr.GetString("ModularServerhasalreadybeenDiscovered", ci));
                            tmpCMM.Close();
                            CMM_IPOrHostName.Enabled = true;
                            Rnd_Range.Enabled = true;
                            return (strCMMIP);
                        }
                        tmpCMM.Close();

                        sServerInfo.Community = SNMPCommunity;                      
                        sServerInfo.ServerIPAddress = strCMMIP;
                      
                         // Success needs both a zero status and bStatus set true by the call;
                         // either failing shows the invalid host-name message.
                         status = SafeNativeMethods.IntelSrvrMgmt_MMDiscoverServer(ref sServerInfo, ref bStatus);
                            if (status == 0 && bStatus != false)
                        {
                            // The community string is saved once the module answers, before and
                            // regardless of the MAC check that follows.
                            TextWriter tmpString = new StreamWriter(sCommunityPath);
                            tmpString.WriteLine(textBox_SNMP.Text);
                            tmpString.Close();

                            // ipAddr and ReturnVal change only when this machine's MAC is found on
                            // the module.
                            if (CheckIfSameCMM(strCMMIP, SNMPCommunity) == true)
                            {
                                ipAddr = strCMMIP;
                                ReturnVal = 0;
                                MessageBox.Show(_mResourceMgr.GetString("ModularServerDiscoveryisSuccessful", ci));  
                            }
                            else
                            {
                                MessageBox.Show(_mResourceMgr.GetString("EnteredCMMIPisnotoncurrentsystem", ci));
                            }
                        }
                        else
                        {
                            MessageBox.Show(_mResourceMgr.GetString("InvalidModularServerHostName", ci)); //The device does not belong to Multi-Flex Modular server or Community string mismatch
                        }

                        CMM_IPOrHostName.Enabled = true;
                        Rnd_Range.Enabled = true;
                        break;
                        
                    // Address mode: same flow as host-name mode, but the typed address is used as
                    // is, with no lookup.
                    case 0:

                        CMM_IPOrHostName.Enabled = false;
                        Rnd_Range.Enabled = false;

                        TextReader tmpCMMStr = new StreamReader(sCMMIPPath);
                        if (tmpCMMStr.ReadLine() == _uCMMIP)
                        {
                            MessageBox.Show(_mResourceMgr.GetString("ModularServerhasalreadybeenDiscovered", ci));
                            tmpCMMStr.Close();
                            CMM_IPOrHostName.Enabled = true;
                            Rnd_Range.Enabled = true;
                            return (_uCMMIP);
                        }
                        tmpCMMStr.Close();

              
                        // Fresh ServerInfo and bStatus so nothing from an earlier call carries
                        // into this probe.
                        sServerInfo = new ServerInfo();
                        bStatus = false;

                        sServerInfo.Community = SNMPCommunity;
                        sServerInfo.ServerIPAddress = _uCMMIP;
                     
                        status = SafeNativeMethods.IntelSrvrMgmt_MMDiscoverServer(ref sServerInfo, ref bStatus);

                        if (status == 0 && bStatus != false)
                        {
                            TextWriter tmpString = new StreamWriter(sCommunityPath);
                            tmpString.WriteLine(textBox_SNMP.Text);
                            tmpString.Close();

                            if (CheckIfSameCMM(_uCMMIP, SNMPCommunity) == true)
                            {
                                ipAddr = _uCMMIP;
                                ReturnVal = 0;
                                MessageBox.Show(_mResourceMgr.GetString("ModularServerDiscoveryisSuccessful", ci));
                            }
                            else
                            {
                                MessageBox.Show(_mResourceMgr.GetString("EnteredCMMIPisnotoncurrentsystem", ci));
                            }
                        }
                        else
                        {
                            MessageBox.Show(_mResourceMgr.GetString("EnteredIPaddressisnotaModularServer", ci)); //The device does not belong to Multi-Flex Modular server or Community string mismatch
                        }

                        CMM_IPOrHostName.Enabled = true;
                        Rnd_Range.Enabled = true;

                        break;

                    // Range mode: start and end were checked by ValidateIPRange, so they share the
                    // first three octets and only the last one varies.
                    case 2:

                        Start_IP.Enabled = false;
                        End_IP.Enabled = false;
                        rad_ModularServerIPOrHostName.Enabled = false;

                        char[] IPSplitter = new Char[] { '.' };

                        String[] CMM_Split = _uCMMIP.Split(IPSplitter);
                        string CMM_Octate = CMM_Split[0] + "." + CMM_Split[1] + "." + CMM_Split[2] + ".";

                        int Eth_Start = Convert.ToInt32(CMM_Split[3]);

                        CMM_Split = _End_IP.Split(IPSplitter);
                        int Eth_End = Convert.ToInt32(CMM_Split[3]);


                        // The saved address is read once before the loop and compared with each
                        // candidate.
                        TextReader tmp = new StreamReader(sCMMIPPath);
                        string sLastDiscoveredServer = tmp.ReadLine();
                        tmp.Close();
    
    
                        for (int Eth_Current = Eth_Start; Eth_Current <= Eth_End; Eth_Current++)
                        {
                             string sTmpCMMIP=CMM_Octate + Eth_Current.ToString();
                            // A saved address inside the range returns at once, without probing
                            // the addresses before it.
                            if (sLastDiscoveredServer == sTmpCMMIP) 
                            {
                                MessageBox.Show(_mResourceMgr.GetString("ModularServerhasalreadybeenDiscovered", ci));
                                Start_IP.Enabled = false;
                                End_IP.Enabled = false;
                                rad_ModularServerIPOrHostName.Enabled = false;
                                return (sTmpCMMIP);
                            }
                            
                            sServerInfo.Community = SNMPCommunity;        
                            sServerInfo.ServerIPAddress = sTmpCMMIP;
                           
                            status = SafeNativeMethods.IntelSrvrMgmt_MMDiscoverServer(ref sServerInfo, ref bStatus);
                            
                              if (status == 0)
                                {
                                    // Each responding module saves the community string, but only
                                    // one passing CheckIfSameCMM ends the loop.
                                    if (bStatus == true)
                                    {
                                        TextWriter tmpString = new StreamWriter(sCommunityPath);
                                        tmpString.WriteLine(textBox_SNMP.Text);
                                        tmpString.Close();

                                        if (CheckIfSameCMM(sTmpCMMIP, SNMPCommunity) == true)
                                        {
                                            ipAddr = sTmpCMMIP;
                                            ReturnVal = 0;
                                            MessageBox.Show(_mResourceMgr.GetString("ModularServerDiscoveryisSuccessful", ci)); 
                                            break;
                                        }
                                    }
                                }
                            }
                        // Shows the not-found message only when nothing matched and the last
                        // status isn't -1.
                        if ((string.IsNullOrEmpty(ipAddr)) && (status != -1))
                        {
                            MessageBox.Show(_mResourceMgr.GetString("EnteredIPaddressisnotaModularServer", ci)); //The device does not belong to Multi-Flex Modular server or Community string mismatch
                        }

                        Start_IP.Enabled = true;
                        End_IP.Enabled = true;
                        rad_ModularServerIPOrHostName.Enabled = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                // A failure is shown and the inputs locked above are given back for another try.
                MessageBox.Show(ex.Message);
                if (inputMode == 2)
                {
                    Start_IP.Enabled = true;
                    End_IP.Enabled = true;
                    rad_ModularServerIPOrHostName.Enabled = true;
                }
                else
                {
                    CMM_IPOrHostName.Enabled = true;
                    Rnd_Range.Enabled = true;
                }
            }

            // Any exception above leaves this empty, so the caller writes nothing.
            return ipAddr;
        }

        /// <summary>
        /// Function to Handle Close event for Close button
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Arguments</param>
        private void Close_button_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        internal string getRequestXML(SessionInfo sSessionInfo)
        {
            // Request body naming the session's connection handle, wrapped in Request and SESSION
            // elements.
            return "<Request><SESSION><connectionHandle>" + sSessionInfo.ConnectionHandle + "</connectionHandle></SESSION></Request>";
        }

        internal string getRequestXML(SessionInfo sSessionInfo, DeviceInfo sDeviceInfo)
        {
            // The handle comes from the form's stored session; CheckIfSameCMM passes that same
            // session, and the device type and ID select which module is queried.
            return "<Request><SESSION><connectionHandle>" + this._mSessionID.ConnectionHandle +
                            "</connectionHandle></SESSION><DEVICE_INFO><deviceType>" + sDeviceInfo.TypeOfDevice + "</deviceType>" +
                            "<deviceID>" + sDeviceInfo.DeviceID + "</deviceID></DEVICE_INFO></Request>";
        }

        internal string getXMLHeader()
        {

            string getHeader = "";
        

            // Builds the schema path from the install folder; an empty folder leaves just the bare
            // schema file name.
            getHeader = UtilitySet.GetInstallDirPath();

            if (getHeader == "")
            {

                getHeader = "MultiFlexMgmtSchema.xsd";

            }
            else
            {
                getHeader += "\\" + "MultiFlexMgmtSchema.xsd";
            }


            // Opens the XML declaration and the root element; closeXML must be appended after the
            // body so the document is well formed.
            getHeader = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + 
                "<MultiFlexMgmtAPIs xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:noNamespaceSchemaLocation=\"file:/" + 
                getHeader + "\">";
            return (getHeader);

        }

        internal string closeXML()
        {

            // Closing tag matching the root opened by getXMLHeader.
            return "</MultiFlexMgmtAPIs>";


        }
    
        
        /// <summary>
        /// Function to handle GetCurrentMACAddress
        /// </summary>
        internal string GetCurrentMACAddress()
        {
            // Queries WMI for adapter configurations and keeps the MAC of the first IP-enabled
            // adapter in enumeration order; adapters without IP are skipped.
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            string MACAddress = String.Empty;
            foreach (ManagementObject mo in moc)
            {
                if (MACAddress == String.Empty)  // only return MAC Address from first card
                {
                    if ((bool)mo["IPEnabled"] == true) MACAddress = mo["MacAddress"].ToString();
                }
                // Each management object is disposed as the loop goes, whether or not it was used.
                mo.Dispose();
            }
            moc.Dispose();
            mc.Dispose();
            // Strips separators, so "AA:BB:CC:DD:EE:FF" becomes the 12-character "AABBCCDDEEFF"
            // compared in CheckIfSameCMM; with no IP-enabled adapter the result is empty.
            MACAddress = MACAddress.Replace(":", "");
            return MACAddress;
        }

        /// <summary>
        /// Function to handle CheckIfSameCMM
        /// </summary>
        /// <param name="ip">ip</param>
        /// <param name="SNMPcommunityString">SNMPcommunityString</param>
        internal bool CheckIfSameCMM(string ip, string SNMPcommunityString)
        {            
            string strMac = GetCurrentMACAddress();
            ServerInfo sServerInfo;
            sServerInfo = new ServerInfo();
            bool identified = false;
            sServerInfo.Community = SNMPcommunityString;
            sServerInfo.ServerIPAddress = ip;
            int status;
            int index; //CMM Position
            int ret_val;
            // Starting reply capacity; it is passed by reference to the XML call and reused for
            // the retry's new builder.
            int BuffLen = 10000; //Buffer Length
            StringBuilder strBuffer;
            DeviceInfo sDeviceInfo;
            string str;

            try
            {
                // Opens a management session to the module at ip with the given community, and
                // stores its handle in _mSessionID for the requests and the disconnect.
                status = SafeNativeMethods.IntelSrvrMgmt_MMGetConnection(ref sServerInfo, ref this._mSessionID);

                if (status == 0)
                {
                    // Queries blades 1 to 6 in turn, and stops at the first MAC match.
                    for (index = 1; index <= 6; index++) /* Multi-Flex can have 6 DM and 6 CMM, 6 is enough*/
                    {
                        sDeviceInfo = new DeviceInfo();
                        sDeviceInfo.TypeOfDevice = (int)DeviceType.DEVICE_TYPE_BLADE;
                        sDeviceInfo.DeviceID = (byte)index;

                        do
                        {
                            // Each try starts a fresh builder holding just the request, since the
                            // same buffer carries the request in and the reply out.
                            strBuffer = new StringBuilder(BuffLen);

                            str = getXMLHeader() + "<MgmtAPI><IntelSrvrMgmt_MMGetComputerSystemMacInfo>"
                                    + getRequestXML(this._mSessionID, sDeviceInfo)
                                    + "</IntelSrvrMgmt_MMGetComputerSystemMacInfo></MgmtAPI>" + closeXML();

                            strBuffer.Append(str);
                            // If the call writes a larger length back into BuffLen, the next try's
                            // builder gets that capacity.
                            ret_val = SafeNativeMethods.IntelSrvrMgmt_MMGetManagementXMLInfo(strBuffer, ref BuffLen);
                        } while ((ret_val == (int)api_status.STATUS_INSUFFICIENT_MEMORY));  /* XML data truncated error  MF_STATUSCODE_LOUDATATRUNCATED */

                        // Only a zero return is parsed; other codes move on to the next device ID.
                        if (ret_val == 0)
                        {
                            xPath = "/MultiFlexMgmtAPIs/MgmtAPI/IntelSrvrMgmt_MMGetComputerSystemMacInfo/Response/COMPUTER_SYSTEM_MAC_INFO/serverMac";
                            doc.LoadXml(strBuffer.ToString());
                            // Each serverMac node may hold several children, and only the
                            // binaryValue ones are compared.
                            elements = doc.SelectNodes(xPath);

                            foreach (System.Xml.XmlElement element in elements)
                            {
                                foreach (System.Xml.XmlElement element1 in element.ChildNodes)
                                {
                                    if (element1.Name.Equals("binaryValue"))
                                    {
                                        // Compares the first 12 characters case-sensitively with
                                        // the local MAC, which matches the colon-free form from
                                        // GetCurrentMACAddress.
                                        if ((String.Compare(element1.InnerText, 0, strMac, 0, 12)) == 0)
                                        {
                                            // Closes the connection and returns as soon as one
                                            // reported server MAC matches this machine.
                                            identified = true;
                                            SafeNativeMethods.IntelSrvrMgmt_MMDisconnectServer(ref this._mSessionID);
                                            return (identified);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception )
            {
            }

            //Close the Management Connection.
            status = SafeNativeMethods.IntelSrvrMgmt_MMDisconnectServer(ref this._mSessionID);

            // Reached when the connection failed, no device reported a matching MAC or an
            // exception was thrown.
            return false;
        }
    }
}
