using System;
using System.Linq;
using System.Text;
using System.Diagnostics;

namespace RemoteSignerKSPLib
{
    /// <summary>
    /// Class for logging events into windows system event logger
    /// </summary>
    public class SystemEventLogger
    {
        /// <summary>
        /// System event log name
        /// </summary>
        public const string SYSTEM_EVENT_LOG = "ZalraLio";
        /// <summary>
        /// Event source name for this KSP
        /// </summary>
        public const string EVENT_SOURCE_KSP = "RemoteSignerKSP";

        /// <summary>
        /// Creates the event source definition in the registry
        /// </summary>
        public static void CreateEventSources()
        {
            EventLog.CreateEventSource(new EventSourceCreationData(EVENT_SOURCE_KSP, SYSTEM_EVENT_LOG));
        }

        /// <summary>
        /// Checks if the event log source is registered
        /// </summary>
        /// <returns>true - event source registered, false if not</returns>
        public static bool IsEventSourceRegistered()
        {
            bool exists = false;
            try {
                exists = EventLog.SourceExists(EVENT_SOURCE_KSP);
            } catch (Exception ex) {
                if (ex.Message.Contains("Inaccessible logs: Security")) {
                    if (ex.Message.Contains("The source was not found")) {
                        //event source does not exist , this is normal
                        exists = false;
                    }
                } else {
                    //rethrow exception - not related
                    throw ex;
                }
            }
            return exists;
        }

        private string eventSourceName;  //!< Event source name, holds value: RemoteSignerKSP

        /// <summary>
        /// SystemEventLogger constructor
        /// </summary>
        /// <param name="event_source_name">Event source name</param>
        public SystemEventLogger(string event_source_name)
        {
            eventSourceName = event_source_name;
        }

        /// <summary>
        /// Client level event logging, use this function in client/provider applications
        /// </summary>
        /// <param name="message">Text of the message</param>
        public void logInfo(string message)
        {
            logEvent(message, EventLogEntryType.Information);
        }
        /// <summary>
        /// Client level event logging, use this function in client/provider applications
        /// </summary>
        /// <param name="message">Text of the message</param>
        public void logWarning(string message)
        {
            logEvent(message, EventLogEntryType.Warning);
        }
        /// <summary>
        /// Client level event logging, use this function in client/provider applications
        /// </summary>
        /// <param name="message">Text of the message</param>
        public void logError(string message)
        {
            logEvent(message, EventLogEntryType.Error);
        }

        /// <summary>
        /// Client level event logging, use this function in client/provider applications
        /// </summary>
        /// <param name="message">Text of the message</param>
        public void logCriticalFailure(string message)
        {
            logEvent("CRITICAL:" + message, EventLogEntryType.Error);
        }

        /// <summary>
        /// Base event logging function
        /// </summary>
        /// <param name="message">Text of the message</param>
        /// <param name="evType">Type of the event(Info, Error, Warning)</param>
        public void logEvent(string message, EventLogEntryType evType)
        {
            EventLog.WriteEntry(eventSourceName, message, evType);
        }

        //additional details of an error
        public void logErrorDetails(Exception ex, byte[] rawdata, int eventid, short category)
        {
            if (ex != null) {
                EventLog.WriteEntry(eventSourceName, ex.Message, EventLogEntryType.Error, eventid, category, rawdata);
            }
        }

        //logs c# exception, message and stack trace
        public void logException(Exception ex)
        {
            if (ex != null) {
                EventLog.WriteEntry(eventSourceName, ex.Message, EventLogEntryType.Error, 0, 0, Encoding.UTF8.GetBytes(ex.StackTrace ?? ""));
            }
        }
    }


}
