using System;
using System.Reflection;

namespace OMTests
{
    /// <summary>
    /// Reaches a form's private fields and handlers, where the handler is the only path to a job.
    /// </summary>
    public static class FormDriver
    {
        public static T Get<T>(object form, string sField)
        {
            return (T)form.GetType().GetField(sField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static object Call(object form, string sMethod, params object[] aoArguments)
        {
            return form.GetType().GetMethod(sMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, aoArguments);
        }

        public static void Click(object form, string sHandler)
        {
            Call(form, sHandler, null, EventArgs.Empty);
        }
    }
}
