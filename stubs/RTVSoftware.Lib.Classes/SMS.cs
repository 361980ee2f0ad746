// Stand-in for the SMS part of RTVSoftware.Lib.Classes: asks the MessageBird REST API (base address from appSettings "SMS.ServiceBaseAddress") for the balance and sends messages.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Web.Script.Serialization;
using RTVSoftware.Lib.Classes.SMS.Data;
using RTVSoftware.Lib.Classes.SMS.Data.ConfigurationCollections;

namespace RTVSoftware.Lib.Classes.SMS.Data
{
    public class SMSSendResult
    {
        /// <summary>1 = success; otherwise the HTTP status code, or 0 when the request failed.</summary>
        public int ErrorCode { get; set; }
        public string ErrorDescription { get; set; }
    }

    public class SMSTelNumber
    {
        public string Number { get; set; }
    }
}

namespace RTVSoftware.Lib.Classes.SMS.Data.ConfigurationCollections
{
    public class SMSTelNumberConfigColl : List<SMSTelNumber> { }
}

namespace RTVSoftware.Lib.Classes.SMS
{
    public class SMS
    {
        static readonly HttpClient Http = new HttpClient();
        readonly string token;

        public SMS(string token) { this.token = token; }

        /// <summary>The balance amount after CheckOnCredit, in the current culture.</summary>
        public string Credit { get; private set; }

        static string BaseAddress => (ConfigurationManager.AppSettings["SMS.ServiceBaseAddress"] ?? "https://rest.messagebird.com").TrimEnd('/');

        SMSSendResult Send(HttpMethod method, string path, string json, Action<string> onSuccess)
        {
            try
            {
                var request = new HttpRequestMessage(method, BaseAddress + path);
                request.Headers.TryAddWithoutValidation("Authorization", "AccessKey " + token);
                if (json != null) request.Content = new StringContent(json, Encoding.UTF8, "application/json");
                using (HttpResponseMessage response = Http.SendAsync(request).Result)
                {
                    string body = response.Content.ReadAsStringAsync().Result;
                    if (!response.IsSuccessStatusCode)
                        return new SMSSendResult { ErrorCode = (int)response.StatusCode, ErrorDescription = $"HTTP {(int)response.StatusCode} {response.ReasonPhrase}: {body}" };
                    onSuccess?.Invoke(body);
                    return new SMSSendResult { ErrorCode = 1, ErrorDescription = "" };
                }
            }
            catch (Exception ex)
            {
                return new SMSSendResult { ErrorCode = 0, ErrorDescription = ex.GetBaseException().Message };
            }
        }

        /// <summary>GET /balance; sets Credit from its "amount".</summary>
        public SMSSendResult CheckOnCredit() =>
            Send(HttpMethod.Get, "/balance", null, body => Credit = Convert.ToString(new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(body)["amount"]));

        /// <summary>POST /messages with the body to all numbers.</summary>
        public SMSSendResult SendSMS(string body, string originator, SMSTelNumberConfigColl numbers) =>
            Send(HttpMethod.Post, "/messages", new JavaScriptSerializer().Serialize(new { originator, body, recipients = numbers.Select(n => n.Number).ToArray() }), null);
    }
}
