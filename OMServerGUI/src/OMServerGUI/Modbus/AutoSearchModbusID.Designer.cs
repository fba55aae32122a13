using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;
using ZallaLin;
using ZallaLin.Forms;
using ZallaLin.GaldeRio;
using OMServerGUI.Modbus;
using OMServerGUI.Properties;
using OMServerGUI.XML;

namespace OMServerGUI.Modbus
{
	public class AutoSearchModbusID : RestorableForm
	{
		#region Designer
		private IContainer components;
		private ListView listViewModbusID;
		private ColumnHeader colmodbusID;
		private Button btnSearch;
		private Button btnCancel;
		private Button btnOK;
		private ProgressBar prgBarSearch;
		private Label lblStart;
		private Label label2;
		private GroupBox grpID;
		private NumericUpDown numUpDownEnd;
		private NumericUpDown numUpDownStart;

		protected override void Dispose(Boolean disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(AutoSearchModbusID));
			this.listViewModbusID = new ListView();
			this.colmodbusID = new ColumnHeader();
			this.btnSearch = new Button();
			this.btnCancel = new Button();
			this.btnOK = new Button();
			this.prgBarSearch = new ProgressBar();
			this.lblStart = new Label();
			this.label2 = new Label();
			this.grpID = new GroupBox();
			this.numUpDownEnd = new NumericUpDown();
			this.numUpDownStart = new NumericUpDown();
			this.grpID.SuspendLayout();
			((ISupportInitialize) this.numUpDownEnd).BeginInit();
			((ISupportInitialize) this.numUpDownStart).BeginInit();
			this.SuspendLayout();
			// 
			// listViewModbusID
			// 
			this.listViewModbusID.AutoArrange = false;
			this.listViewModbusID.Columns.AddRange(new ColumnHeader[] { this.colmodbusID });
			this.listViewModbusID.FullRowSelect = true;
			this.listViewModbusID.HideSelection = false;
			this.listViewModbusID.Location = new Point(13, 99);
			this.listViewModbusID.MultiSelect = false;
			this.listViewModbusID.Name = "listViewModbusID";
			this.listViewModbusID.Size = new Size(324, 276);
			this.listViewModbusID.TabIndex = 3;
			this.listViewModbusID.UseCompatibleStateImageBehavior = false;
			this.listViewModbusID.View = View.Details;
			// 
			// colmodbusID
			// 
			this.colmodbusID.Text = "Modbus ID";
			this.colmodbusID.Width = 80;
			// 
			// btnSearch
			// 
			this.btnSearch.Location = new Point(261, 70);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new Size(75, 23);
			this.btnSearch.TabIndex = 2;
			this.btnSearch.Text = "Search";
			this.btnSearch.UseVisualStyleBackColor = true;
			this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(261, 381);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(180, 381);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// prgBarSearch
			// 
			this.prgBarSearch.Location = new Point(13, 70);
			this.prgBarSearch.Name = "prgBarSearch";
			this.prgBarSearch.Size = new Size(242, 23);
			this.prgBarSearch.TabIndex = 1;
			// 
			// lblStart
			// 
			this.lblStart.AutoSize = true;
			this.lblStart.Location = new Point(6, 22);
			this.lblStart.Name = "lblStart";
			this.lblStart.Size = new Size(27, 13);
			this.lblStart.TabIndex = 0;
			this.lblStart.Text = "from";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(164, 22);
			this.label2.Name = "label2";
			this.label2.Size = new Size(16, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "to";
			// 
			// grpID
			// 
			this.grpID.Controls.Add(this.numUpDownEnd);
			this.grpID.Controls.Add(this.numUpDownStart);
			this.grpID.Controls.Add(this.lblStart);
			this.grpID.Controls.Add(this.label2);
			this.grpID.Location = new Point(13, 13);
			this.grpID.Name = "grpID";
			this.grpID.Size = new Size(322, 51);
			this.grpID.TabIndex = 0;
			this.grpID.TabStop = false;
			this.grpID.Text = "Seach Modbus ID";
			// 
			// numUpDownEnd
			// 
			this.numUpDownEnd.Location = new Point(197, 20);
			this.numUpDownEnd.Maximum = new Decimal(new Int32[] { 247, 0, 0, 0 });
			this.numUpDownEnd.Minimum = new Decimal(new Int32[] { 1, 0, 0, 0 });
			this.numUpDownEnd.Name = "numUpDownEnd";
			this.numUpDownEnd.Size = new Size(94, 20);
			this.numUpDownEnd.TabIndex = 3;
			this.numUpDownEnd.Value = new Decimal(new Int32[] { 1, 0, 0, 0 });
			// 
			// numUpDownStart
			// 
			this.numUpDownStart.Location = new Point(50, 19);
			this.numUpDownStart.Maximum = new Decimal(new Int32[] { 247, 0, 0, 0 });
			this.numUpDownStart.Minimum = new Decimal(new Int32[] { 1, 0, 0, 0 });
			this.numUpDownStart.Name = "numUpDownStart";
			this.numUpDownStart.Size = new Size(94, 20);
			this.numUpDownStart.TabIndex = 1;
			this.numUpDownStart.Value = new Decimal(new Int32[] { 1, 0, 0, 0 });
			// 
			// AutoSearchModbusID
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(348, 416);
			this.Controls.Add(this.grpID);
			this.Controls.Add(this.prgBarSearch);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnSearch);
			this.Controls.Add(this.listViewModbusID);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = (Icon) resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AutoSearchModbusID";
			this.Text = "Auto detect ModbusID ...";
			this.Load += new EventHandler(this.AutoSearchModbusID_Load);
			this.grpID.ResumeLayout(false);
			this.grpID.PerformLayout();
			((ISupportInitialize) this.numUpDownEnd).EndInit();
			((ISupportInitialize) this.numUpDownStart).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region Declaration
		private TcpClient _client;
		private global::Modbus.Device.ModbusIpMaster _master;
		private string _sIp;
		private E_DEV_TYP _eTyp;
		#endregion

		#region Constructor
		public AutoSearchModbusID(string sIp, E_DEV_TYP eTyp)
		{
			try
			{
				this.InitializeComponent();
				this._sIp = sIp;
				this._eTyp = eTyp;
			}
			catch (Exception e)
			{
				MessageBox.Show(e.ToString(), e.HelpLink);
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Löscht die ListBox
		/// </summary>
		private void ClearModbusID()
		{
			this.listViewModbusID.Items.Clear();
			this.prgBarSearch.Value = (Int32) this.numUpDownStart.Value;
		}

		/// <summary>
		/// Baut die Modbus-Verbindung auf
		/// </summary>
		/// <returns></returns>
		private Boolean Connect()
		{
			Boolean bReturn = true;
			try
			{
				this._client = new TcpClient(this._sIp, 502);
				this._master = global::Modbus.Device.ModbusIpMaster.CreateIp(this._client);
				this._master.Transport.ReadTimeout = 500;
			}
			catch (Exception)
			{
				String message = String.Format("The device with IP-Address: {0} could not be connected." +
				                                "\n\rPlease check the IP-Address.", this._sIp);
				MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				bReturn = false;
			}
			return bReturn;
		}

		/// <summary>
		/// trennt die Modbus-Verbindung 
		/// </summary>
		private void Disconnect()
		{
			if (this._client != null)
				this._client.Close();
		}

		/// <summary>
		/// stellt die Modbus-Verbindung wieder her
		/// </summary>
		private void Reconnect()
		{
			this._client.Close();
			Boolean bReturn;
			Int32 numberOfAttempts = 0;
			DateTime dtGiveUp = DateTime.Now.AddSeconds(10);
			do
			{
				try
				{
					this._client = new TcpClient(this._sIp, 502);
					bReturn = true;
				}
				catch (System.Net.Sockets.SocketException)
				{
					// a device that stays unreachable for 10 s ends the search
					if (DateTime.Now >= dtGiveUp)
						throw;
					bReturn = false;
					numberOfAttempts++;
					System.Threading.Thread.Sleep(10);
				}
			} while (bReturn == false && numberOfAttempts <= 1000);

			this._master = global::Modbus.Device.ModbusIpMaster.CreateIp(this._client);
			this._master.Transport.ReadTimeout = 500;
		}

		private void EnableActionFields()
		{
			this.numUpDownStart.Enabled = true;
			this.numUpDownEnd.Enabled = true;
			this.btnCancel.Enabled = true;
			this.btnOK.Enabled = true;
		}

		private void DisableActionFields()
		{
			this.numUpDownStart.Enabled = false;
			this.numUpDownEnd.Enabled = false;
			this.btnCancel.Enabled = false;
			this.btnOK.Enabled = false;
		}
		#endregion

		#region Eventhandler
		private void btnSearch_Click(Object sender, EventArgs e)
		{
			try
			{
				this.prgBarSearch.Minimum = (Int32) numUpDownStart.Value - 1;
				this.prgBarSearch.Maximum = (Int32) numUpDownEnd.Value;

				DisableActionFields();

				this.ClearModbusID();

				if (this.Connect() == false)
				{
					this.Disconnect();
					EnableActionFields();
					return;
				}

				for (Byte bi = (Byte) numUpDownStart.Value; bi <= (Byte) numUpDownEnd.Value; bi++)
				{
					if (this._eTyp == E_DEV_TYP.DS300)
					{
						try
						{
							UInt16[] au16 = this._master.ReadHoldingRegisters(bi, ModbusDef300.Cmd[3].u16Address,
							                                                  (UInt16) ModbusDef300.Cmd[3].bLen);
							this.listViewModbusID.Items.Add(((Byte) bi).ToString());
							this.listViewModbusID.Refresh();
						}
						catch (InvalidOperationException)
						{
							this.Reconnect();
						}
						catch (System.IO.IOException)
						{
							this.Reconnect();
						}
						catch (TimeoutException)
						{
							this.Reconnect();
						}
						catch (global::Modbus.SlaveException)
						{
						}
					}

					this.prgBarSearch.Value = (Int32) bi;
					this.prgBarSearch.Refresh();
					System.Threading.Thread.Sleep(10);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(), ex.HelpLink);
				this.Disconnect();
				EnableActionFields();
				return;
			}
			EnableActionFields();
		}

		/// <summary>
		/// Holt das ausgewählte ModbusID (Identifizierung).
		/// </summary>
		/// <returns></returns>
		public Boolean GetSelectedModbusID(ref Int32 i32ModbusID)
		{
			try
			{
				Boolean xReturn;
				if (listViewModbusID.SelectedItems.Count > 0)
				{
					i32ModbusID = Convert.ToInt32(listViewModbusID.SelectedItems[0].Text);
					xReturn = true;
				}
				else
				{
					i32ModbusID = (Int32) EModbusID.eINVALID;
					xReturn = false;
				}

				return xReturn;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(), ex.HelpLink);
				return false;
			}
		}

		/// <summary>
		/// Eventhandler: Form Load
		/// Setzen des Icon vom Form.
		/// </summary>
		private void AutoSearchModbusID_Load(Object sender, EventArgs e)
		{
			try
			{
				this.Icon = NAMING.ICON;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		#endregion
	}
}
