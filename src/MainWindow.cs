/*
 * Shows the host list in a grid and the selected host's details in a read-only text pane, and
 * sends toolbar, menu and context-menu commands to dialogs and Host operations. On Load it wires
 * the event handlers, starts a background ping thread for each host from Host.getHostList, fills
 * the grid and loads four status icons into Host.IconList. Each grid row stores its Host object in
 * a hidden fifth column (index 4). rebuildDataView, updateDataView and selectionEventHandler read
 * that object back to set selectedHost. Edit, delete and wake do nothing while selectedHost is
 * null. After any dialog that may change hosts or settings, the grid and the ping threads are
 * refreshed in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WoL_Manager
{
    public class MainWindow : Form
    {
        
        #region Components
        /// <summary>
        /// Container that owns the NotifyIcon and the ContextMenuStrip; Dispose releases it.
        /// </summary>
        private IContainer components = null;
        protected MenuStrip menuStrip1;
        protected ToolStripMenuItem FileMenuItem1;
        protected ToolStripMenuItem QuitMenuItem1;
        protected ToolStripMenuItem HelpMenuItem1;
        protected ToolStripMenuItem AboutMenuItem1;
        protected Panel panel1;
        protected SplitContainer splitContainer1;
        /// <summary>
        /// The grid is read-only, allows one selected row only and selects whole rows, so
        /// SelectedRows holds at most one row and [0] is that row.
        /// </summary>
        protected DataGridView DataGridHosts;
        protected ToolStrip ButtonBar1;
        protected RichTextBox OutputTextBox;
        protected ToolStripButton AddMenuItem1;
        protected ToolStripButton WakeMenuItem1;
        public ToolStripButton DeleteMenuItem1;
        protected ToolStripSeparator toolStripSeparator2;
        protected ToolStripButton EditMenuItem1;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private DataGridViewImageColumn ColumnIcon;
        private DataGridViewTextBoxColumn ColumnName;
        private DataGridViewTextBoxColumn ColumnIP;
        private DataGridViewTextBoxColumn Status;
        /// <summary>
        /// Hidden column that holds the Host object at cell index 4. Cells are read by position,
        /// and Cells uses the column's Index rather than its DisplayIndex, so user column
        /// reordering does not move it. Changing the column order in AddRange would break every
        /// (Host)cells[4] cast.
        /// </summary>
        private DataGridViewTextBoxColumn ColumnHost;
        private ToolStripMenuItem SettingsMenuItem1;
        /// <summary>
        /// Tray icon; clicking it brings back the window that resizeEventHandler hid from the
        /// taskbar.
        /// </summary>
        private NotifyIcon TaskBarIcon;
        private ContextMenuStrip DataViewContextMenu;
        private ToolStripMenuItem AddMenuItem2;
        private ToolStripMenuItem EditMenuItem2;
        private ToolStripMenuItem DeleteMenuItem2;
        private ToolStripMenuItem WakeMenuItem2;
        #endregion

        #region Code-Variables
        /// <summary>
        /// Host of the currently selected row, or null when no row is selected; every command that
        /// needs a host returns early on null.
        /// </summary>
        Host selectedHost;
        /// <summary>
        /// Row index of the selection, set together with selectedHost.
        /// </summary>
        int hostIndex;
        #endregion

        public MainWindow()
        {
            // Only layout is built here; the command and selection handlers are attached later in
            // MainWindow_Load.
            InitializeComponent();
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true and the designer
            // container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
                TaskBarIcon.Dispose(); // Mono's NotifyIcon doesn't add itself to components
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout: a menu strip on top and a panel filling the rest. The panel holds the
        /// toolbar above a horizontal split, with the grid in the upper part and the output box in
        /// the lower. The Edit, Delete and Wake items in the toolbar and the context menu start
        /// disabled until a row is selected. Load is the only event wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.FileMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.QuitMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingsMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.DataGridHosts = new System.Windows.Forms.DataGridView();
            this.ColumnIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnHost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OutputTextBox = new System.Windows.Forms.RichTextBox();
            this.ButtonBar1 = new System.Windows.Forms.ToolStrip();
            this.AddMenuItem1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItem1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.DeleteMenuItem1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.WakeMenuItem1 = new System.Windows.Forms.ToolStripButton();
            this.TaskBarIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.DataViewContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AddMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.WakeMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridHosts)).BeginInit();
            this.ButtonBar1.SuspendLayout();
            this.DataViewContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenuItem1,
            this.SettingsMenuItem1,
            this.HelpMenuItem1});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(642, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // FileMenuItem1
            // 
            this.FileMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.QuitMenuItem1});
            this.FileMenuItem1.Name = "FileMenuItem1";
            this.FileMenuItem1.Size = new System.Drawing.Size(59, 20);
            this.FileMenuItem1.Text = "&Program";
            // 
            // QuitMenuItem1
            // 
            this.QuitMenuItem1.Name = "QuitMenuItem1";
            this.QuitMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.QuitMenuItem1.Text = "&Quit";
            // 
            // SettingsMenuItem1
            // 
            this.SettingsMenuItem1.Name = "SettingsMenuItem1";
            this.SettingsMenuItem1.Size = new System.Drawing.Size(58, 20);
            this.SettingsMenuItem1.Text = "&Settings";
            // 
            // HelpMenuItem1
            // 
            this.HelpMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AboutMenuItem1});
            this.HelpMenuItem1.Name = "HelpMenuItem1";
            this.HelpMenuItem1.Size = new System.Drawing.Size(40, 20);
            this.HelpMenuItem1.Text = "&Help";
            // 
            // AboutMenuItem1
            // 
            this.AboutMenuItem1.Name = "AboutMenuItem1";
            this.AboutMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.AboutMenuItem1.Text = "&About...";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Controls.Add(this.ButtonBar1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(642, 422);
            this.panel1.TabIndex = 1;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.DataGridHosts);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.OutputTextBox);
            this.splitContainer1.Size = new System.Drawing.Size(642, 397);
            this.splitContainer1.SplitterDistance = 218;
            this.splitContainer1.TabIndex = 1;
            // 
            // DataGridHosts
            // 
            this.DataGridHosts.AllowUserToAddRows = false;
            this.DataGridHosts.AllowUserToDeleteRows = false;
            this.DataGridHosts.AllowUserToOrderColumns = true;
            this.DataGridHosts.AllowUserToResizeRows = false;
            this.DataGridHosts.BackgroundColor = System.Drawing.SystemColors.Window;
            this.DataGridHosts.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DataGridHosts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridHosts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnIcon,
            this.ColumnName,
            this.ColumnIP,
            this.Status,
            this.ColumnHost});
            this.DataGridHosts.ContextMenuStrip = this.DataViewContextMenu;
            this.DataGridHosts.Cursor = System.Windows.Forms.Cursors.Default;
            this.DataGridHosts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridHosts.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DataGridHosts.Location = new System.Drawing.Point(0, 0);
            this.DataGridHosts.MultiSelect = false;
            this.DataGridHosts.Name = "DataGridHosts";
            this.DataGridHosts.ReadOnly = true;
            this.DataGridHosts.RowHeadersVisible = false;
            this.DataGridHosts.RowTemplate.Height = 24;
            this.DataGridHosts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridHosts.ShowEditingIcon = false;
            this.DataGridHosts.Size = new System.Drawing.Size(642, 218);
            this.DataGridHosts.TabIndex = 0;
            // 
            // ColumnIcon
            // 
            this.ColumnIcon.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnIcon.HeaderText = "";
            this.ColumnIcon.MinimumWidth = 24;
            this.ColumnIcon.Name = "ColumnIcon";
            this.ColumnIcon.ReadOnly = true;
            this.ColumnIcon.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnIcon.Width = 24;
            // 
            // ColumnName
            // 
            this.ColumnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnName.HeaderText = "Name";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            // 
            // ColumnIP
            // 
            this.ColumnIP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnIP.HeaderText = "IP-Address";
            this.ColumnIP.Name = "ColumnIP";
            this.ColumnIP.ReadOnly = true;
            // 
            // Status
            // 
            this.Status.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Status.HeaderText = "Status";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            // 
            // ColumnHost
            // 
            this.ColumnHost.HeaderText = "";
            this.ColumnHost.Name = "ColumnHost";
            this.ColumnHost.ReadOnly = true;
            this.ColumnHost.Visible = false;
            // 
            // OutputTextBox
            // 
            this.OutputTextBox.DetectUrls = false;
            this.OutputTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OutputTextBox.Location = new System.Drawing.Point(0, 0);
            this.OutputTextBox.Name = "OutputTextBox";
            this.OutputTextBox.ReadOnly = true;
            this.OutputTextBox.Size = new System.Drawing.Size(642, 175);
            this.OutputTextBox.TabIndex = 0;
            this.OutputTextBox.Text = "";
            // 
            // ButtonBar1
            // 
            this.ButtonBar1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddMenuItem1,
            this.toolStripSeparator3,
            this.EditMenuItem1,
            this.toolStripSeparator4,
            this.DeleteMenuItem1,
            this.toolStripSeparator2,
            this.WakeMenuItem1});
            this.ButtonBar1.Location = new System.Drawing.Point(0, 0);
            this.ButtonBar1.Name = "ButtonBar1";
            this.ButtonBar1.Size = new System.Drawing.Size(642, 25);
            this.ButtonBar1.TabIndex = 0;
            this.ButtonBar1.Text = "ButtonBar";
            // 
            // AddMenuItem1
            // 
            this.AddMenuItem1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.AddMenuItem1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddMenuItem1.Name = "AddMenuItem1";
            this.AddMenuItem1.Size = new System.Drawing.Size(55, 22);
            this.AddMenuItem1.Text = "Add Host";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // EditMenuItem1
            // 
            this.EditMenuItem1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.EditMenuItem1.Enabled = false;
            this.EditMenuItem1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.EditMenuItem1.Name = "EditMenuItem1";
            this.EditMenuItem1.Size = new System.Drawing.Size(54, 22);
            this.EditMenuItem1.Text = "Edit Host";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // DeleteMenuItem1
            // 
            this.DeleteMenuItem1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.DeleteMenuItem1.Enabled = false;
            this.DeleteMenuItem1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DeleteMenuItem1.Name = "DeleteMenuItem1";
            this.DeleteMenuItem1.Size = new System.Drawing.Size(67, 22);
            this.DeleteMenuItem1.Text = "Delete Host";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // WakeMenuItem1
            // 
            this.WakeMenuItem1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.WakeMenuItem1.Enabled = false;
            this.WakeMenuItem1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.WakeMenuItem1.Name = "WakeMenuItem1";
            this.WakeMenuItem1.Size = new System.Drawing.Size(63, 22);
            this.WakeMenuItem1.Text = "Wake Host";
            // 
            // TaskBarIcon
            // 
            this.TaskBarIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("TaskBarIcon.Icon")));
            this.TaskBarIcon.Text = "WoL-Manager";
            this.TaskBarIcon.Visible = true;
            // 
            // DataViewContextMenu
            // 
            this.DataViewContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddMenuItem2,
            this.EditMenuItem2,
            this.DeleteMenuItem2,
            this.WakeMenuItem2});
            this.DataViewContextMenu.Name = "DataViewContextMenu";
            this.DataViewContextMenu.Size = new System.Drawing.Size(142, 92);
            // 
            // AddMenuItem2
            // 
            this.AddMenuItem2.Name = "AddMenuItem2";
            this.AddMenuItem2.Size = new System.Drawing.Size(141, 22);
            this.AddMenuItem2.Text = "Add Host";
            // 
            // EditMenuItem2
            // 
            this.EditMenuItem2.Enabled = false;
            this.EditMenuItem2.Name = "EditMenuItem2";
            this.EditMenuItem2.Size = new System.Drawing.Size(141, 22);
            this.EditMenuItem2.Text = "Edit Host";
            // 
            // DeleteMenuItem2
            // 
            this.DeleteMenuItem2.Enabled = false;
            this.DeleteMenuItem2.Name = "DeleteMenuItem2";
            this.DeleteMenuItem2.Size = new System.Drawing.Size(141, 22);
            this.DeleteMenuItem2.Text = "Delete Host";
            // 
            // WakeMenuItem2
            // 
            this.WakeMenuItem2.Enabled = false;
            this.WakeMenuItem2.Name = "WakeMenuItem2";
            this.WakeMenuItem2.Size = new System.Drawing.Size(141, 22);
            this.WakeMenuItem2.Text = "Wake Host";
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(642, 446);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainWindow";
            this.Text = "WoL-Manager v0.1 by ZalviLix";
            this.Load += new System.EventHandler(this.MainWindow_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridHosts)).EndInit();
            this.ButtonBar1.ResumeLayout(false);
            this.ButtonBar1.PerformLayout();
            this.DataViewContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Methoden
        #region Wichtige Sachen
        /// <summary>
        /// Aktualisiert das Datenanzeige mit neuen Werten
        /// </summary>
        public void rebuildDataView()
        {
            // Updates the grid in place instead of clearing it. Example: with 3 rows and 2 hosts,
            // rows 0 and 1 are overwritten and row 2 is removed. With 1 row and 3 hosts, row 0 is
            // overwritten and rows 1 and 2 are inserted.
            Host[] hosts = Host.getHostList(); // Holt die Hostliste
            DataGridViewRowCollection rows = this.DataGridHosts.Rows; // Holt die Zeilensammlung aller Zeilen
            // A null or empty host list clears the whole grid.
            if (hosts != null && hosts.Length > 0) // Wenn Hosts gefunden
            {
                for (int i = 0; i < hosts.Length; i++) // Für jeden Host
                {
                    // The value order must match the column order: icon, name, IP text, status
                    // text, then the Host object for the hidden column.
                    object[] row = { hosts[i].getStatusIcon(), hosts[i].Name, hosts[i].IP.ToString(),
                        hosts[i].getStatusString(),
                        hosts[i] }; // Erzeugt ein Array an Values aus den Sicht der Tabelle
                    if (rows.Count > i) // Wenn die Zeile existiert 
                        rows[i].SetValues(row); // Setzt die Werte der Zeile i anders fest
                    else
                        rows.Insert(i, row); // Fügt einfach Zeile hinzu
                }
                // The removal loop has no increment on purpose: each RemoveAt(i) shrinks Count and
                // shifts later rows down, so i stays at hosts.Length until Count equals it.
                if (rows.Count > hosts.Length) // Wenn mehr Zeilen existieren als Hosts vorhanden sind
                    for (int i = hosts.Length; i < rows.Count; ) // Löscht alle Zeilen, die überflüssig sind
                        rows.RemoveAt(i);
            }
            else // Wenn keine Hosts vorhanden
            {
                rows.Clear(); // Löscht alle Zeilen
            }
            // Aktualisiert hostIndex und selectedHost entsprechend
            DataGridViewSelectedRowCollection selection = this.DataGridHosts.SelectedRows; // Holt die selektierten Zeilen
            // selectedHost and hostIndex are only overwritten when a row is selected; with no
            // selection this method leaves them as they were.
            if (selection != null && selection.Count > 0) // Wenn ansonsten selektierte Zeilen existieren
            {
                this.hostIndex = selection[0].Index; // Holt den Index der ersten selektierten Zeile (ist im Prinzip die selektierte Zeile)
                DataGridViewCellCollection cells = selection[0].Cells; // Holt die Zellensammlung der ersten selektierten Zeile
                this.selectedHost = (Host)cells[4].Value; // Holt das Host-Objekt der selektierten Zeile
            }
        }
        /// <summary>
        /// Aktualisiert Icon, Name, IP-Adresse und Status in der Anzeige
        /// </summary>
        public void updateDataView()
        {
            // Rewrites only the four visible cells of existing rows from the Host each row already
            // holds. It never adds or removes rows, so a change in the number of hosts needs
            // rebuildDataView instead.
            DataGridViewRowCollection rows = this.DataGridHosts.Rows; // Holt die Zeilensammlung
            for (int i = 0; i < rows.Count; i++) // Für jede Zeile
            {
                DataGridViewCellCollection cells = rows[i].Cells; // Holt die Zellensammlung
                Host currenthost = (Host)cells[4].Value; // Holt den Host der aktuellen Zeile 
                // Rows whose hidden Host cell is null are skipped and keep their old values.
                if (currenthost != null) // Wenn Host nicht null
                {
                    cells[0].Value = currenthost.getStatusIcon(); // Setzt den Wert für die Spalte Icon in dieser Zeile
                    cells[1].Value = currenthost.Name; // Setzt den Wert für die Spalte Name in dieser Zeile
                    cells[2].Value = currenthost.IP.ToString(); // Setzt den Wert für die Spalte IP-Adresse in dieser Zeile
                    cells[3].Value = currenthost.getStatusString(); // Setzt den Wert für die Spalte Status in dieser Zeile
                }
            }

        }
        /// <summary>
        /// Starts one ping thread per host. Each PingThread takes the wait and timeout values
        /// from ManagerSettings at creation, so changed settings only apply to threads created
        /// later.
        /// </summary>
        private void createPingThreads()
        {
            Host[] hosts = Host.getHostList(); // Holt die Hostliste
            for (int i = 0; i < hosts.Length; i++) // Für jeden Host
            {
                // The new PingThread is stored on the host, and stopping later goes through
                // host.pingThread; the Thread object itself is not kept.
                PingThread pT = new PingThread(hosts[i].IP,ManagerSettings.PingWaitTime,ManagerSettings.PingTimeOut, hosts[i]); // Erzeuge einen Thread
                hosts[i].pingThread = pT; // Setzt das Pingthreadfeld des Hosts auf den Thread
                System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(pT.threadFunction));
                t.Start(); // Startet den Thread
            }
        }

        /// <summary>
        /// Stops every host's thread and clears the reference, so a following updatePingThreads
        /// starts a fresh thread for every host. It expects each host in the list to have a
        /// pingThread set.
        /// </summary>
        public void deletePingThreads()
        {
            Host[] hosts = Host.getHostList(); // Holt die Hostliste
            for (int i = 0; i < hosts.Length; i++) // Für jeden Host
            {
                hosts[i].pingThread.stopThread(); // Stoppt den Thread
                hosts[i].pingThread = null; // Entfernt den Thread-Verweis
            }
        }

        /// <summary>
        /// Starts threads only for hosts whose pingThread is null, so repeated calls do not start a
        /// second thread for a host that already has one.
        /// </summary>
        private void updatePingThreads()
        {
            Host[] hosts = Host.getHostList(); // Holt die Hostliste
            for (int i = 0; i < hosts.Length; i++) // Für jeden Host
            {
                if (hosts[i].pingThread == null) // Wenn kein Thread
                {
                    PingThread pT = new PingThread(hosts[i].IP, ManagerSettings.PingWaitTime, ManagerSettings.PingTimeOut, hosts[i]); // Erzeuge einen Thread
                    hosts[i].pingThread = pT; // Setzt das Pingthreadfeld des Hosts auf den Thread
                    System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(pT.threadFunction));
                    t.Start(); // Startet den Thread
                }

            }
        }
        #endregion

        #region Events
        #region Allgemeines
        /// <summary>
        /// Toolbar buttons and context-menu items share the same handlers, so both paths behave the
        /// same. Ping threads are created before the grid is filled. selectedHost is reset so no
        /// stale host is used before the first selection.
        /// </summary>
        private void MainWindow_Load(object sender, EventArgs e)
        {
            QuitMenuItem1.Click += new EventHandler(quitEventHandler);
            AboutMenuItem1.Click += new EventHandler(aboutEventHandler);
            AddMenuItem1.Click += new EventHandler(newHostEventHandler);
            DataGridHosts.SelectionChanged += new EventHandler(selectionEventHandler);
            DeleteMenuItem1.Click += new EventHandler(deleteEventHandler);
            EditMenuItem1.Click += new EventHandler(editHostEventHandler);
            WakeMenuItem1.Click += new EventHandler(wakeHostEventHandler);
            SettingsMenuItem1.Click += new EventHandler(settingsEventHandler);
            AddMenuItem2.Click += new EventHandler(newHostEventHandler);
            EditMenuItem2.Click += new EventHandler(editHostEventHandler);
            DeleteMenuItem2.Click += new EventHandler(deleteEventHandler);
            WakeMenuItem2.Click += new EventHandler(wakeHostEventHandler);
            createPingThreads();
            selectedHost = null;
            rebuildDataView();
            // Resize and tray-click handling is attached only after the grid has been filled.
            this.Resize += new EventHandler(resizeEventHandler);
            TaskBarIcon.Click += new EventHandler(taskBarIconEventHandler);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            // Each status icon is scaled to 24×24 to match the icon column width and the grid row
            // height. The array order (gray, green, red, yellow) is the order Host.IconList
            // receives.
            System.Drawing.Icon[] icons = {  new System.Drawing.Icon(((System.Drawing.Icon)(resources.GetObject("icon_gray"))), new System.Drawing.Size(24, 24)), 
                                 new System.Drawing.Icon(((System.Drawing.Icon)(resources.GetObject("icon_green"))), new System.Drawing.Size(24, 24)), 
                                 new System.Drawing.Icon(((System.Drawing.Icon)(resources.GetObject("icon_red"))), new System.Drawing.Size(24, 24)),
                                 new System.Drawing.Icon(((System.Drawing.Icon)(resources.GetObject("icon_yellow"))), new System.Drawing.Size(24, 24)) };
            Host.IconList = icons;
        }



        #endregion

        #region MenuItemEvents
        private void settingsEventHandler(object sender, EventArgs e)
        {
            // After the dialog closes, deletePingThreads followed by updatePingThreads replaces
            // every thread, which is how new wait and timeout values reach the pinging. The order
            // matters because updatePingThreads skips hosts that still have a thread. This runs
            // whether or not anything was changed.
            SettingsWindow settings = new SettingsWindow();
            settings.StartPosition = FormStartPosition.CenterParent;
            settings.ShowDialog(this);
            settings.Activate();
            settings.Dispose(); // A closed modal dialog is not disposed by itself
            deletePingThreads();
            updatePingThreads();
        }
        #endregion


        /// <summary>
        /// Restores a minimized window and brings it to the front. The Normal state fires Resize,
        /// which turns ShowInTaskbar back on.
        /// </summary>
        private void taskBarIconEventHandler(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
            this.Show();
            this.Focus();
            this.BringToFront();
        }


        /// <summary>
        /// Remembers that the last Resize saw the window minimized, so ShowInTaskbar is restored
        /// only once, on the first resize after leaving that state.
        /// </summary>
        private int resizeState = 0; // 0 = normal; 1 = minimized

        /// <summary>
        /// Trace: minimizing sets resizeState to 1 and hides the taskbar button. Restoring, for
        /// example through the tray icon, sets it back to 0 and shows the button. Ordinary resizes
        /// of a normal window change nothing.
        /// </summary>
        private void resizeEventHandler(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized) // Wenn minimiert
            {
                resizeState = 1;
                this.ShowInTaskbar = false; // Minimiertes verstecken in Taskbar
            }
            else // Wenn nicht minimiert
            {
                if(resizeState == 1) // Wenn vorher minimiert war
                {
                    resizeState = 0;
                    this.ShowInTaskbar = true;
                }
            }
        }

        #region GUI-Events

        private void wakeHostEventHandler(object sender, EventArgs e)
        {
            // The same handler serves the toolbar and the context menu; without a selection it
            // does nothing.
            if (selectedHost == null) return; // Wenn noch kein Host verfügbar -> return
            selectedHost.wakeHost(); // Sonst Host wecken
        }

        private void quitEventHandler(object sender, EventArgs e) // Wenn "beenden" Button des Menüs geklickt wird
        {
            this.Close(); // Macht "Close" auf sich selbst
        }

        private void aboutEventHandler(object sender, EventArgs e) // Wenn "info" Button des Menüs geklickt wird
        {
            AboutWindow aboutWindow = new AboutWindow();
            aboutWindow.StartPosition = FormStartPosition.CenterParent;
            aboutWindow.ShowDialog(this); // Erzeugt eine AboutWindow-instanz und zeigt diese
            aboutWindow.Activate(); // Aktiviert das Fenster, damit es im Vordergrund ist
            aboutWindow.Dispose(); // Gibt das geschlossene Fenster frei
        }

        /// <summary>
        /// Rebuilding first puts any new host into the grid, then updatePingThreads gives it a
        /// thread. Both steps run even if the dialog was cancelled; then the rows and threads stay
        /// as they were.
        /// </summary>
        private void newHostEventHandler(object sender, EventArgs e)
        {
            NewHostWindow newHost = new NewHostWindow();
            newHost.StartPosition = FormStartPosition.CenterParent;
            newHost.ShowDialog(this); // Erzeugt eine NewHostWindow-Instanz und zeigt diese
            newHost.Activate(); // Aktiviert das Fenster, damit es im Vordergrund ist
            newHost.Dispose(); // Gibt das geschlossene Fenster frei
            rebuildDataView(); // Fügt dann neuen Host in Übersicht ein bzw. aktualisiert die gesamte Datenansicht
            updatePingThreads(); // Erzeugt neue Pingthreads für Hosts ohne Thread
        }

        private void editHostEventHandler(object sender, EventArgs e)
        {
            if (selectedHost == null) // Wenn selektierter Host leer
                return; // return
            EditHostWindow editHost = new EditHostWindow(selectedHost); // Erzeugt "editHostWindow"-Instanz
            editHost.StartPosition = FormStartPosition.CenterParent;
            editHost.ShowDialog(this); // Zeigt dieses an
            editHost.Activate(); // Bringt es in den Vordergrund
            editHost.Dispose(); // Gibt das geschlossene Fenster frei
            // Only the cell values of existing rows are refreshed. An edited host keeps its row;
            // a changed IP has stopped and cleared its thread, so updatePingThreads starts a new one.
            updateDataView(); // Aktulisiert die Anzeige mit den geänderten host-Daten
            // Calling the selection handler directly re-reads the selected row and rewrites the
            // text pane with the edited fields.
            selectionEventHandler(this, EventArgs.Empty); // Zeigt die geänderten Host-Daten im Textfeld
            updatePingThreads(); // Lässt updateFunktion von PingThreads aufrufen (neuer Thread bei geänderter IP)
        }

        private void deleteEventHandler(object sender, EventArgs e)
        {
            if (selectedHost == null) // Wenn kein Host selektiert ist
                return; // return
            DialogResult result = MessageBox.Show("Are you sure?", "Delete Host", MessageBoxButtons.OKCancel); // Fragt, ob Host gelöscht werden soll
            if (result == DialogResult.OK) // Wenn auf "Ok" geklickt wurde
            {
                // Host.deleteHost removes the list entry and stops the Host's pingThread.
                Host.deleteHost(selectedHost); // Löscht den Host
                // Rows are rewritten in place. Deleting the host at row 1 of rows 0 to 3 writes
                // the former hosts 2 and 3 into rows 1 and 2 and removes row 3. Whatever row
                // remains selected is then read back into selectedHost.
                rebuildDataView(); // Aktualisiert die Anzeige
            }
        }

        /// <summary>
        /// Keeps selectedHost, the six Edit, Delete and Wake items, and the details pane consistent
        /// with the grid selection; all six items are switched together.
        /// </summary>
        private void selectionEventHandler(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection selection = this.DataGridHosts.SelectedRows; // Holt die selektierten Zeilen
            if (selection != null && selection.Count > 0) // Wenn ansonsten selektierte Zeilen existieren
            {
                this.hostIndex = selection[0].Index; // Holt den Index der ersten selektierten Zeile (ist im Prinzip die selektierte Zeile)
                DataGridViewCellCollection cells = selection[0].Cells; // Holt die Zellensammlung der ersten selektierten Zeile
                this.selectedHost = (Host)cells[4].Value; // Holt das Host-Objekt der selektierten Zeile
                WakeMenuItem1.Enabled = true; // Schaltet die Bedienelemente ein
                DeleteMenuItem1.Enabled = true;
                EditMenuItem1.Enabled = true;
                EditMenuItem2.Enabled = true;
                DeleteMenuItem2.Enabled = true;
                WakeMenuItem2.Enabled = true;
                Host host = (Host)cells[4].Value; // Holt den Host der selektierten Zeile
                // An empty string is written back into the Host itself, so its Description is no
                // longer null after the host has been shown.
                if (host.Description == null) // Wenn keine Beschreibung vorhanden
                    host.Description = "";
                // The tabs line up the labels, and the row of '=' separates the fixed fields from
                // the free-text description.
                OutputTextBox.Text = String.Format(" Name:\t\t{0}\n IP-Address:\t{1}\n Broadcast:\t{2}\n MAC-Address:\t{3}\n===========================================\n Description:\n\n{4}",
                    host.Name, host.IP.ToString(), host.Broadcast.ToString(), host.MAC, host.Description); // Stellt jene hier dar
            }
            else // Wenn Host-Anzeigefenster ein anderes Element als Host (z.B. nix) zeigt
            {
                // With no selection, the host is cleared and every host command is disabled, so
                // the early returns in the handlers are the only path left.
                selectedHost = null;
                WakeMenuItem1.Enabled = false;
                DeleteMenuItem1.Enabled = false;
                EditMenuItem1.Enabled = false; // Schaltet die jeweiligen Bedienelemente aus
                EditMenuItem2.Enabled = false;
                DeleteMenuItem2.Enabled = false;
                WakeMenuItem2.Enabled = false;
                OutputTextBox.Text = ""; // Löscht alles daraus
            }
        }
        #endregion
        #endregion
        #region Nebenfunktionen
        /// <summary>
        /// Accepts exactly 12 characters, each a digit or an uppercase letter A to F, with no
        /// separators. "00AABBCCDDEE" passes. "00:AA:BB:CC:DD" fails on length (14), and
        /// "00aabbccddee" fails at the first 'a'. A null argument throws at mac.Length.
        /// </summary>
        public static bool checkMAC(String mac)
        {
            if (mac.Length != 12)
                return false;
            for (int i = 0; i < mac.Length; i++)
            {
                if (Char.IsLetterOrDigit(mac[i]))
                {
                    if (Char.IsLetter(mac[i]))
                    {
                        // Only the letters A to F fall through; any other letter, including
                        // lowercase a to f, reaches default and rejects the string.
                        switch (mac[i])
                        {
                            case 'A':
                                break;
                            case 'B':
                                break;
                            case 'C':
                                break;
                            case 'D':
                                break;
                            case 'E':
                                break;
                            case 'F':
                                break;
                            default:
                                return false;
                        }
                    }
                }
                else
                    return false;
            }
            // Reached only when all 12 characters passed the checks.
            return true;
        }

        #endregion
        #endregion
    }
}
