/*
 * Sends JSON requests over HTTP through the native EDAComBase.dll exports and turns the replies
 * into managed objects. RequestJson is the main path: it serializes the request object to UTF-8
 * JSON with DataContractJsonSerializer and copies the bytes into unmanaged CoTaskMem memory. It
 * then calls the native GET, POST, PUT or DELETE export chosen by reqType and maps the native int
 * result through ConvertEDAComBaseRetCodeToResultCode. On success it copies the native reply into
 * a byte array and deserializes it as ResType. The request buffer is released in finally, and the
 * response struct is handed back through FreeRcvBuffer on both the normal and exception paths.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Runtime.Serialization.Json;

using Mivolix.EDAdmin.ComLib.IF;
using Mivolix.EDAdmin.ComLib.Dto.Base;

namespace Mivolix.EDAdmin.ComLib.Util
{
    class EDAJsonHandler
    {

        /// <summary>
        /// Each native export returns an int in the EDAComBaseReturnCode range and fills a
        /// JsonResponse whose buff RequestJson never frees itself; it passes the whole struct back
        /// to FreeRcvBuffer instead.
        /// </summary>
        [DllImport("EDAComBase.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern int GetJsonData(ConnectInfo stconnInfo, string ConnectUrl, out JsonResponse resp);
        [DllImport("EDAComBase.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern int PostJsonData(ConnectInfo stconnInfo, string ConnectUrl, JsonRequest req, out JsonResponse resp);
        [DllImport("EDAComBase.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern int PutJsonData(ConnectInfo stconnInfo, string ConnectUrl, JsonRequest req, out JsonResponse resp);
        [DllImport("EDAComBase.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern int DeleteJsonData(ConnectInfo stconnInfo, string ConnectUrl, JsonRequest req, out JsonResponse resp);
        [DllImport("EDAComBase.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern void FreeRcvBuffer(JsonResponse resp);

        /// <summary>
        /// Only RequestJson's switch reads these values, and any value outside the four throws
        /// there and is reported as EDAC_STATUS_ERROR_UNKNOWN.
        /// </summary>
        public enum HttpRequestType
        {
            /// <summary>GET</summary>
            HTTP_RESUEST_TYPE_GET = 0,
            /// <summary>POST</summary>
            HTTP_RESUEST_TYPE_POST,
            /// <summary>PUT</summary>
            HTTP_RESUEST_TYPE_PUT,
            /// <summary>DELETE</summary>
            HTTP_RESUEST_TYPE_DELETE
        }

        /// <summary>EDAComBase - リターンコード</summary>
        private enum EDAComBaseReturnCode
        {
            /// <summary>正常</summary>
            EDACOMBASE_STATUS_SUCCESS = 0,
            /// <summary>失敗</summary>
            EDACOMBASE_STATUS_ERROR = -1,
            /// <summary>タイムアウト</summary>
            EDACOMBASE_STATUS_TIMEOUT = -2,
            /// <summary>リソースなし</summary>
            EDACOMBASE_STATUS_RESOURCE_NOT_FOUND = -3,
            /// <summary>未接続</summary>
            EDACOMBASE_STATUS_NOT_CONNECTED = -4,
        }

        /// <summary>
        /// EDAComBase リターンコード
        /// </summary>
        /// <param name="nEDAComBaseRetCode"> EDAComBase リターンコード </param>
        /// <returns> ResultCode </returns>
        public static ResultCode ConvertEDAComBaseRetCodeToResultCode(int nEDAComBaseRetCode)
        {
            // The switch below covers all five defined codes, so this starting value only
            // documents the fallback.
            ResultCode stRetCode = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAComBaseReturnCode enEDAComBaseRetCode;

            //未定義の値が渡ってきたときはエラーとしておく
            if (!Enum.IsDefined(typeof(EDAComBaseReturnCode), nEDAComBaseRetCode))
            {
                // For example, an input of 1 or -5 is not defined, becomes EDACOMBASE_STATUS_ERROR
                // here and leaves the method as EDAC_STATUS_ERROR_UNKNOWN.
                enEDAComBaseRetCode = EDAComBaseReturnCode.EDACOMBASE_STATUS_ERROR;
            }
            else
            {
                enEDAComBaseRetCode = (EDAComBaseReturnCode)nEDAComBaseRetCode;
            }

            switch (enEDAComBaseRetCode)
            {
                // 正常
                case EDAComBaseReturnCode.EDACOMBASE_STATUS_SUCCESS:
                    stRetCode = ResultCode.EDAC_STATUS_SUCCESS;
                    break;
                // 失敗
                case EDAComBaseReturnCode.EDACOMBASE_STATUS_ERROR:
                    stRetCode = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
                    break;
                // タイムアウト
                case EDAComBaseReturnCode.EDACOMBASE_STATUS_TIMEOUT:
                    stRetCode = ResultCode.EDAC_STATUS_ERROR_TIMEOUT;
                    break;
                // 未接続
                case EDAComBaseReturnCode.EDACOMBASE_STATUS_NOT_CONNECTED:
                    stRetCode = ResultCode.EDAC_STATUS_ERROR_SERVER_CONNECT;
                    break;
                // リソースがない
                case EDAComBaseReturnCode.EDACOMBASE_STATUS_RESOURCE_NOT_FOUND:
                    stRetCode = ResultCode.EDAC_STATUS_ERROR_RESOURCE_NOT_FOUND;
                    break;
            }
            return stRetCode;
        }

        /// <summary>
        /// The native side receives this pair by value: a pointer to the serialized UTF-8 JSON and
        /// its byte count; for GET, or a null Request, it stays a zero pointer with size 0.
        /// </summary>
        public struct JsonRequest
        {
            public IntPtr buff;
            public UInt32 nSize;
        }

        /// <summary>
        /// Filled by the native call; nSize is the byte length of the JSON reply at buff, and 0
        /// means there is no body to read.
        /// </summary>
        public struct JsonResponse
        {
            public IntPtr buff;
            public UInt32 nSize;
        }

        /// <summary>
        /// シリアライズされたデータを任意の構造に
        /// </summary>
        /// <param name="ByteJson"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IServiceBase GetDeserializedObject(byte[] ByteJson, Type type)
        {
            DataContractJsonSerializer jsonS = new DataContractJsonSerializer(type);
            // XmlDictionaryReaderQuotas.Max lifts the reader's size limits, so large replies are
            // not cut off by quota errors.
            var stream = JsonReaderWriterFactory.CreateJsonReader(ByteJson, XmlDictionaryReaderQuotas.Max);
            // The cast throws InvalidCastException if type does not implement IServiceBase; inside
            // RequestJson that is caught and becomes EDAC_STATUS_ERROR_UNKNOWN.
            return (IServiceBase)jsonS.ReadObject(stream);
        }

        /// <summary>
        /// シリアライズされた任意の構造を文字列に
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetSerializedString(object Request, Type type)
        {
            string SerializedString;
            var ms = new MemoryStream();
            DataContractJsonSerializer jsonS = new DataContractJsonSerializer(type);
            jsonS.WriteObject(ms, Request);
            ms.Position = 0;
            // DataContractJsonSerializer writes UTF-8 by default, so decoding with UTF8 gives back
            // the same JSON text.
            SerializedString = System.Text.Encoding.UTF8.GetString(ms.ToArray());
            return SerializedString;
        }

        /// <summary>
        /// シリアライズされた任意の構造をバイト配列に
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="type"></param>
        public static byte[] GetSerializedByteArray(object Request, Type type)
        {
            // Same serialization as GetSerializedString but returns the raw UTF-8 bytes;
            // RequestJson uses this form to fill the unmanaged request buffer.
            byte[] SerializedByteArray = null;
            var ms = new MemoryStream();
            DataContractJsonSerializer jsonS = new DataContractJsonSerializer(type);
            jsonS.WriteObject(ms, Request);
            ms.Position = 0;
            SerializedByteArray = ms.ToArray();
            return SerializedByteArray;
        }

        /// <summary>
        /// REST通信を行うvoidメソッドをラップするメソッド
        /// </summary>
        /// <returns></returns>
        public static ResultCode RequestJson(HttpRequestType reqType, ConnectInfo stconnInfo, String ConnectUrl, Object Request, out IServiceBase Response, Type ResType, out int Result)
        {
            JsonRequest jsonReq = new JsonRequest();
            // Starting at IntPtr.Zero lets the finally block tell whether a request buffer was
            // allocated and must be freed.
            jsonReq.buff = IntPtr.Zero;
            JsonResponse jsonRes = new JsonResponse();
            byte[] SerializedByteArray;
            int nEDAComLibRetCode = 0;
            ResultCode StrRetCode = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;

            // Out values are set first, so every failure path leaves Response null and Result 0
            // unless a later step has already assigned them.
            Response = null;
            Result = 0;
            try
            {
                //GET以外はバッファにシリアライズされたデータを詰める
                if ((reqType != HttpRequestType.HTTP_RESUEST_TYPE_GET) && (Request != null))
                {
                    // The runtime type of Request is used, not ResType, so the body matches the
                    // actual object passed in.
                    SerializedByteArray = GetSerializedByteArray(Request, Request.GetType());
                    jsonReq.buff = Marshal.AllocCoTaskMem(SerializedByteArray.Length);
                    Marshal.Copy(SerializedByteArray, 0, jsonReq.buff, SerializedByteArray.Length);
                    // The byte count goes with the pointer so the native side knows how many bytes
                    // at buff belong to the request.
                    jsonReq.nSize = checked((UInt32)SerializedByteArray.Length);
                }

                switch (reqType)
                {
                    case HttpRequestType.HTTP_RESUEST_TYPE_GET:
                        nEDAComLibRetCode = GetJsonData(stconnInfo, ConnectUrl, out jsonRes);
                        break;
                    case HttpRequestType.HTTP_RESUEST_TYPE_POST:
                        nEDAComLibRetCode = PostJsonData(stconnInfo, ConnectUrl, jsonReq, out jsonRes);
                        break;
                    case HttpRequestType.HTTP_RESUEST_TYPE_PUT:
                        nEDAComLibRetCode = PutJsonData(stconnInfo, ConnectUrl, jsonReq, out jsonRes);
                        break;
                    case HttpRequestType.HTTP_RESUEST_TYPE_DELETE:
                        nEDAComLibRetCode = DeleteJsonData(stconnInfo, ConnectUrl, jsonReq, out jsonRes);
                        break;
                    default:
                        // This exception is caught below, so an unknown request type yields
                        // EDAC_STATUS_ERROR_UNKNOWN with jsonRes still at its default values.
                        throw new Exception();
                }

                // Any non-success code skips deserialization, so Response stays null while the
                // mapped error is returned.
                StrRetCode = ConvertEDAComBaseRetCodeToResultCode(nEDAComLibRetCode);
                if (StrRetCode == ResultCode.EDAC_STATUS_SUCCESS)
                {
                    // The checked cast throws OverflowException for sizes above int.MaxValue,
                    // which is caught and reported as EDAC_STATUS_ERROR_UNKNOWN.
                    int ResponseLen = checked((int)jsonRes.nSize);
                    //共通リターンコードは成功しているのでJsonレスポンスのバッファチェック
                    if (ResponseLen > 0)
                    {
                        //CでもらったJson応答文字列をC#のbyte配列に
                        byte[] ResponseBuff = new byte[ResponseLen];
                        Marshal.Copy(jsonRes.buff, ResponseBuff, 0, ResponseLen);
                        Response = GetDeserializedObject(ResponseBuff, ResType);
                        // サーバから帰ってきたリターンコードを格納する
                        Result = Response.Response.Result;
                    }
                    StrRetCode = ResultCode.EDAC_STATUS_SUCCESS;
                }
                // Reached for both success and error return codes, so the native reply is handed
                // back whenever the call itself did not throw.
                FreeRcvBuffer(jsonRes);
            }
            catch (Exception)
            {
                StrRetCode = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
                FreeRcvBuffer(jsonRes);
            }
            finally
            {
                // Frees only the buffer allocated above; GET requests and null Request objects
                // never allocate one.
                if (jsonReq.buff != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(jsonReq.buff);
                }
            }

            return StrRetCode;
        }

    }
}
