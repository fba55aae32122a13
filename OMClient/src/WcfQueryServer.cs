/*
 * Holds the single client-side duplex channel to the communication server and forwards each
 * service operation to it. Init must run before any operation, because the static proxy is
 * assigned only there; Init also creates the callback object that receives calls from the server.
 * When the channel closes or faults, the connection flag is cleared and the static
 * CommunicationClosedOrFaulted event is raised.
 */
using System;
using System.ServiceModel;
using System.Windows.Forms;
using OMClient.Properties;
using ZallaLin.WCF;
using ZallaLin.DB;
using ZallaLin.GaldeRio;

namespace OMClient
{
	internal class WcfQueryServer : ICommunication
	{
		private const string sChannelName = "/OnlineMonitoring";
        /// <summary>
        /// The instance is created eagerly by the static initializer, so every caller of Instance
        /// shares the same object and the same proxy.
        /// </summary>
        private static readonly WcfQueryServer singleton = new WcfQueryServer();
		/// <summary>
		/// This field is static and stays null until Init runs, so any operation called before that
		/// throws NullReferenceException.
		/// </summary>
		private static ICommunication _proxy;
		internal WcfCommunicationCallback Callback;
		/// <summary>
		/// Init sets this true once the channel object exists, and the Closing and Faulted handlers
		/// clear it; only another Init sets it true again.
		/// </summary>
		public bool xIsConnected { private set; get; }

		#region Event CommunicationClosedOrFaulted

		public static event EventHandler CommunicationClosedOrFaulted;

		#endregion Event CommunicationClosedOrFaulted

		#region Constructor

		private WcfQueryServer()
		{
			InitializeWCF();
		}

		#endregion Constructor

		#region Property
		public static WcfQueryServer Instance
		{
			get
			{
				return singleton;
			}
		}

		#endregion Property

		#region Init

		private void InitializeWCF()
		{
		}

		public void Init(string sHostname, int i32Port)
		{
			try
			{
				Callback = new WcfCommunicationCallback();
				var ff = new DuplexChannelFactory<ICommunication>(Callback, new NetTcpBinding(SecurityMode.None),
					new EndpointAddress(string.Concat("net.tcp://", sHostname, ":", i32Port, sChannelName)));
				_proxy = ff.CreateChannel();
				xIsConnected = true;
				((ICommunicationObject)_proxy).Closing += OnWcfQueryServer_Closing;
				((ICommunicationObject)_proxy).Faulted += OnWcfQueryServer_Faulted;
			} catch (Exception ex)
			{
				// The failure is shown here and not rethrown, so the caller returns normally; if
				// it happens before the channel is created, xIsConnected keeps its previous value.
				MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion Init

		#region Event handler

		private void OnWcfQueryServer_Faulted(object sender, EventArgs e)
		{
			try
			{
				// The flag is cleared before subscribers are notified, so their handlers already
				// see the disconnected state.
				xIsConnected = false;

				// Propagate the connection event to the main form object
			    if(CommunicationClosedOrFaulted != null)
			        CommunicationClosedOrFaulted(sender, e);
			} catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void OnWcfQueryServer_Closing(object sender, EventArgs e)
		{
			// A normal close is reported to subscribers the same way as a fault. Unlike in the
			// Faulted handler, an exception thrown by a subscriber here propagates to the code
			// that closed the channel.
			xIsConnected = false;

			// Propagate the connection event to the main form object
		    if(CommunicationClosedOrFaulted != null)
			    CommunicationClosedOrFaulted(sender, e);
		}

		#endregion Event handler

		#region Service operations

		public int Connect(string susrUser)
		{
			try
			{
				// Each listed fault type is rethrown with its original stack trace, and any other
				// exception also reaches the caller unchanged.
				return _proxy.Connect(susrUser);
			} catch (CommunicationObjectFaultedException)
			{
				throw;
			} catch (ProtocolException)
			{
				throw;
			} catch (EndpointNotFoundException)
			{
				throw;
			}
		}

		public void Disconnect()
		{
            // The call has no handling, so any communication exception goes straight to the
            // caller.
            _proxy.Disconnect();
		}

		public void GetValues()
		{
			try
			{
				_proxy.GetValues();
			} catch (CommunicationObjectFaultedException)
			{
				throw;
			}
		}

		public string IsLocked()
		{
			try
			{
				return _proxy.IsLocked();
			} catch (CommunicationObjectFaultedException)
			{
				throw;
			}
		}

		public bool Lock(string sUserName)
		{
			try
			{
				return _proxy.Lock(sUserName);
			} catch (CommunicationObjectFaultedException)
			{
				throw;
			}
		}

		public void Unlock(string sUserName)
		{
			try
			{
				_proxy.Unlock(sUserName);
			} catch (CommunicationObjectFaultedException)
			{
				throw;
			}
		}

		public void ConfigureMailRecipients(Int32 i32MailID, String sName, String sMailAddress, String sCulture, E_DB_OPERATION_TYPE dbOperationType)
		{
			try
			{
				// The call is forwarded unchanged, and the caller receives any exception,
				// including faults from the server.
				_proxy.ConfigureMailRecipients(i32MailID, sName, sMailAddress, sCulture, dbOperationType);
			} catch (Exception)
			{
				throw;
			}
		}

		public void ConfigureSmsRecipients(Int32 i32SmsID, String sName, String sMobilePhoneNumber, String sCulture, E_DB_OPERATION_TYPE dbOperationType)
		{
			try
			{
				_proxy.ConfigureSmsRecipients(i32SmsID, sName, sMobilePhoneNumber, sCulture, dbOperationType);
			} catch (Exception)
			{
				throw;
			}
		}

		public void AlarmTextConfiguration(Int32 i32AlarmID, String sAlarmText, String sCulture, E_DB_OPERATION_TYPE dbOperationType)
		{
			try
			{
				_proxy.AlarmTextConfiguration(i32AlarmID, sAlarmText, sCulture, dbOperationType);
			} catch (Exception)
			{
				throw;
			}
		}

		public void AlarmCultureConfiguration(String sCultureName, E_DB_OPERATION_TYPE dbOperationType)
		{
			try
			{
				_proxy.AlarmCultureConfiguration(sCultureName, dbOperationType);
			} catch (Exception)
			{
				throw;
			}
		}

		public void AlarmConfiguration(Int32 i32ValueID, Boolean xAlarm1, Single dfAlarm1, E_ALARM_TYPE Alarm1Type, Int32 Alarm1TxtID, Int32 alarm1_tOn, Int32 alarm1_tOff, Boolean xAlarm2, Single dfAlarm2, E_ALARM_TYPE Alarm2Type, Int32 Alarm2TxtID, Int32 alarm2_tOn, Int32 alarm2_tOff)
		{
			try
			{
				_proxy.AlarmConfiguration(i32ValueID, xAlarm1, dfAlarm1, Alarm1Type, Alarm1TxtID, alarm1_tOn, alarm1_tOff, xAlarm2, dfAlarm2, Alarm2Type, Alarm2TxtID, alarm2_tOn, alarm2_tOff);
			} catch (Exception)
			{
				throw;
			}
		}

		public void ReceiptAlarm(Int32 i32AlarmID, String sUser)
		{
			try
			{
				_proxy.ReceiptAlarm(i32AlarmID, sUser);
			} catch (Exception)
			{
				throw;
			}
		}

		public void DeleteData(DateTime rangeEnd)
		{
			try
			{
				_proxy.DeleteData(rangeEnd);
			} catch (Exception)
			{
				throw;
			}
		}

		#endregion Service operations
	}
}
