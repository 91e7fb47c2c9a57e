/*
 * Invokes each handler of a multicast delegate one at a time, passing the same argument array to
 * every one; when a handler throws, the exception is logged through log4net and shown in a message
 * box, and the loop carries on with the next handler.
 */
using System;
using System.Windows.Forms;
using log4net;
using System.Reflection;

namespace F6InterComm
{
    /// <summary>
    /// Static helper that fires events safely.
    /// </summary>
    public sealed class EventHelper
    {
        /// <summary>
        /// Private constructor: the class only exposes the static Fire method.
        /// </summary>
        private EventHelper()
        {
        }

        /// <summary>
        /// Fires the specified event delegate.
        /// </summary>
        /// <param name="del">The event delegate.</param>
        /// <param name="args">The args.</param>
        public static void Fire(Delegate del, params object[] args)
        {
            if (del == null)
            {
                return;
            }

            // Taking the invocation list lets each handler be wrapped in its own try block, so one
            // failure does not skip the rest.
            Delegate[] delegates = del.GetInvocationList();
            foreach (Delegate handler in delegates)
            {
                try
                {
                    handler.DynamicInvoke(args);
                }
                catch (Exception ex)
                {
                    string sErrorMessage = "Error";
                    ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);


                    sErrorMessage += ex.ToString();
                    log.Error(sErrorMessage);

                    MessageBox.Show(sErrorMessage);
                }
            }
        }
    }
}
