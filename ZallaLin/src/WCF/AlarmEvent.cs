using System;

namespace ZallaLin.WCF
{
    public static class AlarmEvent
    {
        public static event EventHandler OnAlarm;

        /// <summary>
        /// Informiert alle registrierten Views, dass etwas geaendert wurde.
        /// </summary>
        /// <param name="sender">Der Sender dieser Nachricht.</param>
        public static void AlarmChanged(object sender)
        {
            // A new object is passed as the sender with null arguments, so handlers cannot tell
            // who raised the alarm.
            if (OnAlarm != null)
            {
                OnAlarm(new object(), null);
            }
        }
    }
}
