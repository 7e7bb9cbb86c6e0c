using RemoteSignerKSPLib;
using System;
using System.Diagnostics;
using System.Linq;
using Xunit;

namespace RemoteSignerKSP.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void SystemEventLoggerRegistersItsSourceAndWritesEntries()
        {
            // test.sh sets MONO_EVENTLOG_TYPE=local:<temporary folder>
            Assert.False(SystemEventLogger.IsEventSourceRegistered());
            SystemEventLogger.CreateEventSources();
            Assert.True(SystemEventLogger.IsEventSourceRegistered());

            SystemEventLogger eventLogger = new SystemEventLogger(SystemEventLogger.EVENT_SOURCE_KSP);
            eventLogger.logCrtiticalFailure("no key container");
            eventLogger.logInfo("signed");

            EventLogEntry[] entries = new EventLog(SystemEventLogger.SYSTEM_EVENT_LOG).Entries.Cast<EventLogEntry>().ToArray();
            Assert.Contains(entries, e => e.Message == "CRITICAL:no key container" && e.EntryType == EventLogEntryType.Error && e.Source == SystemEventLogger.EVENT_SOURCE_KSP);
            Assert.Contains(entries, e => e.Message == "signed" && e.EntryType == EventLogEntryType.Information);
        }

        [Fact]
        public void HttpClientReportsTheServersRefusalAndAnUnreachableServer()
        {
            HttpClient client = new HttpClient();
            client.SetBearerAuthorization("not-a-token");
            Assert.Null(client.Get("http://127.0.0.1:" + Environment.GetEnvironmentVariable("REMOTESIGNER_PORT") + "/api/session/current"));
            Assert.StartsWith("401", client.HttpErrorDescription);
            Assert.Contains("not authenticated", client.HttpErrorDescription);

            Assert.Null(client.Post("http://127.0.0.1:1/api/token/sign", "{}", true));
            Assert.NotEmpty(client.HttpErrorDescription);
        }
    }
}
