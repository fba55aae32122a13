/*
 * Receives the server's duplex callbacks and re-raises them as static events for the rest of the
 * client. With ConcurrencyMode.Multiple and no synchronization context, calls arrive concurrently
 * on WCF threads, so handlers that touch the UI must marshal to the UI thread themselves.
 */
using System;
using System.ServiceModel;

namespace OMClient {
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    internal class WcfCommunicationCallback : ZallaLin.WCF.ICommunicationCallback {

        #region ICommunicationCallback Members
        public static event EventHandler<ZallaLin.WCF.ModbusEventArgs> ModbusValueChangedEvent;
        public static event EventHandler AlarmUpdatedEvent;
        public static event EventHandler<ZallaLin.WCF.ServerExceptionEventArgs> ServerError;

        public void ValueChanged(ZallaLin.GaldeRio.ModbusData values) {
            // Copies only the alarm1 and alarm2 flags into the shared ModbusData instance, index
            // by index. It relies on the incoming data having the same device and value layout as
            // that instance.
            for (int i = 0; i < values.aDevice.Length; i++) {
                for (int j = 0; j < values.aDevice[i].aOMValue.Length; j++) {
                    ZallaLin.GaldeRio.ModbusData.Instance.aDevice[i].aOMValue[j].alarm1 = values.aDevice[i].aOMValue[j].alarm1;
                    ZallaLin.GaldeRio.ModbusData.Instance.aDevice[i].aOMValue[j].alarm2 = values.aDevice[i].aOMValue[j].alarm2;
                }
            }
            if (ModbusValueChangedEvent != null)
                ModbusValueChangedEvent.Invoke(this, new ZallaLin.WCF.ModbusEventArgs(values));
        }


        public void OnErrServer(string ex, ZallaLin.WCF.E_SERVERERROR_KIND errorKind) {
            if (ServerError != null) {
                // Unlike the other two events, this one is raised with a null sender.
                ServerError.Invoke(null, new ZallaLin.WCF.ServerExceptionEventArgs(ex, errorKind));
            }
        }

        public void AlarmUpdated() {
            if (AlarmUpdatedEvent != null) {
                AlarmUpdatedEvent.Invoke(this, new System.EventArgs());
            }
        }
        #endregion
    }
}
