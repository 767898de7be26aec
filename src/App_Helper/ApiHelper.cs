/*
 * Calls the server's HTTP JSON API through one lazily created HttpClient whose base address comes
 * from LocalSettings.Instance.ServerUrl. GetAsync and PostAsync both pass through SendAsync, which
 * adds a Basic Authorization header once LoginInfo is set and shows the wait cursor during the
 * call. GetAsync turns a failed status into an exception carrying GetErrorMessage's text.
 * PostAsync returns the raw response, which MessageBox can show as the server's reply or as its
 * error. Bodies are written and read as JSON through the HttpClientExtensions helpers at the end.
 */
using Extensions.HttpClientExtensions;
using MiniERP.Models;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MiniERP.App_Helper
{
    /// <summary>
    /// 服务器接口调用：所有请求都带上当前登录用户的Basic凭据
    /// </summary>
    public static class ApiHelper
    {
        /// <summary>
        /// One client is shared by every request, so its base address is fixed at the value read
        /// when it was first created.
        /// </summary>
        private static HttpClient client;

        /// <summary>
        /// 当前登录信息
        /// </summary>
        public static LoginInfo LoginInfo { get; set; }

        private static HttpClient Client
        {
            get
            {
                // Created on first use, so the server address read from LocalSettings is the one
                // in force then.
                if (client == null)
                {
                    client = new HttpClient { BaseAddress = new Uri(LocalSettings.Instance.ServerUrl) };
                }
                return client;
            }
        }

        /// <summary>
        /// The url is relative to the client's base address. On success the JSON body is
        /// deserialized into T.
        /// </summary>
        public static async Task<T> GetAsync<T>(string url, bool showWaitCursor = true)
        {
            var response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, url), showWaitCursor);
            if (!response.IsSuccessStatusCode)
            {
                throw new Exception(await GetErrorMessage(response));
            }
            return await GetResponseMessage<T>(response);
        }

        /// <summary>
        /// The status is not checked here, so the caller decides how to treat a failed response.
        /// </summary>
        public static Task<HttpResponseMessage> PostAsync<T>(T model, string url, bool showWaitCursor = true)
        {
            return SendAsync(new HttpRequestMessage(HttpMethod.Post, url) { Content = model.ToJsonContent() }, showWaitCursor);
        }

        /// <summary>
        /// For T = string the body must be a JSON string literal, such as a quoted message, not
        /// bare text.
        /// </summary>
        public static Task<T> GetResponseMessage<T>(HttpResponseMessage response)
        {
            return response.Content.ReadAsAsync<T>();
        }

        /// <summary>
        /// 成功时显示服务器返回的提示，失败时显示错误信息
        /// </summary>
        public static async void MessageBox(HttpResponseMessage response)
        {
            if (response.IsSuccessStatusCode)
            {
                AppUtility.MessageBoxInformation(await GetResponseMessage<string>(response));
            }
            else
            {
                AppUtility.MessageBoxError(await GetErrorMessage(response));
            }
        }

        /// <summary>
        /// Any body that fails to parse as a ResponseMessage, such as an HTML error page, is
        /// ignored, and the HTTP reason phrase is shown instead.
        /// </summary>
        private static async Task<string> GetErrorMessage(HttpResponseMessage response)
        {
            try
            {
                var message = await GetResponseMessage<ResponseMessage>(response);
                if (message != null && !string.IsNullOrEmpty(message.Message)) return message.Message;
            }
            catch (Exception)
            {
            }
            return response.ReasonPhrase;
        }

        /// <summary>
        /// The wait cursor is reset in finally, so it clears even when the send throws.
        /// </summary>
        private static async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, bool showWaitCursor)
        {
            if (LoginInfo != null)
            {
                // For user a and password b, the text a:b becomes the bytes 61 3A 62, which encode
                // to the header value Basic YTpi.
                var credentials = Encoding.UTF8.GetBytes(LoginInfo.UserId + ":" + LoginInfo.Password);
                request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(credentials));
            }
            if (showWaitCursor) Application.UseWaitCursor = true;
            try
            {
                return await Client.SendAsync(request);
            }
            catch (HttpRequestException ex)
            {
                // AppUtility.MessageBoxError shows the network text only for a WebException; under
                // Mono the handler wraps a SocketException instead of one.
                throw new WebException(ex.Message, ex);
            }
            finally
            {
                if (showWaitCursor) Application.UseWaitCursor = false;
            }
        }
    }

    /// <summary>
    /// 服务器返回的错误信息
    /// </summary>
    public class ResponseMessage
    {
        /// <summary>
        /// GetErrorMessage reads only Message; Json.NET fills the rest from the same error body
        /// when present.
        /// </summary>
        public string Message { get; set; }
        public string ExceptionMessage { get; set; }
        public string ExceptionType { get; set; }
        public string StackTrace { get; set; }
    }
}

namespace Extensions.HttpClientExtensions
{
    using Newtonsoft.Json;

    /// <summary>
    /// HttpClient的JSON读写
    /// </summary>
    public static class HttpClientExtensions
    {
        /// <summary>
        /// A null model serializes to the text null.
        /// </summary>
        public static HttpContent ToJsonContent<T>(this T model)
        {
            return new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");
        }

        /// <summary>
        /// The whole body is read as a string before Json.NET deserializes it.
        /// </summary>
        public static async Task<T> ReadAsAsync<T>(this HttpContent content)
        {
            return JsonConvert.DeserializeObject<T>(await content.ReadAsStringAsync());
        }
    }
}
