// Stand-in for the licence library (ZallaLin.Licence): the licence key or licence server that the
// program checks is not on these machines. This stand-in always refuses: Check() answers
// OUT_OF_LICENSE, IsProtected() is false and no device is licensed. No setting, file, date or
// environment variable changes that.
namespace ZallaLin.Licence
{
    /// <summary>
    /// Licence check that always refuses.
    /// </summary>
    public class Licence
    {
        /// <summary>
        /// Results of a licence check.
        /// </summary>
        public enum E_LIC
        {
            OUT_OF_LICENSE,
            DEMO,
            LICENSED
        }

        /// <summary>
        /// Checks the licence: always OUT_OF_LICENSE.
        /// </summary>
        public E_LIC Check()
        {
            return E_LIC.OUT_OF_LICENSE;
        }

        /// <summary>
        /// Whether a licence key protects this installation: never.
        /// </summary>
        public bool IsProtected()
        {
            return false;
        }

        /// <summary>
        /// Number of licensed devices: none.
        /// </summary>
        public int GetCounterValue()
        {
            return 0;
        }

        /// <summary>
        /// Text of the last check's result.
        /// </summary>
        public string GetLastReturncode()
        {
            return "No licence key present.";
        }
    }
}
