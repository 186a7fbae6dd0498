/*
 * One shared instance, made on first use of the class, writes through a single log4net logger.
 * ILog has no methods for the Fine and Finest levels, so fine and finest log through the
 * underlying ILogger with typeof(Tracer) as the calling type, while error uses ILog.Error.
 */
using System;
using log4net;
using log4net.Core;

namespace POMDesktopAPI
{
    /// <summary>
    /// Writes the SDK's trace to the log4net logger DotNetPOMAPIDLL that POMAgentFactory.init configures.
    /// </summary>
    class Tracer
    {
        private static Tracer tracer = new Tracer();
        private ILog logger = LogManager.GetLogger(typeof(Tracer).Assembly, "DotNetPOMAPIDLL");

        public static Tracer getTracer()
        {
            return tracer;
        }

        public void fine(String message)
        {
            logger.Logger.Log(typeof(Tracer), Level.Fine, message, null);
        }

        public void finest(String message)
        {
            logger.Logger.Log(typeof(Tracer), Level.Finest, message, null);
        }

        public void error(String message)
        {
            logger.Error(message);
        }
    }
}
