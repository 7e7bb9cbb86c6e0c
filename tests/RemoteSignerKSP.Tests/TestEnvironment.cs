using RemoteSignerKSPLib;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace RemoteSignerKSP.Tests
{
    /// <summary>
    /// What the tests share: the stand-in's users, its outbox, and the handling of modal windows
    /// </summary>
    static class TestEnvironment
    {
        public const string Email = "ion.popescu@example.ro";
        public const string Password = "Parola-123";
        public const string Guid = "2e0c692d-9f9c-78c7-39cb-72db366a6005";  // the stand-in derives it from the e-mail
        public const string SecondGuid = "42b20dd2-1afc-9b7a-cff9-909bd761a7c0";  // from the e-mail and "#2"
        public static string Outbox = Environment.GetEnvironmentVariable("REMOTESIGNER_OUTBOX");

        /// <summary>
        /// Points the client at the stand-in that test.sh started and saves the login that the library uses
        /// </summary>
        public static void SaveLogin(string email = Email, string password = Password)
        {
            RegistryHelper.HKCU_SetKeyValue(RemoteSignerClient.REGISTRY_KEY, "SERVICE_BASE_URL", "http://127.0.0.1:" + Environment.GetEnvironmentVariable("REMOTESIGNER_PORT"));
            RegistryHelper.HKCU_SetKeyValue(RemoteSignerClient.REGISTRY_KEY, "CLOUD_USERNAME", email);
            RegistryHelper.HKCU_SetKeyValue(RemoteSignerClient.REGISTRY_KEY, "CLOUD_PASSWORD", password);
        }

        /// <summary>
        /// Starts another stand-in server with these options and waits until it listens
        /// </summary>
        public static Process StartServer(string options)
        {
            Process server = Process.Start(new ProcessStartInfo("dotnet", "\"" + Environment.GetEnvironmentVariable("REMOTESIGNER_SERVER") + "\" " + options)
            { UseShellExecute = false, RedirectStandardOutput = true });
            while (!server.StandardOutput.ReadLine().Contains("listening")) {
            }
            return server;
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Types the last one-time code of the outbox into the dialog and confirms it
        /// </summary>
        public static void AnswerOtp(Form form)
        {
            AnswerOtp(form, LastOtpCode());
        }

        public static void AnswerOtp(Form form, string code)
        {
            form.Controls.Find("txtCode", true)[0].Text = code;
            Button ok = (Button)form.AcceptButton;
            ok.Focus();  // as a mouse click does: the code box frees Mono's X11 caret now, not while the working window's thread repaints and draws it
            ok.PerformClick();
        }

        public static string LastOtpCode()
        {
            return File.ReadAllLines(Outbox).Last().Split(' ').Last();
        }

        /// <summary>
        /// Runs action; each modal window that it opens on this thread is named in the result and handed to answer (default: closed)
        /// </summary>
        public static List<string> WithDialogs(Action action, Action<Form> answer = null)
        {
            List<string> seen = new List<string>();
            HashSet<Form> handled = new HashSet<Form>();
            Timer timer = new Timer() { Interval = 100 };
            timer.Tick += (s, e) => {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) {
                    if (form.Modal && form.Visible && form.GetType().Name != "FormWorking" && handled.Add(form)) {
                        seen.Add(form.GetType().Name + ":" + form.Text);
                        Form dialog = form;  // answered after the tick, so that the timer ticks on in a dialog that the answer opens
                        dialog.BeginInvoke(new MethodInvoker(() => (answer ?? (f => f.Close()))(dialog)));
                    }
                }
            };
            timer.Start();
            try {
                action();
            } finally {
                timer.Stop();
                timer.Dispose();
            }
            return seen;
        }
    }
}
