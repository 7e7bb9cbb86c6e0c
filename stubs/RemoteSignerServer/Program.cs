// Stand-in for the two servers that can't be had here: the OpenID Connect identity provider
// and the remote signing server. One HttpListener on 127.0.0.1; users come from users.json,
// keys and certificates are made at start. The one-time code that the real server sends by SMS
// is printed on standard output and appended to the outbox file.
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;

class User
{
    public string email { get; set; }
    public string password { get; set; }
    public string firstname { get; set; }
    public string lastname { get; set; }
    public string phone { get; set; }
    public int certificates { get; set; } = 1;
    public List<Certificate> Certificates = new();
}

class Certificate
{
    public string Guid;
    public RSA Key;
    public X509Certificate2 Cert;
}

class Session
{
    public User User;
    public string RefreshToken;
    public string Pending, PendingHash, PendingCode;
    public Certificate PendingCertificate;
}

static class Program
{
    static string realm = "remotesigner", root = "/api", version = "1.0.0", clientId = null;
    static string outbox = Path.Combine(Path.GetTempPath(), "remotesigner-outbox.txt");
    static int port = 18080, lifetime = 300;
    static List<User> users;
    static readonly RSA idpKey = RSA.Create(2048), idpEncKey = RSA.Create(2048);
    static X509Certificate2 idpCert, idpEncCert;
    static readonly Dictionary<string, (Session session, DateTime exp)> accessTokens = new();
    static readonly Dictionary<string, Session> refreshTokens = new();

    static void Main(string[] args)
    {
        string usersFile = Path.Combine(AppContext.BaseDirectory, "users.json");
        for (int i = 0; i + 1 < args.Length; i += 2) {
            switch (args[i]) {
                case "--port": port = int.Parse(args[i + 1]); break;
                case "--realm": realm = args[i + 1]; break;
                case "--root": root = args[i + 1]; break;
                case "--users": usersFile = args[i + 1]; break;
                case "--outbox": outbox = args[i + 1]; break;
                case "--ksplib-version": version = args[i + 1]; break;
                case "--token-lifetime": lifetime = int.Parse(args[i + 1]); break;
                default: Console.Error.WriteLine("options: --port --realm --root --users --outbox --ksplib-version --token-lifetime"); return;
            }
        }
        idpCert = SelfSigned("CN=RemoteSigner identity provider stand-in", idpKey);
        idpEncCert = SelfSigned("CN=RemoteSigner identity provider stand-in encryption", idpEncKey);
        users = JsonSerializer.Deserialize<List<User>>(File.ReadAllText(usersFile));
        foreach (User u in users) {
            // the first guid comes from the e-mail alone, the others from the e-mail and their number
            for (int n = 1; n <= u.certificates; n++) {
                string seed = n == 1 ? u.email : u.email + "#" + n;
                Certificate c = new Certificate { Guid = new Guid(MD5.HashData(Encoding.UTF8.GetBytes(seed))).ToString(), Key = RSA.Create(2048) };
                c.Cert = SelfSigned("CN=" + u.firstname + " " + u.lastname + ", E=" + u.email + ", OU=Certificate " + n, c.Key);
                u.Certificates.Add(c);
                Console.WriteLine("user " + u.email + ": certificate " + c.Guid + ", container CDP_" + c.Guid.Replace('-', '_'));
            }
        }
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("RemoteSigner stand-in listening on http://127.0.0.1:" + port + " (realm " + realm + ", root " + root + ")");
        while (true) {
            HttpListenerContext ctx = listener.GetContext();
            try {
                Handle(ctx);
            } catch (Exception ex) {
                Reply(ctx, 500, new { error = ex.Message });
            }
        }
    }

    static X509Certificate2 SelfSigned(string subject, RSA key)
    {
        var req = new CertificateRequest(subject, key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        return req.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(2));
    }

    static object Jwk(X509Certificate2 cert, RSA key, string alg, string use)
    {
        RSAParameters p = key.ExportParameters(false);
        return new { kid = cert.Thumbprint, kty = "RSA", alg, use, n = Base64Url(p.Modulus), e = Base64Url(p.Exponent), x5c = new[] { Convert.ToBase64String(cert.RawData) } };
    }

    static void Reply(HttpListenerContext ctx, int status, object body)
    {
        ctx.Response.StatusCode = status;
        if (body != null) {
            byte[] data = JsonSerializer.SerializeToUtf8Bytes(body);
            ctx.Response.ContentType = "application/json";
            ctx.Response.OutputStream.Write(data);
        }
        ctx.Response.Close();
    }

    static void Handle(HttpListenerContext ctx)
    {
        HttpListenerRequest req = ctx.Request;
        string path = req.Url.AbsolutePath;
        string oidc = "/auth/realms/" + realm + "/protocol/openid-connect/";
        Console.WriteLine(req.HttpMethod + " " + path);
        if (path.StartsWith(oidc)) {
            Identity(ctx, path.Substring(oidc.Length));
            return;
        }
        if (!path.StartsWith(root + "/")) {
            Reply(ctx, 404, new { error = "not found" });
            return;
        }
        path = path.Substring(root.Length);
        if (path == "/ksplib/version") {
            Reply(ctx, 200, new { version });
            return;
        }
        string auth = req.Headers["Authorization"] ?? "";
        if (!auth.StartsWith("Bearer ") || !accessTokens.TryGetValue(auth.Substring(7), out var token)
            || token.exp < DateTime.UtcNow || token.session.RefreshToken == null) {
            Reply(ctx, 401, new { error = "not authenticated" });
            return;
        }
        Session s = token.session;
        User u = s.User;
        string query(string name) => req.QueryString[name];
        Certificate requested = u.Certificates.FirstOrDefault(x => x.Guid == query("reqcode"));
        switch (req.HttpMethod + " " + path) {
            case "GET /session/current":
            case "GET /session/details":
                Reply(ctx, 200, new { sessionid = s.GetHashCode().ToString("x"), user = u.firstname + " " + u.lastname, userid = u.email,
                    device = "SMS " + u.phone, deviceok = true, certificates = u.Certificates.Select(x => x.Guid).ToArray(), error = (string)null,
                    files = path.EndsWith("details") ? Array.Empty<object>() : null });
                break;
            case "GET /session/getrequest":
                if (requested == null) {
                    Reply(ctx, 404, new { error = "no request " + query("reqcode") + " for " + u.email });
                    break;
                }
                X509Certificate2 c = requested.Cert;
                Reply(ctx, 200, new { guid = requested.Guid, requeststatus = "APPROVED", processingstatus = "FINISHED", owner_firstname = u.firstname,
                    owner_lastname = u.lastname, owner_email = u.email, owner_phone = u.phone, csr = 1, pemCSR = (string)null,
                    pemCRT = Convert.ToBase64String(c.RawData), certserial = c.SerialNumber, certdn = c.Subject, certnotbefore = c.NotBefore,
                    certnotafter = c.NotAfter, certstatus = "VALID", keygenerated = true, certinstalled = true, otacsr = (string)null, error = (string)null });
                break;
            case "POST /token/sign":
                using (JsonDocument doc = JsonDocument.Parse(new StreamReader(req.InputStream).ReadToEnd())) {
                    string hash = doc.RootElement.GetProperty("files")[0].GetProperty("hash").GetString();
                    if (requested == null || Convert.FromBase64String(hash).Length != 32) {
                        Reply(ctx, 200, new { error = true, error_description = "unknown certificate or not a SHA-256 hash" });
                        break;
                    }
                    s.Pending = System.Guid.NewGuid().ToString();
                    s.PendingHash = hash;
                    s.PendingCertificate = requested;
                    s.PendingCode = RandomNumberGenerator.GetInt32(1000000).ToString("D6");
                    string sms = DateTime.Now.ToString("s") + " SMS to " + u.phone + " (" + u.email + "): RemoteSigner code " + s.PendingCode;
                    Console.WriteLine(sms);
                    File.AppendAllText(outbox, sms + Environment.NewLine);
                    Reply(ctx, 200, new { token_registered = true, certificate_installed = true, csr_installed = true, authorization_pending = true,
                        authorization_id = s.Pending, authorization_expiration = DateTimeOffset.UtcNow.AddMinutes(5).ToUnixTimeMilliseconds(), error = false });
                }
                break;
            case "GET /otp/current":
                Reply(ctx, 200, new { name = "SMS", devicetype = "SMS", activated = true, phonenumber = u.phone, confirmed = true,
                    confirmrequired = s.Pending != null, deliverchanel = "SMS", operationid = s.Pending });
                break;
            case "GET /otp/confirm":
                if (s.Pending == null || query("otpcode") != s.PendingCode) {
                    Reply(ctx, 403, new { error = "wrong one-time code" });
                    break;
                }
                byte[] signature = s.PendingCertificate.Key.SignHash(Convert.FromBase64String(s.PendingHash), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                Reply(ctx, 200, new { guid = s.Pending, utcTsInMiliseconds = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), signatureCount = 1,
                    dataToBeSigned = new[] { s.PendingHash }, originalDocumentHashes = new[] { s.PendingHash }, signatures = new[] { Convert.ToBase64String(signature) } });
                s.Pending = s.PendingHash = s.PendingCode = null;
                s.PendingCertificate = null;
                break;
            default:
                Reply(ctx, 404, new { error = "not found" });
                break;
        }
    }

    static void Identity(HttpListenerContext ctx, string action)
    {
        if (action == "certs") {
            // as a realm does, the encryption key is published too, and first
            Reply(ctx, 200, new { keys = new[] { Jwk(idpEncCert, idpEncKey, "RSA-OAEP", "enc"), Jwk(idpCert, idpKey, "RS256", "sig") } });
            return;
        }
        var form = System.Web.HttpUtility.ParseQueryString(new StreamReader(ctx.Request.InputStream).ReadToEnd());
        if (action == "logout") {
            if (form["refresh_token"] != null && refreshTokens.Remove(form["refresh_token"], out Session ended)) {
                ended.RefreshToken = null;
            }
            // Logout answers 204 even for a missing or unknown refresh token; Keycloak answers an
            // unknown or invalid one with an error instead.
            Reply(ctx, 204, null);
            return;
        }
        if (action != "token") {
            Reply(ctx, 404, new { error = "not found" });
            return;
        }
        Session session = null;
        if (form["grant_type"] == "password") {
            // The client_id is never checked here. A Keycloak realm rejects an unknown client, or
            // one not allowed direct access grants, before looking at the user.
            User u = users.FirstOrDefault(x => x.email.Equals(form["username"], StringComparison.OrdinalIgnoreCase) && x.password == form["password"]);
            session = u == null ? null : new Session { User = u };
        } else if (form["grant_type"] == "refresh_token" && form["refresh_token"] != null) {
            refreshTokens.Remove(form["refresh_token"], out session);
        }
        if (session == null) {
            Reply(ctx, 401, new { error = "invalid_grant", error_description = "Invalid user credentials or refresh token" });
            return;
        }
        // Any client_id is accepted and kept in one static field, so the last one seen becomes azp
        // in every later token, whichever client asks. Keycloak sets azp to the client that the
        // token is issued to.
        clientId = form["client_id"];
        session.RefreshToken = Base64Url(RandomNumberGenerator.GetBytes(32));
        refreshTokens[session.RefreshToken] = session;
        DateTime exp = DateTime.UtcNow.AddSeconds(lifetime);
        string issuer = "http://" + ctx.Request.Headers["Host"] + "/auth/realms/" + realm;
        string accessToken = Jwt(issuer, session.User, exp);
        accessTokens[accessToken] = (session, exp);
        // refresh_expires_in is a fixed 1800, but a refresh token here stays valid until it is
        // used or logged out. Keycloak rejects a refresh token once its lifetime has passed.
        Reply(ctx, 200, new { access_token = accessToken, expires_in = lifetime, refresh_expires_in = 1800, refresh_token = session.RefreshToken,
            token_type = "Bearer", session_state = session.GetHashCode().ToString("x"), scope = "openid email profile" });
    }

    static string Jwt(string issuer, User u, DateTime exp)
    {
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        string header = Base64Url(JsonSerializer.SerializeToUtf8Bytes(new { alg = "RS256", typ = "JWT", kid = idpCert.Thumbprint }));
        // Here sub is the user's first certificate guid; in Keycloak it is the user's own id.
        string payload = Base64Url(JsonSerializer.SerializeToUtf8Bytes(new { exp = new DateTimeOffset(exp).ToUnixTimeSeconds(), iat = now, nbf = now - 5,
            iss = issuer, sub = u.Certificates[0].Guid, typ = "Bearer", azp = clientId, email = u.email, preferred_username = u.email, given_name = u.firstname, family_name = u.lastname }));
        byte[] signature = idpKey.SignData(Encoding.ASCII.GetBytes(header + "." + payload), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        return header + "." + payload + "." + Base64Url(signature);
    }

    static string Base64Url(byte[] data) => Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
}
