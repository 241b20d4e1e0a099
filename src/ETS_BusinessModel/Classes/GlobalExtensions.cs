/*
 * Forwards a log entry to the given DLog, passing on its level, message and any exception to
 * Write.
 */
using System;
using ErrorLogging;

namespace ETS_BusinessModel.Classes
{
    public static class GlobalExtensions
    {
        public static void CreateLog(DLog logger, DLogEventLevel level, string message, object context1 = null, object context2 = null, Exception exception = null)
        {
            logger.Write(level, message, exception);
        }
    }
}
