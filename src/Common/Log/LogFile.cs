/*
 * Wraps one log4net logger so callers can write a message at Info, Error or Debug level through a
 * single method. The constructor loads log4net settings from the application's XML configuration.
 */
using log4net;
using log4net.Config;

namespace S433_Setup.Common.Log
{
    public class LogFile
    {
        private static readonly log4net.ILog m_log = log4net.LogManager.GetLogger(typeof(LogFile));

        public enum LogEventType
        {
            Info,
            Error,
            Debug
        }
        

        public LogFile()
        {
            log4net.Config.XmlConfigurator.Configure();
        }     

        public void AddLogString(string logString, LogEventType logEventType)
        {
            // A value outside the three enum members matches no case and writes nothing.
            switch (logEventType)
            {
                case LogEventType.Info:
                    m_log.Info(logString);
                    break;
                case LogEventType.Error:
                    m_log.Error(logString);
                    break;
                case LogEventType.Debug:
                    m_log.Debug(logString);
                    break;
            }
        }
    }
}
