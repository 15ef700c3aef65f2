/*
 * Drives the running web site over HTTP for the tests, and reads the test database through the
 * psql command line. A Site wraps one HttpClient with its own cookie container, so the session
 * cookie from a login at Default.aspx is sent with every later request on that instance. Redirects
 * are not followed, so tests can read the Location header of a 302. Every call blocks on .Result.
 * Db.Scalar runs one SQL statement in a psql child process and returns its trimmed output, failing
 * the test if psql exits non-zero.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Text.Json;

namespace SmsGateway.Tests
{
    /// <summary>
    /// A browser on the running site: its own cookies, logged in through Default.aspx.
    /// </summary>
    public class Site
    {
        /// <summary>
        /// SITE_URL overrides the base address, and every relative path passed to the methods below
        /// resolves against it.
        /// </summary>
        public static readonly string Url = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8090";

        private readonly HttpClient client;

        public Site()
        {
            // With redirects off, a successful login returns its 302 and Location header rather
            // than the target page, and the tests assert on that header.
            client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }) { BaseAddress = new Uri(Url) };
        }

        /// <summary>
        /// Returns a new instance that is already logged in; the login response is not checked, so
        /// a failed login only shows in later requests.
        /// </summary>
        public static Site Admin()
        {
            Site site = new Site();
            site.Login("admin", "admin123");
            return site;
        }

        public HttpResponseMessage Login(string userId, string password)
        {
            return Post("/Default.aspx", "UserID", userId, "Password", password);
        }

        public HttpResponseMessage Get(string path)
        {
            return client.GetAsync(path).Result;
        }

        public string GetHtml(string path)
        {
            HttpResponseMessage response = Get(path);
            // Checks for 200 before reading the body, so a redirect to Session.aspx fails here
            // instead of returning the redirect's empty body.
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>Form post; fields are name, value pairs.</summary>
        public HttpResponseMessage Post(string path, params string[] fields)
        {
            var pairs = new List<KeyValuePair<string, string>>();
            // Fields are read in pairs: even indexes are names and odd indexes are values, so
            // ("UserID","a","Password","b") gives two pairs; with an odd count, fields[i + 1] runs
            // past the end and throws.
            for (int i = 0; i < fields.Length; i += 2)
            {
                pairs.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            }
            return client.PostAsync(path, new FormUrlEncodedContent(pairs)).Result;
        }

        public HttpResponseMessage PostContent(string path, HttpContent content)
        {
            return client.PostAsync(path, content).Result;
        }

        /// <summary>Posts to a handler and reads its {"OK":..,"Message":..} answer.</summary>
        public JsonElement Handler(string path, params string[] fields)
        {
            string body = Post(path, fields).Content.ReadAsStringAsync().Result;
            // The body is parsed whatever the status code, so a body that is not JSON throws
            // JsonException.
            return JsonDocument.Parse(body).RootElement;
        }

        public static string Text(HttpResponseMessage response)
        {
            return response.Content.ReadAsStringAsync().Result;
        }
    }

    /// <summary>
    /// The test database, through psql.
    /// </summary>
    public static class Db
    {
        public static string Scalar(string sql)
        {
            // -tAc prints only tuples, unaligned, for the one command, and ON_ERROR_STOP turns an
            // SQL error into a non-zero exit; TEST_DB overrides the database name.
            var info = new ProcessStartInfo("psql", new[] { "-h", "127.0.0.1", "-U", "smsgw", "-d", Environment.GetEnvironmentVariable("TEST_DB") ?? "smsgw_test", "-v", "ON_ERROR_STOP=1", "-tAc", sql })
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            info.Environment["PGPASSWORD"] = "smsgw";
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                // psql's stderr text becomes the assertion message.
                Assert.True(process.ExitCode == 0, error);
                // Trim drops psql's trailing newline, so a single value can be compared directly
                // with a literal.
                return output.Trim();
            }
        }
    }
}
