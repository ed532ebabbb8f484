/*
 * Runs HTTP work as coroutines started through IEnumeratorTool and reports each outcome through a
 * resolve or reject callback instead of a return value, so every public method returns at once.
 * GET requests hand back the raw response text. POST requests encrypt the body with AESUtils
 * before sending and decrypt the reply before resolving. Image requests turn the downloaded
 * texture into a Sprite with a centered pivot, and the region lookup chains two GET requests,
 * feeding the first response into the query of the second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LorreVia.UI;
using UnityEngine;
using UnityEngine.Networking;
using System.Text;
using UnityEngine.Events;

/// <summary>
/// 这是一个普通的Promgise
/// - 这个类只做请求，无视加载动画
/// </summary>
public class BasicPromise
{
    /// <summary>
    /// The callback runs on a later frame: resolve gets the response body, and reject gets the
    /// error text, a newline, then the body.
    /// </summary>
    public static void Get(string apiWithPara, Action<string> resolve, Action<string> reject)
    {
        IEnumeratorTool.StartCoroutine(IEnumeratGet(apiWithPara, resolve, reject));
    }
    
    /// <summary>
    /// Always passes header type 0, so the request is sent as application/json.
    /// </summary>
    public static void Post(string api, string data, Action<string> resolve, Action<string> reject)
    {
        IEnumeratorTool.StartCoroutine(IEnumeratPost(api, data, 0, resolve, reject));
    }
    

    /// <summary>
    /// 下载纹理
    /// </summary>
    /// <param name="picUrl"></param>
    /// <param name="resolve"></param>
    /// <param name="reject"></param>
    public static void GetPic(string picUrl, Action<Sprite> resolve, Action<string> reject)
    {
    
        IEnumeratorTool.StartCoroutine(DownTexture2(picUrl, resolve, reject));
    }
    
    /// <summary>
    /// resolve receives the raw text of the second lookup response.
    /// </summary>
    public static void GetIpRegionInfo(Action<string> resolve, Action<string> reject)
    {
        IEnumeratorTool.StartCoroutine(IpRegionInfo(resolve, reject));
    }
   
    
    #region 协程
    private static IEnumerator IEnumeratGet(string url, Action<string> resolve, Action<string> reject)
    {
        using (UnityWebRequest webRequest = UnityWebRequest.Get(url))
        {
            yield return webRequest.SendWebRequest();
            // Only connection and protocol (HTTP status) errors reject; any other result,
            // including a data processing error, reaches resolve with whatever body was
            // downloaded.
            if (webRequest.result == UnityWebRequest.Result.ConnectionError ||
                webRequest.result == UnityWebRequest.Result.ProtocolError)
            {
                reject(webRequest.error + "\n" + webRequest.downloadHandler.text);
            }
            else
            {
                resolve(webRequest.downloadHandler.text);
            }
        }
    }
    
    /// <summary>
    /// 获取ip地址+国家+城市+运营商
    /// </summary>
    /// <returns></returns>
    private static IEnumerator IpRegionInfo(Action<string> resolve, Action<string> reject)
    {
        using (UnityWebRequest webRequest = UnityWebRequest.Get("http://icanhazip.com/"))
        {
            // The body of this first response is appended unchanged to the second request's query,
            // including any trailing newline it carries.
            yield return webRequest.SendWebRequest();
            //发起ip地址请求
            var ipInfo = UnityWebRequest.Get("http://ip.taobao.com/service/getIpInfo.php?ip=" +webRequest.downloadHandler.text);
            yield return ipInfo.SendWebRequest();
            // Success is judged only by the second request's error field.
            if (ipInfo.error != null)
            {
                reject(ipInfo.error + "\n" + ipInfo.downloadHandler.text);
            }
            else
            {
                resolve(ipInfo.downloadHandler.text);
            }
            // The second request is outside the using block, so it is disposed here after its
            // callback returns.
            ipInfo.Dispose();
        }
    }

    /// <summary>
    /// post请求
    /// </summary>
    /// <param name="url">请求接口地址</param>
    /// <param name="data">请求数据</param>
    /// <param name="headerType">请求头类型</param>
    /// <param name="resolve">成功回调</param>
    /// <param name="reject">失败回调</param>
    /// <returns></returns>
    private static IEnumerator IEnumeratPost(string url, string data, int headerType,Action<string> resolve, Action<string> reject)
    {
        using (var webRequest = new UnityWebRequest(url, "POST"))
        {
            var utf8 = new UTF8Encoding();
            // AESUtils encrypts and Base64-encodes the text, and that Base64 string, not the plain
            // data, becomes the UTF-8 request body.
            var encryptData = AESUtils.Encrypt(utf8.GetString(utf8.GetBytes(data)));

            byte[] requestData = utf8.GetBytes(encryptData);
            webRequest.uploadHandler = new UploadHandlerRaw(requestData);
            webRequest.downloadHandler = new DownloadHandlerBuffer();
            // headerType 0 selects application/json; any other value selects form-urlencoded.
            webRequest.SetRequestHeader("Content-Type", headerType==0?"application/json":"application/x-www-form-urlencoded");
            BDebug.Log("bp1   " + data);
            BDebug.Log("bp2   " + encryptData);
            yield return webRequest.SendWebRequest();
            if (webRequest.result == UnityWebRequest.Result.ConnectionError ||
                webRequest.result == UnityWebRequest.Result.ProtocolError)
            {
                reject(webRequest.error + "\n" + webRequest.downloadHandler.text);
            }
            else
            {
                // The reply must be Base64 ciphertext made with the same key and IV; if it is not
                // valid Base64, Convert.FromBase64String throws and neither callback runs.
                string str = AESUtils.Decrypt(webRequest.downloadHandler.text);

                // Trailing NUL characters are trimmed from the decrypted text before it is passed
                // on.
                resolve(utf8.GetString(utf8.GetBytes(str)).TrimEnd('\0'));
            }
        }
    }

    /// <summary>
    /// 下载文件
    /// </summary>
    /// <param name="picUrl">文件下载地址</param>
    /// <param name="resolve">下载成功执行方法</param>
    /// <param name="reject">下载失败执行方法</param>
    /// <returns></returns>
    private static IEnumerator DownTexture(string picUrl, Action<Sprite> resolve, Action<string> reject)
    {
        BDebug.Log("DownTexture   " + picUrl.Replace("/%", "%25"));
        string url = "file://" + picUrl.Replace("http://", "").Replace("/%", "%25");
        UnityWebRequest WebRequest = new UnityWebRequest(url);
        DownloadHandlerTexture Download = new DownloadHandlerTexture();
        WebRequest.downloadHandler = Download;
        yield return WebRequest.SendWebRequest();
        // The yield on SendWebRequest already waits for completion, so this loop only yields more
        // frames if the request still reports not done.
        while (!WebRequest.isDone)
        {
            yield return null;
        }

        // On success the sprite is cut from a fixed 100 by 100 rectangle at the texture's
        // lower-left corner, whatever the texture's real size.
        if (string.IsNullOrEmpty(WebRequest.error))
        {
            //执行成功回调
            Sprite sprite = Sprite.Create(Download.texture,
                new Rect(0, 0, 100f,
                    100f), new Vector2(0.5f, 0.5f));
            resolve(sprite);
        }
        else
        {
            //执行失败回调
            reject("文件下载失败" + WebRequest.error);
        }
    }

    private static IEnumerator DownTexture2(string picUrl, Action<Sprite> resolve, Action<string> reject)
    {
        UnityWebRequest www = UnityWebRequestTexture.GetTexture(picUrl);
        yield return www.SendWebRequest();
        while (!www.isDone)
        {
            yield return null;
        }

        if (string.IsNullOrEmpty(www.error))
        {
            var texture = ((DownloadHandlerTexture) www.downloadHandler).texture;
            BDebug.Log("DownTexture2  " + texture.width +"  "+ texture.height);
            // The rect spans the whole texture and the pivot is centered, so a 512 by 256 download
            // yields a 512 by 256 sprite.
            Sprite sprite = Sprite.Create(texture,
                new Rect(0, 0, texture.width,
                    texture.height), new Vector2(0.5f, 0.5f));
            resolve(sprite);
        }
        else
        {
            //执行失败回调
            reject("文件下载失败" + www.error);
        }
        www.Dispose();
    }

    #endregion
}
