using System;
using log4net;

namespace F6InterComm
{
	/// <summary>
	/// Sealed Class that logs Exceptions using log4net before rethrowing.
	/// </summary>
	public sealed class LogHelper
	{
		/// <summary>
		/// Private default constructor prevents the instantiation of this sealed class.
		/// </summary>
		private LogHelper()
		{
		}

        /// <summary>
        /// Logs Exception and then rethrows for each usage.
        /// </summary>
        /// <param name="oException">InnerException or NewException that is to be logged.</param>
        /// <param name="oSource">The object on which the method is being executed e.g. "this"</param>
        public static void Throw (Exception oException, Object oSource)
        {
            // Logs under the source object's type; a null source throws NullReferenceException
            // before anything is logged.
            ILog logger = LogManager.GetLogger(oSource.GetType());
            logger.Error(oException.ToString());
            // Rethrowing this way resets the exception's stack trace to this method.
            throw oException;
        }
	}
}
