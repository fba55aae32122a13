/*
 * A dialog that reads each device's channel configuration over Modbus and lists the configured
 * values for the user to pick from. A search loads devices from the database and adds one list
 * group per device. For each device it can reach, it reads the system info, units, channel configs
 * and value descriptions into the form's arrays, and then adds one row per configured channel
 * value. When the form closes, every row is copied into a static array, and the next instance of
 * the form rebuilds the list from it. The caller reads the chosen rows through GetSelectedValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

using Modbus;
using Modbus.Device;
using static Modbus.DS500;

using ZallaLin.DB;
using ZallaLin.Extensions;
using ZallaLin.Forms;

namespace OMServerGUI.Modbus
{
  /// <summary>
  /// Rows are grouped per device, and each row's subitems follow the eight designer columns in
  /// order.
  /// </summary>
  public class AutoDetectValues : RestorableForm
  {
    #region Variablen
    /// <summary>Channel Struct</summary>
    private T_CHANNEL_DESCR[] _aChannel = null;
    /// <summary>Value Struct</summary>
    private T_VALUE_DESCR[] _aValueDescr = null;
    
    ///<summary>SysInfo Struct</summary>
    private T_SYSINFO _sysinfo = new T_SYSINFO();

    /// <summary>TcpClient</summary>
    private TcpClient _client = null;
    /// <summary>ModbusIpMaster</summary>
    private ModbusIpMaster _master = null;

    /// <summary>
    /// Unit names, indexed by the byte value of a value's unit enum.
    /// </summary>
    private string[] _aUnits = null;

    /// <summary>Saved list items</summary>
    private static ListViewItem[] _aDestination = null;
    #endregion

    #region Constructor
    /// <summary>
    /// Restores rows saved by an earlier instance, since the saved array is static and outlives
    /// each form.
    /// </summary>
    public AutoDetectValues()
    {
      InitializeComponent();

      btnCancel.Enabled = true;
      btnOK.Enabled = true;
      
      // restore the saved items
      if (null != _aDestination && _aDestination.Length > 0)
      {
        var groups = _aDestination.Cast<ListViewItem>().Select(item => item.Group);
        // Keeps the first group seen for each distinct Name, so groups come back in the order they
        // first appeared.
        var templates = from grp in groups.GroupBy(item => item.Name) select grp.First();

        foreach (var mgroup in templates)
        {
          ListViewGroup group = listViewValues.Groups.Add(mgroup.Name, mgroup.Header);

          var items = from item in _aDestination.Cast<ListViewItem>() where item.Group.Name == mgroup.Name select item;
          
          foreach (ListViewItem t in items)
          {
            ListViewItem lvi = this.listViewValues.Items.Add(t.Text);
            
            // Starts at 1 because subitem 0 holds the item text that was already passed to
            // Items.Add.
            for (int c = 1; c < t.SubItems.Count; c++)
              lvi.SubItems.Add(t.SubItems[c].Text);

            lvi.Group = group;
          }
        }
        listViewValues.Refresh();
      }
    }
    #endregion

    #region Methoden
    private void ClearValues()
    {
      listViewValues.Items.Clear();
      listViewValues.Groups.Clear();
    }

    private bool Connect(string sIp)
    {
      try
      {
        // nur emfangen wenn die IP-Adresse vorhanden ist
        if (sIp != "0.0.0.0")
        {
          // Connection
          _client = new TcpClient(sIp, 502);
          _master = ModbusIpMaster.CreateIp(_client);
          // Reads that get no reply within 5000 ms fail instead of blocking the UI thread.
          _master.Transport.ReadTimeout = 5000;
        }
        else
          return false;
      }
      catch (Exception)
      {
        string s = "The device with IP-Address: "+ sIp +" could not be connected."+ "\n\r" +"Please check the device configuration or try again in one minute.";
        MessageBox.Show(s, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

        return false;
      }
      _aUnits = new string[128];
      _aChannel = new T_CHANNEL_DESCR[Enum.GetValues(typeof(E_CHANNEL)).Length];
      _aValueDescr = new T_VALUE_DESCR[Enum.GetValues(typeof(E_CHANNEL)).Length * 8];

      return true;
    }

    private void Disconnect()
    {
      if (_client != null)
        _client.Close();
    }
    
    private void EnableActionFields()
    {
      btnCancel.Enabled = true;
      btnOK.Enabled = true;
    }

    private void DisableActionFields()
    {
      btnCancel.Enabled = false;
      btnOK.Enabled = false;
    }
    #endregion

    #region Events
    /// <summary>
    /// Rebuilds the list from scratch on each click. Any exception stops the scan, is shown to the
    /// user, and re-enables OK and Cancel.
    /// </summary>
    private void btnSearch_Click(object sender, EventArgs e)
    {
      try
      {
        int i = 0;
        // OK and Cancel stay disabled while a search runs and are enabled again when it ends.
        this.DisableActionFields();

        this.ClearValues();
      
        DataTable devices = DbHandler.Instance.GetDeviceWithAreaName(ZallaLin.GaldeRio.E_DEV_TYP.OTHER);

        #region Generate Items
        //iterate through all devices
        foreach (DataRow row in devices.Rows)
        {
          // The database stores the address as an Int32, which is turned into dotted-decimal form
          // for the connection and the header.
          string address = ZallaLin.IpUtils.Int32IPv4ToDottedDecimalString(Convert.ToInt32(row["IPAddress"]));
          string heading = string.Format("{0} - {1} {2}:{3} ModbusID: {4}", row["areaName"], row["deviceName"], address, 502, row["modbusID"]);

          // The group key is the counter i, which advances only inside the value loops below.
          ListViewGroup tmpgrp = this.listViewValues.Groups.Add(i.ToString(), heading);

          // A device with address 0 still gets a group header, but no rows.
          if (Convert.ToInt32(row["IPAddress"]) != 0)
          {
            byte id = Convert.ToByte(row["ModbusID"]);

            ModbusReader reader1 = new ModbusReader(address);
            if (reader1.Connected)
            {
              this._aUnits = new string[128];
              // Sized 32 and indexed by (byte)ech, so every E_CHANNEL byte value must be below 32.
              this._aChannel = new T_CHANNEL_DESCR[32];
              this._aValueDescr = new T_VALUE_DESCR[Enum.GetValues(typeof(E_CHANNEL)).Length * 8];

              // System info is read first because the units, config and description reads all take
              // it as input.
              reader1.GetSysInfo(ref this._sysinfo);
              reader1.GetUnits(this._sysinfo, ref this._aUnits);

              foreach (E_CHANNEL ech in Enum.GetValues(typeof(E_CHANNEL)))
              {
                reader1.GetConfig(this._sysinfo, ech, ref this._aChannel[(byte)ech]);
                reader1.GetValueDescr(this._sysinfo, ech, ref this._aValueDescr);
              }

              ListViewItem lvi;
              foreach (E_CHANNEL a in Enum.GetValues(typeof(E_CHANNEL)))
              {
                foreach (E_VAL b in Enum.GetValues(typeof(E_VAL)))
                {
                  // On devices with software version below 150, channels 12 and up are skipped;
                  // e.g. channel 12 on version 149 lists nothing.
                  if (this._sysinfo.u32SwVersion < 150 && (byte)a >= 12)
                    break;

                  // A value is listed only when it has both a unit and a value index.
                  if (this._aChannel[(byte)a].tValue[(byte)b].eUnit != ZallaLin.GaldeRio.E_UNIT_IDX.UNIT_IDX_NONE_UNIT && this._aChannel[(byte)a].tValue[(byte)b].eValue != DS500.E_VALUE_IDX.NONE)
                  {
                    // Values 0–3 take their label from asValueStatus1 and values 4–7 from
                    // asValueStatus2, at channel*4 plus the offset; e.g. channel 2, value 5 gives
                    // asValueStatus2[9].
                    if ((byte)b < 4)
                      lvi = this.listViewValues.Items.Add(asValueStatus1[(byte)a * 4 + (byte)b]);
                    else
                      lvi = this.listViewValues.Items.Add(asValueStatus2[(byte)a * 4 + (byte)b - 4]);
                    
                    lvi.SubItems.Add(this._aChannel[(byte) a].sName);
                    // Descriptions hold eight slots per channel, so channel 2, value 5 reads slot
                    // 21.
                    lvi.SubItems.Add(this._aValueDescr[(byte) a * 8 + (byte) b].sNameShort);
                    lvi.SubItems.Add(this._aValueDescr[(byte) a * 8 + (byte) b].sNameLong);
                    lvi.SubItems.Add(this._aChannel[(byte) a].tValue[(byte) b].eDatatyp.ToDescription());
                    lvi.SubItems.Add(this._aChannel[(byte) a].tValue[(byte) b].eUnit.ToDescription());
                    lvi.SubItems.Add(this._aUnits[(byte) this._aChannel[(byte) a].tValue[(byte) b].eUnit]);
                    lvi.SubItems.Add(this._aChannel[(byte) a].tValue[(byte) b].bPosOfPoint.ToString());
                    lvi.Group = tmpgrp;
                  }

                  i++;
                }
              }

              reader1.Disconnect();
            }
          }
        }
        #endregion

        EnableActionFields();
      }
      catch (Exception ex)
      {
        this.EnableActionFields();
        MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Returns clones of the selected rows, so the caller's copies do not change with the list.
    /// With nothing selected, it returns false and leaves Items as it was.
    /// </summary>
    public bool GetSelectedValue(ref ListViewItem[] Items)
    {
      if (this.listViewValues.SelectedItems.Count > 0)
      {
        Items = new ListViewItem[this.listViewValues.SelectedItems.Count];
        for (int i = 0; i < this.listViewValues.SelectedItems.Count; i++)
        {
          Items[i] = ((ListViewItem)this.listViewValues.SelectedItems[i].Clone());
        }
        return true;
      }
      else
        return false;
    }

    /// <summary>
    /// Copies every row into the static array that the constructor restores from.
    /// </summary>
    private void Save()
    {
      _aDestination = new ListViewItem[this.listViewValues.Items.Count];
      for (int i = 0; i < this.listViewValues.Items.Count; i++)
      {
        _aDestination[i] = ((ListViewItem)this.listViewValues.Items[i].Clone());
        // The group is set explicitly because the constructor regroups restored rows by their
        // group's Name.
        _aDestination[i].Group = this.listViewValues.Items[i].Group;
      }
    }
 
    private void AutoDetectValues_FormClosed(object sender, FormClosedEventArgs e)
    {
      Save();
    }

    private void AutoDetectValues_Load(object sender, EventArgs e)
    {
      try
      {
        // If this throws, the icon set by InitializeComponent stays in place.
        this.Icon = XML.NAMING.ICON;
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    #endregion

    #region Designer
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// OK and Cancel carry dialog results and are also the Accept and Cancel buttons, so a click,
    /// Enter or Esc closes the dialog with that result.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoDetectValues));
      this.listViewValues = new System.Windows.Forms.ListView();
      this.colchannel = new System.Windows.Forms.ColumnHeader();
      this.colchname = new System.Windows.Forms.ColumnHeader();
      this.colvalname = new System.Windows.Forms.ColumnHeader();
      this.colvalue = new System.Windows.Forms.ColumnHeader();
      this.coldttyp = new System.Windows.Forms.ColumnHeader();
      this.colunit = new System.Windows.Forms.ColumnHeader();
      this.colunitnam = new System.Windows.Forms.ColumnHeader();
      this.colpointpos = new System.Windows.Forms.ColumnHeader();
      this.btnSearch = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // listViewValues
      // 
      this.listViewValues.AutoArrange = false;
      this.listViewValues.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colchannel,
            this.colchname,
            this.colvalname,
            this.colvalue,
            this.coldttyp,
            this.colunit,
            this.colunitnam,
            this.colpointpos});
      this.listViewValues.FullRowSelect = true;
      this.listViewValues.HideSelection = false;
      this.listViewValues.Location = new System.Drawing.Point(12, 49);
      this.listViewValues.Name = "listViewValues";
      this.listViewValues.Size = new System.Drawing.Size(741, 304);
      this.listViewValues.TabIndex = 1;
      this.listViewValues.UseCompatibleStateImageBehavior = false;
      this.listViewValues.View = System.Windows.Forms.View.Details;
      // 
      // colchannel
      // 
      this.colchannel.Text = "Channel Nr.";
      this.colchannel.Width = 90;
      // 
      // colchname
      // 
      this.colchname.Text = "Channelname";
      this.colchname.Width = 120;
      // 
      // colvalname
      // 
      this.colvalname.Text = "Value";
      this.colvalname.Width = 80;
      // 
      // colvalue
      // 
      this.colvalue.Text = "Name";
      this.colvalue.Width = 120;
      // 
      // coldttyp
      // 
      this.coldttyp.Text = "Datatyp";
      this.coldttyp.Width = 100;
      // 
      // colunit
      // 
      this.colunit.Text = "Unit";
      this.colunit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.colunit.Width = 55;
      // 
      // colunitnam
      // 
      this.colunitnam.Text = "Unitname";
      this.colunitnam.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.colunitnam.Width = 73;
      // 
      // colpointpos
      // 
      this.colpointpos.Text = "Pointpos.";
      this.colpointpos.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.colpointpos.Width = 62;
      // 
      // btnSearch
      // 
      this.btnSearch.Location = new System.Drawing.Point(13, 13);
      this.btnSearch.Name = "btnSearch";
      this.btnSearch.Size = new System.Drawing.Size(75, 23);
      this.btnSearch.TabIndex = 0;
      this.btnSearch.Text = "Search";
      this.btnSearch.UseVisualStyleBackColor = true;
      this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(678, 359);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 3;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // btnOK
      // 
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location = new System.Drawing.Point(597, 359);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 2;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      // 
      // AutoDetectValues
      // 
      this.AcceptButton = this.btnOK;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(765, 394);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnSearch);
      this.Controls.Add(this.listViewValues);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AutoDetectValues";
      this.Text = "Auto detect values ...";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AutoDetectValues_FormClosed);
      this.Load += new System.EventHandler(this.AutoDetectValues_Load);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.ListView listViewValues;
    private System.Windows.Forms.ColumnHeader colvalname;
    private System.Windows.Forms.ColumnHeader colchannel;
    internal System.Windows.Forms.ColumnHeader colvalue;
    private System.Windows.Forms.ColumnHeader coldttyp;
    private System.Windows.Forms.Button btnSearch;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.ColumnHeader colunit;
    private System.Windows.Forms.ColumnHeader colpointpos;
    private System.Windows.Forms.ColumnHeader colunitnam;
    private System.Windows.Forms.ColumnHeader colchname;
    #endregion
  }
}
