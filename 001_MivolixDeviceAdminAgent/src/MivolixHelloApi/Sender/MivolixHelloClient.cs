using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Codeplex.Data;
using Mivolix.Core;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    //
    // Summary:
    //     This class provides methods to call MivolixHello API.
    public static class MivolixHelloClient
    {
        //
        // Summary:
        //     A string that indicates the method of HTTP to use.
        private const string PostMethod = "POST";
        //
        // Summary:
        //     The content type of HTTP.
        private const string JsonContentType = "application/json";

        //user name length
        private const int ShortNameLength = 30;

        //
        // Summary:
        //     Maps an API to a URL path.
        private static readonly Dictionary<ApiType, string> UrlPathMap = new Dictionary<ApiType, string>
        {
            { ApiType.Authorize, "epsonhello/authorize" },
            { ApiType.CancelJob, "epsonhello/canceljob" },
            { ApiType.ChangeScreen, "epsonhello/changescreen" },
            { ApiType.CheckForUpdate, "epsonhello/checkforupdate" },
            { ApiType.Configure, "epsonhello/configure" },
            { ApiType.GetConfig, "epsonhello/getconfig" },
            { ApiType.Showmessage, "epsonhello/showmessage" },
            { ApiType.GetDeviceCapabilities, "epsonhello/getdevicedata" },
            { ApiType.GetDeviceData, "epsonhello/getdevicedata" },
            { ApiType.GetScanToEmailCapabilities, "epsonhello/scan/getemailcapabilities" },
            { ApiType.GetScanToFolderCapabilities, "epsonhello/scan/getfoldercapabilities" },
            { ApiType.ScanToEmail, "epsonhello/scan/toemail" },
            { ApiType.ScanToFolder, "epsonhello/scan/tofolder" },
            { ApiType.StartJob, "epsonhello/startjob" },
            { ApiType.ScanNextAction, "epsonhello/scan/nextaction" },
        };

        //
        // Summary:
        //     Invokes the authorize API. For more details, see the API Specifications.
        //
        // Parameters:
        //   parameters:
        //     Call Authorize API with the information to pass to the MivolixHello.
        //
        // Returns:
        //     Contains the information returned from MivolixHello.
        public static AuthorizeOutputData Authorize(AuthorizeData parameters)
        {
            try
            {
                if (parameters == null)
                {
                    throw new MivolixHelloApiArgumentException();
                }
                //Process of shortening when the number of characters is exceeded
                //Shorten timing so that log output length is appropriate
                if (!string.IsNullOrEmpty(parameters.sso_user_name) && Encoding.UTF8.GetByteCount(parameters.sso_user_name) > 255)
                {
                    string shortName = parameters.sso_user_name.Substring(0, ShortNameLength);
                    parameters.sso_user_name = shortName;
                }

                string jsonResponse = MivolixHelloClient.GetJsonResponseWithAccessToken(parameters, ApiType.Authorize);
                MivolixHelloClient.CheckResponse(jsonResponse, ApiType.Authorize);
                return AuthorizeOutputData.Parse(jsonResponse);
            }
            catch (MivolixHelloApiException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new MivolixHelloApiException(e.Message, e);
            }
        }

        //
        // Summary:
        //     Invokes the changeScreen API. For more details, see the API Specifications.
        //
        // Parameters:
        //   parameters:
        //     Call changeScreen API with the information to pass to the MivolixHello.
        public static void ChangeScreen(ChangescreenData parameters)
        {
            try
            {
                if (parameters == null)
                {
                    throw new MivolixHelloApiArgumentException();
                }
                string jsonResponse = MivolixHelloClient.GetJsonResponseWithAccessToken(parameters, ApiType.ChangeScreen);
                MivolixHelloClient.CheckResponse(jsonResponse, ApiType.ChangeScreen);
            }
            catch (MivolixHelloApiException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new MivolixHelloApiException(e.Message, e);
            }
        }

        //
        // Summary:
        //     Invokes the startJob API. For more details, see the API Specifications.
        //
        // Parameters:
        //   parameters:
        //     Call startJob API with the information to pass to the MivolixHello.
        public static void StartJob(StartJobData parameters)
        {
            try
            {
                if (parameters == null)
                {
                    throw new MivolixHelloApiArgumentException();
                }
                string jsonResponse = MivolixHelloClient.GetJsonResponseWithAccessToken(parameters, ApiType.StartJob);
                MivolixHelloClient.CheckResponse(jsonResponse, ApiType.StartJob);
            }
            catch (MivolixHelloApiException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new MivolixHelloApiException(e.Message, e);
            }
        }

        //
        // Summary:
        //     Invokes the configure API. For more details, see the API Specifications.
        //
        // Parameters:
        //   parameters:
        //     Call configure API with the information to pass to the MivolixHello.
        //
        // Returns:
        //     Contains the information returned from MivolixHello.
        public static ConfigureOutputData Configure(ConfigureData parameters)
        {
            try
            {
                if (parameters == null)
                {
                    throw new MivolixHelloApiArgumentException();
                }
                string adminPassword = parameters.GetAdminPassword();
                string baseUrl = parameters.GetUrl();
                if (adminPassword == null || baseUrl == null)
                {
                    throw new MivolixHelloApiArgumentException();
                }
                Dictionary<string, string> queryDictionary = new Dictionary<string, string>
                {
                    {
                        "admin_password",
                        Uri.EscapeDataString(adminPassword)
                    }
                };
                string url = CreateApiUrl(baseUrl, ApiType.Configure, queryDictionary);
                string body = parameters.ToJson();
                string jsonResponse = GetJsonResponse(url, body);
                CheckResponse(jsonResponse, ApiType.Configure);
                ConfigureOutputData outputData = new ConfigureOutputData();
                try
                {
                    dynamic d = DynamicJson.Parse(jsonResponse);
                    outputData.access_token = d.access_token;
                    outputData.config_tag = d.config_tag;
                    return outputData;
                }
                catch (Exception e)
                {
                    throw new MivolixHelloSectionParsingException(e.Message, e);
                }
            }
            catch (MivolixHelloApiException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new MivolixHelloApiException(e.Message, e);
            }
        }

        //
        // Summary:
        //     Invokes the scan/toemail API. For more details, see the API Specifications.
        //
        // Parameters:
        //   parameters:
        //     Call scan/toemail API with the information to pass to the MivolixHello.
        //
        // Returns:
        //     Scan job id which is corresponds to MivolixHello.
        public static int ScanToEmail(ScanToEmailInputData parameters)
        {
            try
            {
                if (parameters == null)
                {
                    throw new MivolixHelloApiArgumentException();
                }
                string jsonResponse = MivolixHelloClient.GetJsonResponseWithAccessToken(parameters, ApiType.ScanToEmail);
                MivolixHelloClient.CheckResponse(jsonResponse, ApiType.ScanToEmail);
                try
                {
                    dynamic d = DynamicJson.Parse(jsonResponse);
                    return (int)d.job_id;
                }
                catch (Exception e)
                {
                    throw new MivolixHelloSectionParsingException(e.Message, e);
                }
            }
            catch (MivolixHelloApiException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new MivolixHelloApiException(e.Message, e);
            }
        }

        //
        // Summary:
        //     Invokes the scan/tofolder API. For more details, see the API Specifications.
        //
        // Parameters:
        //   parameters:
        //     Call scan/tofolder API with the information to pass to the MivolixHello.
        //
        // Returns:
        //     Scan job id which is corresponds to MivolixHello.
        public static int ScanToFolder(ScanToFolderInputData parameters)
        {
            try
            {
                if (parameters == null)
                {
                    throw new MivolixHelloApiArgumentException();
                }
                string jsonResponse = MivolixHelloClient.GetJsonResponseWithAccessToken(parameters, ApiType.ScanToFolder);
                MivolixHelloClient.CheckResponse(jsonResponse, ApiType.ScanToFolder);
                try
                {
                    dynamic d = DynamicJson.Parse(jsonResponse);
                    return (int)d.job_id;
                }
                catch (Exception e)
                {
                    throw new MivolixHelloSectionParsingException(e.Message, e);
                }
            }
            catch (MivolixHelloApiException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new MivolixHelloApiException(e.Message, e);
            }
        }

        //
        // Summary:
        //     Invokes the getdevicedata API. For more details, see the API Specifications.
        //
        // Parameters:
        //   parameters:
        //     Call getdevicedata API with the information to pass to the MivolixHello.
        //
        // Returns:
        //     Contains the information returned from MivolixHello.
        //
        // Remarks:
        //     GetDeviceCapabilities is a wrapper for GetDeviceData.
        public static GetDeviceCapabilitiesOutputData GetDeviceCapabilities(GetDeviceCapabilitiesInputData parameters)
        {
            try
            {
                if (parameters == null)
                {
                    throw new MivolixHelloApiArgumentException();
                }
                string jsonResponse = MivolixHelloClient.GetJsonResponseWithAccessToken(parameters, ApiType.GetDeviceCapabilities);
                MivolixHelloClient.CheckResponse(jsonResponse, ApiType.GetDeviceCapabilities);
                return GetDeviceCapabilitiesOutputData.Parse(jsonResponse);
            }
            catch (MivolixHelloApiException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new MivolixHelloApiException(e.Message, e);
            }
        }

        //
        // Summary:
        //     Invokes the cancelJob API. For more details, see the API Specifications.
        //
        // Parameters:
        //   parameters:
        //     Call cancelJob API with the information to pass to the MivolixHello.
        public static void CancelJob(CancelJobData parameters)
        {
            try
            {
                if (parameters == null)
                {
                    throw new MivolixHelloApiArgumentException();
                }
                string jsonResponse = MivolixHelloClient.GetJsonResponseWithAccessToken(parameters, ApiType.CancelJob);
                MivolixHelloClient.CheckResponse(jsonResponse, ApiType.CancelJob);
            }
            catch (MivolixHelloApiException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new MivolixHelloApiException(e.Message, e);
            }
        }

        //
        // Summary:
        //     Invokes the getconfig API. For more details, see the API Specifications.
        //
        // Parameters:
        //   parameters:
        //     Call getconfig API with the information to pass to the MivolixHello.
        //
        // Returns:
        //     Contains the information returned from MivolixHello.
        public static ConfigureData GetConfig(GetConfigInputData parameters)
        {
            try
            {
                if (parameters == null)
                {
                    throw new MivolixHelloApiArgumentException();
                }
                string accessToken = parameters.GetAccessToken();
                string adminPassword = parameters.GetAdminPassword();
                string baseUrl = parameters.GetUrl();
                if (baseUrl == null)
                {
                    throw new MivolixHelloApiArgumentException();
                }
                Dictionary<string, string> queryDictionary = new Dictionary<string, string>();
                if (accessToken != null)
                {
                    queryDictionary.Add("access_token", accessToken);
                }
                else if (adminPassword != null)
                {
                    queryDictionary.Add("admin_password", adminPassword);
                }
                else
                {
                    throw new MivolixHelloApiArgumentException();
                }
                string url = CreateApiUrl(baseUrl, ApiType.GetConfig, queryDictionary);
                string body = parameters.ToJson();
                string jsonResponse = GetJsonResponse(url, body);
                CheckResponse(jsonResponse, ApiType.GetConfig);
                return ConfigureData.Parse(jsonResponse);
            }
            catch (MivolixHelloApiException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new MivolixHelloApiException(e.Message, e);
            }
        }

        //
        // Summary:
        //     Invokes the showMessage API. For more details, see the API Specifications.
        //
        // Parameters:
        //   parameters:
        //     Call showMessage API with the information to pass to the MivolixHello.
        public static void Showmessage(ShowmessageData parameters)
        {
            try
            {
                if (parameters == null)
                {
                    throw new MivolixHelloApiArgumentException();
                }
                string jsonResponse = MivolixHelloClient.GetJsonResponseWithAccessToken(parameters, ApiType.Showmessage);
                MivolixHelloClient.CheckResponse(jsonResponse, ApiType.Showmessage);
            }
            catch (MivolixHelloApiException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new MivolixHelloApiException(e.Message, e);
            }
        }

        //
        // Summary:
        //     Invokes the checkforupdate API. For more details, see the API Specifications.
        //
        // Parameters:
        //   parameters:
        //     Call checkforupdate API with the information to pass to the MivolixHello.
        //
        // Returns:
        //     Contains the information returned from MivolixHello.
        //
        // Remarks:
        //     Call this method to check for update.
        public static CheckForUpdateOutputData CheckForUpdate(CheckForUpdateInputData parameters)
        {
            try
            {
                if (parameters == null)
                {
                    throw new MivolixHelloApiArgumentException();
                }
                string jsonResponse = MivolixHelloClient.GetJsonResponseWithAccessToken(parameters, ApiType.CheckForUpdate);
                MivolixHelloClient.CheckResponse(jsonResponse, ApiType.CheckForUpdate);
                CheckForUpdateOutputData outputData = new CheckForUpdateOutputData();
                outputData.SetChangedSection(jsonResponse);
                return outputData;
            }
            catch (MivolixHelloApiException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new MivolixHelloApiException(e.Message, e);
            }
        }

        //
        // Summary:
        //     Invokes the getdevicedata API. For more details, see the API Specifications.
        //
        // Parameters:
        //   parameters:
        //     Call getdevicedata API with the information to pass to the MivolixHello.
        //
        // Returns:
        //     The json string which is a response of API.
        public static string GetDeviceData(GetDeviceDataInputData parameters)
        {
            try
            {
                if (parameters == null)
                {
                    throw new MivolixHelloApiArgumentException();
                }
                if (parameters.GetAccessToken() != string.Empty)
                {
                    string jsonResponse = MivolixHelloClient.GetJsonResponseWithAccessToken(parameters, ApiType.GetDeviceData);
                    MivolixHelloClient.CheckResponse(jsonResponse, ApiType.GetDeviceData);
                    return jsonResponse;
                }
                else
                {
                    string jsonResponse = MivolixHelloClient.GetJsonResponseWithPassword(parameters, ApiType.GetDeviceData);
                    MivolixHelloClient.CheckResponse(jsonResponse, ApiType.GetDeviceData);
                    return jsonResponse;
                }
            }
            catch (MivolixHelloApiException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new MivolixHelloApiException(e.Message, e);
            }
        }

        //
        // Summary:
        //     Invokes the scan/nextaction API. For more details, see the API Specifications.
        //
        // Parameters:
        //   parameters:
        //     Call scan/nextaction API with the information to pass to the MivolixHello.
        //
        // Returns:
        //     true: There was a scan operation, false: Scan operations did not exist.
        public static bool ScanNextAction(ScanNextActionData parameters)
        {
            try
            {
                bool ret = false;
                if (parameters == null)
                {
                    throw new MivolixHelloApiArgumentException();
                }
                string jsonResponse = MivolixHelloClient.GetJsonResponseWithAccessToken(parameters, ApiType.ScanNextAction);
                try
                {
                    MivolixHelloClient.CheckResponse(jsonResponse, ApiType.ScanNextAction);
                    ret = true;
                }
                catch (MivolixHelloApiFailedResultException e)
                {
                    if (e.Response.Error == MivolixHelloApiErrorType.NotInScanSession)
                    {
                        ret = false;
                    }
                    else
                    {
                        throw;
                    }
                }
                return ret;
            }
            catch (MivolixHelloApiException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new MivolixHelloApiException(e.Message, e);
            }
        }

        //
        // Summary:
        //     Gets the response JSON string from MivolixHello when API requiring the access token
        //     is indicated.
        //
        // Parameters:
        //   parameters:
        //     An object for access token is not empty.
        //
        //   type:
        //     An indication of API.
        //
        // Returns:
        //     JSON string which is an API execution result.
        internal static string GetJsonResponseWithAccessToken(MivolixHelloApiData parameters, ApiType type, Dictionary<ApiType, string> urlMap = null)
        {
            string accessToken = parameters.GetAccessToken();
            string baseUrl = parameters.GetUrl();
            if (accessToken == null || baseUrl == null)
            {
                throw new MivolixHelloApiArgumentException();
            }
            Dictionary<string, string> queryDictionary = new Dictionary<string, string>
            {
                {
                    "access_token",
                    accessToken
                }
            };
            string url = string.Empty;
            if (urlMap != null)
            {
                url = CreateApiUrl(baseUrl, type, queryDictionary, urlMap);
            }
            else
            {
                url = CreateApiUrl(baseUrl, type, queryDictionary);
            }
            string body = parameters.ToJson();
            return GetJsonResponse(url, body.ToString());
        }

        //
        // Summary:
        //     Gets the response JSON string from MivolixHello when API requiring the admin password
        //     is indicated.
        //
        // Parameters:
        //   parameters:
        //     An object holding the admin password.
        //
        //   type:
        //     An indication of API.
        //
        // Returns:
        //     JSON string which is an API execution result.
        internal static string GetJsonResponseWithPassword(GetDeviceDataInputData parameters, ApiType type, Dictionary<ApiType, string> urlMap = null)
        {
            string password = parameters.GetAdminPassword();
            string baseUrl = parameters.GetUrl();
            if (password == null || baseUrl == null)
            {
                throw new MivolixHelloApiArgumentException();
            }
            Dictionary<string, string> queryDictionary = new Dictionary<string, string>
            {
                {
                    "admin_password",
                    password
                }
            };
            string url = string.Empty;
            if (urlMap != null)
            {
                url = CreateApiUrl(baseUrl, type, queryDictionary, urlMap);
            }
            else
            {
                url = CreateApiUrl(baseUrl, type, queryDictionary);
            }
            string body = parameters.ToJson();
            return GetJsonResponse(url, body.ToString());
        }

        //
        // Summary:
        //     Gets the response JSON string from MivolixHello.
        //
        // Parameters:
        //   url:
        //     URL for HTTP request.
        //
        //   json:
        //     JSON string for HTTP request.
        //
        // Returns:
        //     JSON string which is an API execution result.
        internal static string GetJsonResponse(string url, string json)
        {
            TLSHelper.EnableLatestTLS();
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ServerCertificateValidationCallback = OnRemoteCertificateValidationCallback;
            request.Method = PostMethod;
            request.ContentType = JsonContentType;
            request.ProtocolVersion = HttpVersion.Version11;
            try
            {
                using (Stream requestSteram = request.GetRequestStream())
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(json);
                    requestSteram.Write(bytes, 0, bytes.Length);
                }

                string jsonResponse = null;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                    {
                        jsonResponse = sr.ReadToEnd();
                    }
                }

                jsonResponse = SanitizeJsonString(jsonResponse);
                return jsonResponse;
            }
            catch (Exception e)
            {
                throw new MivolixHelloApiConnectionFailedException("Failed to communicate with the device.", e);
            }
        }

        //
        // Summary:
        //     Creates the URL.
        //
        // Parameters:
        //   baseUrl:
        //     Base URL of LDEVICE.
        //
        //   type:
        //     An indication of URL.
        //
        //   queryDictionary:
        //     Query parameters for URL.
        //
        // Returns:
        //     Contains the information returned from MivolixHello.
        internal static string CreateApiUrl(string baseUrl, ApiType type, IDictionary<string, string> queryDictionary, IDictionary<ApiType, string> urlMap = null)
        {
            if (!baseUrl.EndsWith("/"))
            {
                baseUrl += "/";
            }
            UriBuilder uriBuilder = new UriBuilder(baseUrl);
            if (urlMap == null)
            {
                uriBuilder.Path += UrlPathMap[type];
            }
            else
            {
                uriBuilder.Path += urlMap[type];
            }
            uriBuilder.Query = CreateQueryString(queryDictionary);
            return uriBuilder.ToString();
        }

        //
        // Summary:
        //     Checks if the response is an error.
        //
        // Parameters:
        //   jsonResponse:
        //     The jsonstring received from Hello.
        //
        //   apiType:
        //     An indication of API.
        internal static void CheckResponse(string jsonResponse, ApiType apiType)
        {
            dynamic destroyableDJson = null;
            try
            {
                destroyableDJson = DynamicJson.Parse(jsonResponse);
            }
            catch (Exception e)
            {
                throw new MivolixHelloSectionParsingException(e.Message, e);
            }
            
            if (destroyableDJson.IsDefined("error"))
            {
                MivolixHelloApiFailedResultException destroyableMivolixHelloApiFailedResultException = new MivolixHelloApiFailedResultException();
                destroyableMivolixHelloApiFailedResultException.Response = new MivolixHelloApiErrorContents();
                destroyableMivolixHelloApiFailedResultException.Response.ApiType = apiType;
                destroyableMivolixHelloApiFailedResultException.Response.SetErrorType(destroyableDJson.error);
                if (destroyableDJson.IsDefined("reason"))
                {
                    destroyableMivolixHelloApiFailedResultException.Response.SetErrorReason(destroyableDJson.reason);
                }
                throw destroyableMivolixHelloApiFailedResultException;
            }
        }

        //
        // Summary:
        //     Called when the remote certificate is validated.
        //
        // Parameters:
        //   sender:
        //     The sender object.
        //
        //   certificate:
        //     Contains the server public keys.
        //
        //   chain:
        //     Contains the information used to validate the certificate.
        //
        //   sslPolicyErrors:
        //     Contains SSL policy errors.
        //
        // Returns:
        //     Always returns true.
        private static bool OnRemoteCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return true;
        }

        //
        // Summary:
        //     Create the URI query parameter(e.g. "access_token=XXXXX&foo=BAR")
        //
        // Parameters:
        //   queryDictionary:
        //     Query parameters for URL.
        //
        // Returns:
        //     Contains the information returned from MivolixHello.
        private static string CreateQueryString(IDictionary<string, string> queryDictionary)
        {
            List<string> list = new List<string>();
            foreach (KeyValuePair<string, string> query in queryDictionary)
            {
                list.Add($"{query.Key}={query.Value}");
            }
            return string.Join("&", list);
        }

        //
        // Summary:
        //     Remove invalid string from JSON string returned from Hello.
        //
        // Parameters:
        //   json:
        //     Contains the information returned from MivolixHello.
        //
        // Returns:
        //     Contains the information returned from MivolixHello.
        private static string SanitizeJsonString(string json)
        {
            if (json == null)
            {
                return null;
            }

            StringBuilder stringBuilder = new StringBuilder();
            foreach (char ch in json)
            {
                if (0x1F < ch && ch < '\ufffe')
                {
                    stringBuilder.Append(ch);
                }
            }
            return stringBuilder.ToString();
        }
    }
}
