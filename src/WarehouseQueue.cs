/*
 * Downloads a named asset over HTTP into a local folder, checks its MD5 against an expected hash,
 * and reports the outcome in a response object. WarehouseQueue plugs into AsyncQueue by overriding
 * ProcessRequest, which reads the Request fields and fills the Response fields. The reply is
 * streamed into a file, and unzipped first when the server marks it gzip, while the same bytes are
 * hashed. Timeouts and hash mismatches retry by calling ProcessRequest again with the same request
 * and response, so both share one retry counter and the last attempt's values win.
 */
using UnityEngine;
using System;
using System.IO;
using System.Net;
using System.Threading;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.GZip;
using System.Security.Cryptography;

public class WarehouseQueue : AsyncQueue<WarehouseQueue, WarehouseQueue.Request, WarehouseQueue.Response>
{

    public class Request : BaseRequest
    {
        public string assetURL;
        public string assetName;
        public string hash;
        /// <summary>
        /// Shared by the timeout and hash-mismatch paths, and decremented before each retry, so a
        /// starting value of 2 allows three attempts in total.
        /// </summary>
        public int retries = AppConfig.networkRetries;
        /// <summary>
        /// When true, a file whose hash differs is kept and reported as a match.
        /// </summary>
        public bool ignoreHash;
        /// <summary>
        /// Reset at the start of every attempt, so elapsedTimeMs measures only the last attempt.
        /// </summary>
        public DateTime startTime;
    }

    public class Response : BaseResponse
    {
        public string error;
        /// <summary>
        /// Set only on success.
        /// </summary>
        public string assetBundlePath;
        /// <summary>
        /// Stays false unless the download finished and its hash matched or was ignored.
        /// </summary>
        public bool equalHash;
        public HttpStatusCode responseCode;
        public long elapsedTimeMs;
    }

    /// <summary>
    /// Folder the asset is written into, under a file name equal to request.assetName.
    /// </summary>
    public string basePath = Application.persistentDataPath;

    /// <summary>
    /// Removes the folder and everything in it if present, then recreates it empty.
    /// </summary>
    public static void ClearAndCreateTargetFolder(string path)
    {
        if(Directory.Exists(path))
            Directory.Delete(path, true);
        Directory.CreateDirectory(path);
    }

    protected override void ProcessRequest(Request request, Response response)
    {
        try
        {
            if(AppConfig.logWarehouseDownloads)
                Log.Info("Starting download of {0} from {1}", request.assetName, request.assetURL);
            request.startTime = DateTime.UtcNow;
            var webRequest = WebRequest.Create(request.assetURL) as HttpWebRequest;
            // Bypasses HTTP caches so each attempt, including a retry, fetches fresh bytes.
            webRequest.CachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore);
            webRequest.Timeout = AppConfig.networkTimeout;
            webRequest.Headers["Accept-Encoding"] = "gzip";
            var webResponse = webRequest.GetResponse() as HttpWebResponse;
            response.responseCode = webResponse.StatusCode;
            // A non-OK status ends the attempt without a retry and sets only error, responseCode
            // and elapsedTimeMs.
            if(webResponse.StatusCode != HttpStatusCode.OK)
            {
                response.error = string.Format("{0}({1})", webResponse.StatusDescription, webResponse.StatusCode);
                response.elapsedTimeMs = (long)(DateTime.UtcNow - request.startTime).TotalMilliseconds;
                return;
            }
            var assetBundlePath = basePath+"/"+request.assetName;
            var md5Hasher = MD5.Create();
            using(var responseStream = webResponse.GetResponseStream())
            {
                using(var destStream = new FileStream(assetBundlePath, System.IO.FileMode.Create))
                {
                    var inStream = responseStream;
                    if(webResponse.ContentEncoding.ToLower() == "gzip")
                    {
                        if(AppConfig.logWarehouseDownloads)
                            Log.Debug("Using GZIP");
                        // Because of this wrapping, the hash and the file both see the
                        // decompressed bytes, not the bytes on the wire.
                        inStream = new ICSharpCode.SharpZipLib.GZip.GZipInputStream(responseStream);
                    }

                    byte[] buffer = new byte[16*1024];
                    int bytesRead;
                    while((bytesRead = inStream.Read(buffer, 0, buffer.Length)) != 0)
                    {
                        // Hashing each chunk as it is written means the file never has to be read
                        // back.
                        md5Hasher.TransformBlock(buffer, 0, bytesRead, buffer, 0);
                        destStream.Write(buffer, 0, bytesRead);
                    }
                    destStream.Close();
                    // A zero-length final block completes the MD5 computation so that Hash can be
                    // read.
                    md5Hasher.TransformFinalBlock(buffer, 0, 0);
                    var md5 = HashUtility.ToHex(md5Hasher.Hash);

                    // The comparison ignores case, so an uppercase expected hash still matches the
                    // hex string.
                    if(string.Compare(md5, request.hash, StringComparison.InvariantCultureIgnoreCase) != 0 && !request.ignoreHash)
                    {
                        // The mismatched file is deleted before any retry, so a failed download
                        // leaves no file behind.
                        File.Delete(assetBundlePath);
                        if(--request.retries >= 0)
                        {
                            Log.Warning("Hash is different for: {0}, expected: {1}, calculated: {2}, will try downloading again {3} more times.", request.assetURL, request.hash, md5, request.retries+1);
                            // The nested call catches its own exceptions and writes the final
                            // response.
                            ProcessRequest(request, response);
                        }
                        else
                        {
                            response.equalHash = false;
                            response.error = string.Format("Hash is different for: {0}, expected: {1}, calculated: {2}", request.assetURL, request.hash, md5);
                            response.elapsedTimeMs = (long)(DateTime.UtcNow - request.startTime).TotalMilliseconds;
                        }
                    }
                    else
                    {
                        response.equalHash = true;
                        response.assetBundlePath = assetBundlePath;
                        response.elapsedTimeMs = (long)(DateTime.UtcNow - request.startTime).TotalMilliseconds;
                    }
                }
            }
        }
        catch(Exception e)
        {
            var webException = e as WebException;
            if(webException != null)
            {
                // Only timeouts are retried; other web failures become an error at once.
                if(webException.Status == WebExceptionStatus.Timeout)
                {
                    if(--request.retries >= 0)
                    {
                        Log.Warning("Connection timeout while downloading asset: {0}, will retry {1} more times.", request.assetURL, request.retries+1);
                        ProcessRequest(request, response);
                        // Returning here skips the popup for this attempt; the nested call decides
                        // for itself.
                        return;
                    }
                }
                response.error = string.Format("Error downloading {0}, error: {1}", request.assetURL, webException.Status.ToString());
                response.elapsedTimeMs = (long)(DateTime.UtcNow - request.startTime).TotalMilliseconds;
            }
            else
            {
                response.error = string.Format("Exception downloading {0}, error: {1}", request.assetURL, e.ToString());
                response.elapsedTimeMs = (long)(DateTime.UtcNow - request.startTime).TotalMilliseconds;
            }

            // Reached for every exception that did not lead to a retry, including timeouts once
            // retries run out.
            IOErrorUtility.ShowPopupIfIOError(e);
        }
    }
}
