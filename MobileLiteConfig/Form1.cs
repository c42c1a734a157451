/*
 * Edits a shared INI file of server, multicast, AES and P2P settings and returns the user's choice
 * through DialogResult. Form1_Load reads the INI, fills and localizes the controls, and checks a
 * named global mutex to decide whether the service already runs, which switches the form between
 * start mode and stop mode. btnAppy_Click then either confirms a stop or validates the fields and
 * writes them back before closing. Form1_FormClosing turns the exit flags set there into OK or
 * Abort, and the P2P id is shared among Load, Start and Regenerate, which each keep it in the INI
 * and show it as a QR code.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using MultiLanguage;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using ZXing;
using System.Reflection;
using Microsoft.Win32;


namespace MobileLiteConfig {
    public partial class Form1 : Form {
        /// <summary>
        /// Folder that holds GeoRSW.ini, under the machine-wide application data folder; every INI
        /// read and write in this form goes there.
        /// </summary>
        string m_gv_folder;
        /// <summary>
        /// Set with m_stop_exit just before Close so Form1_FormClosing can pick the DialogResult;
        /// at most one of the two is true.
        /// </summary>
        bool m_normal_exit;
        bool m_stop_exit;
        CMultiLanguage4 m_lang;
        /// <summary>
        /// Stays false until Form1_Load ends, so the multicast info box is not shown while Load
        /// fills the check box.
        /// </summary>
        bool m_inited;
        string m_str_only_h264;
        /// <summary>
        /// Current P2P id, shown as the QR code; it is set in Load, made if empty on Start, and
        /// replaced by Regenerate.
        /// </summary>
        string p2p_id;
        /// <summary>
        /// True when the mutex probe in Load finds the mutex already present; it puts the Start
        /// button into stop mode.
        /// </summary>
        bool m_started;

        bool m_allow_stop;
        bool m_allow_config;

        /// <summary>
        /// Any nonzero argument counts as true, so 1 and -1 both allow stopping or configuring.
        /// </summary>
        public Form1(int allow_stop, int allow_config) {
            InitializeComponent();


            string sCommomAppFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            m_gv_folder = sCommomAppFolder + "\\LanlaTra\\Multicam";
            m_lang = null;

            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.AssemblyResolve += new ResolveEventHandler(currentDomain_AssemblyResolve);

            m_allow_stop = (allow_stop != 0 );
            m_allow_config = (allow_config != 0);

        }

        private Assembly currentDomain_AssemblyResolve(object sender, ResolveEventArgs args) {
            string startupPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string filenamePath = Path.Combine(startupPath,
                                               new AssemblyName(args.Name).Name + "_40.dll");

            if (!File.Exists(filenamePath))
            {
                return (null);
            }
            return Assembly.LoadFrom(filenamePath);
        }

        /// <summary>
        /// Enables the multicast fields with the check box; the info message appears only for user
        /// changes after Load, since m_inited is false before then.
        /// </summary>
        void after_enable_multicast_changed(bool enable)
        {
            tbMulticastAddr.Enabled = enable;
            tbMulticastPort.Enabled = enable;
            tbTTL.Enabled = enable;
            comboInterface.Enabled = enable;
            if (enable && m_inited) {
                MessageBox.Show(m_str_only_h264, "Info", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Draws the id with a fixed scheme prefix as a QR code sized to the picture box, 320 by
        /// 320 here; the prefixed text also stays in lbP2P, which Load hides.
        /// </summary>
        void refresh_qrcode(string qrcode)
        {
            lbP2P.Text = "gv-relay2://" + qrcode;
            var writer = new BarcodeWriter();
            writer.Format = BarcodeFormat.QR_CODE;
            writer.Options = new ZXing.Common.EncodingOptions();
            writer.Options.Width = picQRcode.Width;
            writer.Options.Height = picQRcode.Height;

            var bitmap = writer.Write(lbP2P.Text);

            picQRcode.Image = new Bitmap(bitmap);
        }

        /// <summary>
        /// Makes a random GUID and, when a MAC string is returned, puts it in place of the GUID's
        /// last 12-character group, so a 12-character MAC keeps the id 36 characters long with the
        /// MAC as its tail. With an empty MAC the plain GUID is used.
        /// </summary>
        string generate_qrcode()
        {
            Guid id = Guid.NewGuid();
            string mac = NetInfo.nai_get_mac_addr(0);
            if (mac == "")
            {
                return id.ToString();
            }

            string qrcode = id.ToString();
            string last_group = qrcode.Substring(qrcode.Length - 12);
            qrcode = qrcode.Replace(last_group, mac);
                                                       
            return qrcode;
        }

        private void Form1_Load(object sender, EventArgs e) {
            m_lang = new CMultiLanguage4();
            m_lang.OpenXML(Application.StartupPath + "\\MobileServerLite.xml");


            // The mutex is opened and closed at once only as a probe: bCreateNew comes back false
            // when another holder already has it, and that sets m_started below.
            bool bCreateNew = false;
            Mutex sapMutex = new Mutex(false, "Global\\YDvrRtspSvrMutex", out bCreateNew);
            sapMutex.Close();


            Ini.IniFile MyIni = new Ini.IniFile(m_gv_folder + "\\GeoRSW.ini");
            string enable_multicast_str = MyIni.IniReadValue("NvrMulticast", "enable");
            string enable_aes_str = MyIni.IniReadValue("ServerInfo", "EnableAES");
            string enable_p2p_str = MyIni.IniReadValue("ServerInfo", "p2p_enable");
            string p2p_port = MyIni.IniReadValue("ServerInfo", "p2p_port");
            string p2p_verify_id = MyIni.IniReadValue("ServerInfo", "p2p_verify_id");
            // An empty or unlisted value falls back to 443, since the list is drop-down only and
            // holds just "443" and "9443".
            if (!cbP2pPort.Items.Contains(p2p_port)) {
                p2p_port = "443";
            }
            cbP2pPort.SelectedItem = p2p_port;
            
            p2p_id = MyIni.IniReadValue("ServerInfo", "p2p_id");
            // With verification on, the last 12 characters are taken as a MAC; if nai_is_mac_exist
            // returns 0 the id is cleared, so the next step makes and saves a fresh one.
            if (p2p_id != "" && p2p_verify_id == "1")
            {
                string mac = p2p_id.Substring(p2p_id.Length-12);
                int exist = NetInfo.nai_is_mac_exist(mac);
                if (exist == 0)
                {
                    p2p_id = "";
                }
            }
            if (p2p_id == "") {
                p2p_id = generate_qrcode();
                MyIni.IniWriteValue("ServerInfo", "p2p_id", p2p_id);
                // New ids that end in a MAC are saved with the verify flag set, so later loads
                // check their MAC suffix.
                MyIni.IniWriteValue("ServerInfo", "p2p_verify_id", (NetInfo.nai_get_mac_addr(0) == "") ? "0" : "1");
            }
            refresh_qrcode(p2p_id);

            // TryParse leaves 0 on text that is empty or not a number, so a missing flag shows as
            // unchecked.
            int enable_multicast = 0;
            int enable_aes = 0;
            int enable_p2p = 0;
            int.TryParse(enable_multicast_str, out enable_multicast);
            int.TryParse(enable_aes_str, out enable_aes);
            int.TryParse(enable_p2p_str, out enable_p2p);
            // Setting Checked may raise CheckedChanged, but m_inited is still false, so no message
            // is shown; the direct call then sets the enabled state of the fields either way.
            cbEnableMulticast.Checked = (enable_multicast != 0);
            after_enable_multicast_changed(enable_multicast != 0);
            cbEnableAES.Checked = (enable_aes != 0);
            cbP2PEnable.Checked = (enable_p2p != 0);
            string server_port_str = MyIni.IniReadValue("ServerInfo", "svrPort");
            string muticast_address = MyIni.IniReadValue("NvrMulticast", "multicast_address");
            string muticast_port_str = MyIni.IniReadValue("NvrMulticast", "port_start");
            string muticast_ttl_str = MyIni.IniReadValue("NvrMulticast", "ttl");
            string muticast_interface_address = MyIni.IniReadValue("NvrMulticast", "interface_address");
            string muticast_interface_mac = MyIni.IniReadValue("NvrMulticast", "interface_mac");

            tbMulticastAddr.Text = muticast_address;
            UInt16 muticast_port;
            // A value outside 0 to 65535 or not a number fails UInt16.TryParse, so "70000" shows
            // the default 1000; the server port falls back to 56000 the same way.
            if (UInt16.TryParse(muticast_port_str, out muticast_port))
            {
                tbMulticastPort.Text = muticast_port.ToString();
            }
            else
            {
                tbMulticastPort.Text = "1000";
            }

            UInt16 server_port;
            if (UInt16.TryParse(server_port_str, out server_port))
            {
                tbServerPort.Text = server_port.ToString();
            }
            else
            {
                tbServerPort.Text = "56000";
            }

            // If parsing fails the TTL stays 5; no range is checked here, since Start checks 1 to
            // 10.
            int muticast_ttl = 5;
            try
            {
                muticast_ttl = int.Parse(muticast_ttl_str);
            }
            catch (Exception)
            {
            }

            tbTTL.Text = muticast_ttl.ToString();
            
            // Lists each IPv4 address of Ethernet and Wi-Fi adapters; all addresses of one adapter
            // share its MAC, so the last address of the saved adapter ends up selected.
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 || adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                {
                    foreach (UnicastIPAddressInformation ip in adapter.GetIPProperties().UnicastAddresses)
                    {
                        if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            ComboboxItem item = new ComboboxItem();
                            item.Text = adapter.Name + "(" + ip.Address.ToString() + ")";
                            item.Value = ip.Address.ToString();
                            item.mac = adapter.GetPhysicalAddress().ToString();
                            int index = comboInterface.Items.Add(item);
                            if (item.mac == muticast_interface_mac)
                            {
                                comboInterface.SelectedIndex = index;
                            }
                        }
                    }
                    // Runs after each adapter: if nothing matched yet, the first item is chosen,
                    // and a later MAC match still replaces it.
                    if (comboInterface.SelectedItem == null && comboInterface.Items.Count > 0)
                    {
                        comboInterface.SelectedIndex = 0;
                    }
                }
            }

            // The TTL label and the QR Code tab keep their designer text, since no string is
            // loaded for them.
            lbServerPort.Text = m_lang.GetStringFromXML("IDS_SERVER_PORT");
            cbEnableMulticast.Text = m_lang.GetStringFromXML("IDS_ENABLE_MULTICAST");
            lbMuticastAddr.Text = m_lang.GetStringFromXML("IDS_MULTICAST_ADDR");
            lbMuticastPort.Text = m_lang.GetStringFromXML("IDS_MULTICAST_PORT_START");
            lbInterface.Text = m_lang.GetStringFromXML("IDS_NET_INTERFACE_ADDR");
            cbEnableAES.Text = m_lang.GetStringFromXML("IDS_ENABLE_AES");

            btnAppy.Text = m_lang.GetStringFromXML("IDS_START");
            btnCancel.Text = m_lang.GetStringFromXML("IDS_CANCEL");
            m_str_only_h264 = m_lang.GetStringFromXML("IDS_ONLY_H264");
            tabPage1.Text = m_lang.GetStringFromXML("IDS_BASIC");

            cbP2PEnable.Text = m_lang.GetStringFromXML("IDS_ENABLE");
            
            m_inited = true;

            m_started = !bCreateNew;

            // When the service runs or configuring is not allowed, the Basic tab goes away and
            // only the QR code, Regenerate and the port list remain.
            if(m_started || !m_allow_config)
            {
                tabControl1.TabPages.Remove(tabPage1);
                cbP2PEnable.Visible = false;
                
                
            }
            if( m_started )
            {
                btnAppy.Text = "Stop Service";
                btnCancel.Visible = false;
                

            }
            // This rule holds in start mode too, so without the stop permission the Start button
            // is disabled as well.
            if(!m_allow_stop )
            {
                btnAppy.Enabled = false;
            }
            else
            {
                btnAppy.Enabled = true;
            }

            lbP2P.Visible = false;

        }

        /// <summary>
        /// In stop mode a Yes only sets the stop flag and closes, giving Abort. Otherwise every
        /// field is checked before any write, so a rejected value leaves the INI unchanged.
        /// </summary>
        private void btnAppy_Click(object sender, EventArgs e) {
            if (m_started) {
                DialogResult dr = MessageBox.Show("Stop Mobile Server ?", "Confirm", MessageBoxButtons.YesNo);
                if (dr == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
                m_stop_exit = true;
                m_normal_exit = false;
                this.Close();
                return;
            }

            int enable_multicast = 0;
            int enable_aes = 0;
            string muticast_address = tbMulticastAddr.Text;
            string muticast_port_str = tbMulticastPort.Text;
            string server_port_str = tbServerPort.Text;
            string muticast_ttl_str = tbTTL.Text;
            int muticast_port = 0;
            int server_port = 56000;
            int ttl = 0;
            int enable_p2p = 0;

            Trace.WriteLine("btnAppy_Click: 1");
            enable_multicast = (cbEnableMulticast.Checked) ? (1) : (0);
            enable_aes = (cbEnableAES.Checked) ? (1) : (0);
            Trace.WriteLine("btnAppy_Click: 2");
            enable_p2p = (cbP2PEnable.Checked) ? (1) : (0);

            // A value that does not parse becomes -1 so the range check below rejects it; "0" and
            // "65536" are rejected too. This port is checked even when multicast is off.
            try
            {
                muticast_port = int.Parse(muticast_port_str);
            }
            catch (Exception)
            {
                muticast_port = -1;
            }
            Trace.WriteLine("btnAppy_Click: 3");
            if (muticast_port <= 0 || muticast_port > 65535)
            {
                tbMulticastPort.Focus();
                MessageBox.Show("Invalid Port Value", "Error");
                return;
            }
            Trace.WriteLine("btnAppy_Click: 4");

            try
            {
                server_port = int.Parse(server_port_str);
            }
            catch (Exception)
            {
                server_port = -1;
            }
            Trace.WriteLine("btnAppy_Click: 5");
            if (server_port <= 0 || server_port > 65535)
            {
                tbServerPort.Focus();
                MessageBox.Show("Invalid Port Value", "Error");
                return;
            }

            Trace.WriteLine("btnAppy_Click: 6");

            try
            {
                ttl = int.Parse(muticast_ttl_str);
            }
            catch (Exception)
            {
                ttl = -1;
            }
            Trace.WriteLine("btnAppy_Click: 7");
            // TTL must be 1 to 10, so "0", "11" and any text that is not a number show the error.
            if (ttl <= 0 || ttl > 10)
            {
                tbTTL.Focus();
                MessageBox.Show("Invalid TTL Value", "Error");
                return;
            }

            Trace.WriteLine("btnAppy_Click: 8");

            //save to .ini
            Ini.IniFile MyIni = new Ini.IniFile(m_gv_folder + "\\GeoRSW.ini");
            MyIni.IniWriteValue("ServerInfo", "EnableAES", enable_aes.ToString());
            MyIni.IniWriteValue("NvrMulticast", "enable", enable_multicast.ToString());
            MyIni.IniWriteValue("NvrMulticast", "multicast_address", muticast_address);
            MyIni.IniWriteValue("NvrMulticast", "port_start", muticast_port.ToString());
            MyIni.IniWriteValue("NvrMulticast", "ttl", ttl.ToString());
            Trace.WriteLine("btnAppy_Click: 9");
            // With no adapter listed, the saved interface is kept.
            if (comboInterface.SelectedItem != null)
            {
                MyIni.IniWriteValue("NvrMulticast", "interface_address", ((ComboboxItem)comboInterface.SelectedItem).Value.ToString());
                MyIni.IniWriteValue("NvrMulticast", "interface_mac", ((ComboboxItem)comboInterface.SelectedItem).mac);
            }
            MyIni.IniWriteValue("ServerInfo", "svrPort", server_port.ToString());
            MyIni.IniWriteValue("ServerInfo", "p2p_enable", enable_p2p.ToString());
            // Mirrors Load: an empty id is made and saved here, with its verify flag.
            if (p2p_id == "") {
                p2p_id = generate_qrcode();
                MyIni.IniWriteValue("ServerInfo", "p2p_id", p2p_id);
                MyIni.IniWriteValue("ServerInfo", "p2p_verify_id", (NetInfo.nai_get_mac_addr(0) == "") ? "0" : "1");
            }
            // Load always selects a listed port, so the drop-down list has a selection here.
            string p2p_port = cbP2pPort.SelectedItem.ToString();
            MyIni.IniWriteValue("ServerInfo", "p2p_port", p2p_port);
            Trace.WriteLine("btnAppy_Click: 10");
            m_normal_exit = true;
            m_stop_exit = false;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cbEnableMulticast_CheckedChanged(object sender, EventArgs e) {
            after_enable_multicast_changed(cbEnableMulticast.Checked);
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Overrides DialogResult from the exit flags; on Cancel or any other close both are false
        /// and the result is left as it was.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e) {
            if (m_normal_exit) {
                this.DialogResult = DialogResult.OK;
            } else if (m_stop_exit) {
                this.DialogResult = DialogResult.Abort;
            }
        }

        /// <summary>
        /// Writes a new id and verify flag to the INI at once, so the change stays even if the form
        /// is later cancelled.
        /// </summary>
        private void btnRegenerate_Click(object sender, EventArgs e)
        {
            Ini.IniFile MyIni = new Ini.IniFile(m_gv_folder + "\\GeoRSW.ini");
            p2p_id = generate_qrcode();
            MyIni.IniWriteValue("ServerInfo", "p2p_id", p2p_id);
            MyIni.IniWriteValue("ServerInfo", "p2p_verify_id", (NetInfo.nai_get_mac_addr(0) == "") ? "0" : "1");
            refresh_qrcode(p2p_id);
        }
    }
}
