using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace OMTests
{
    /// <summary>
    /// Reaches a form's private fields and handlers, where the handler is the only path to a job, and runs its
    /// message loop while a test waits.
    /// </summary>
    public static class FormDriver
    {
        /// <summary>
        /// A private field of the object, declared by its own type or by the given one (a base class).
        /// </summary>
        public static T Get<T>(object form, string sField, Type type = null)
        {
            return (T)(type ?? form.GetType()).GetField(sField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static object Call(object form, string sMethod, params object[] aoArguments)
        {
            return form.GetType().GetMethod(sMethod, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(form, aoArguments);
        }

        public static void Click(object form, string sHandler)
        {
            Call(form, sHandler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Runs the message loop until the condition holds or the time is up; returns the condition.
        /// </summary>
        public static bool PumpUntil(Func<bool> condition, int i32Milliseconds = 20000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < i32Milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }
    }

    /// <summary>
    /// An object that no saved view holds; counts the copies read back from a file.
    /// </summary>
    [Serializable]
    public class ForeignObject
    {
        public static int i32Read;

        [System.Runtime.Serialization.OnDeserialized]
        private void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            i32Read++;
        }

        /// <summary>
        /// Writes a file that holds a ForeignObject where the view belongs.
        /// </summary>
        public static void WriteFile(string sFile)
        {
            using (var stream = System.IO.File.Create(sFile))
            {
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, new ForeignObject());
            }
        }
    }
}
