/*
 * Checks parts of RemoteSignerKSPLib without any window: the system event logger, renewal of an
 * expired access token by RemoteSignerClient against a second server whose tokens last one second,
 * and the error text that HttpClient keeps after a refused or unreachable request.
 */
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
            // Registering the sources makes the check return true.
            SystemEventLogger.CreateEventSources();
            Assert.True(SystemEventLogger.IsEventSourceRegistered());

            SystemEventLogger eventLogger = new SystemEventLogger(SystemEventLogger.EVENT_SOURCE_KSP);
            // logCriticalFailure prefixes "CRITICAL:" and writes an Error entry, while logInfo
            // writes the text as an Information entry.
            eventLogger.logCriticalFailure("no key container");
            eventLogger.logInfo("signed");

            EventLogEntry[] entries = new EventLog(SystemEventLogger.SYSTEM_EVENT_LOG).Entries.Cast<EventLogEntry>().ToArray();
            Assert.Contains(entries, e => e.Message == "CRITICAL:no key container" && e.EntryType == EventLogEntryType.Error && e.Source == SystemEventLogger.EVENT_SOURCE_KSP);
            Assert.Contains(entries, e => e.Message == "signed" && e.EntryType == EventLogEntryType.Information);
        }

        [Fact]
        public void AnExpiredAccessTokenIsRenewedBeforeTheNextServerCall()
        {
            // This server is started with a one-second token lifetime, so the token expires during
            // the pause below.
            Process server = TestEnvironment.StartServer("--port 18198 --token-lifetime 1");
            try {
                RegistryHelper.HKCU_SetKeyValue(RemoteSignerClient.REGISTRY_KEY, "SERVICE_BASE_URL", "http://127.0.0.1:18198");
                RemoteSignerClient client = new RemoteSignerClient(null);
                client.Login(TestEnvironment.Email, TestEnvironment.Password, "test");
                string refreshToken = client.AccessToken.refresh_token;
                // Waits 1.5 seconds, longer than the token's lifetime.
                System.Threading.Thread.Sleep(1500);

                // The call has to renew the token first; a new refresh token afterwards proves the
                // renewal happened.
                client.ReadCertificateInfo(TestEnvironment.Guid);
                Assert.Equal(TestEnvironment.Email, client.Certificate.owner_email);
                Assert.NotEqual(refreshToken, client.AccessToken.refresh_token);
            } finally {
                server.Kill();
                // Writes the shared server's address and login back for the other tests.
                TestEnvironment.SaveLogin();
            }
        }

        [Fact]
        public void HttpClientReportsTheServersRefusalAndAnUnreachableServer()
        {
            HttpClient client = new HttpClient();
            client.SetBearerAuthorization("not-a-token");
            // A refused request gives null, and the description begins with the status code, here
            // 401.
            Assert.Null(client.Get("http://127.0.0.1:" + Environment.GetEnvironmentVariable("REMOTESIGNER_PORT") + "/api/session/current"));
            Assert.StartsWith("401", client.HttpErrorDescription);
            Assert.Contains("not authenticated", client.HttpErrorDescription);

            // Nothing answers at this address, so Post gives null and still leaves a description.
            Assert.Null(client.Post("http://127.0.0.1:1/api/token/sign", "{}", true));
            Assert.NotEmpty(client.HttpErrorDescription);
        }
    }
}
