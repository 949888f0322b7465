// The server stand-in's HTTP side (the client's WWW stand-in sends every URL's path and query here):
// the WeChat sign-in API, plain (a user per code, tokens derived from the code), the head images,
// the voice file server and the log page.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using LitJson;

public partial class StandInServer
{
    readonly object web = new object();
    readonly Dictionary<string, string> accessOf = new Dictionary<string, string>();    // openid -> current access token
    readonly Dictionary<string, string> openidOf = new Dictionary<string, string>();    // refresh token -> openid
    readonly Dictionary<string, byte[]> voices = new Dictionary<string, byte[]>();
    int issued;
    byte[] head;

    void StartWeb()
    {
        string host = Bind == "0.0.0.0" || Bind == "*" ? "+" : Bind;
        http = new HttpListener();
        http.Prefixes.Add("http://" + host + ":" + HttpPort + "/");
        http.Start();
        new Thread(() =>
        {
            try
            {
                while (!stopped)
                {
                    var ctx = http.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => Web(ctx));
                }
            }
            catch (Exception)
            {
            }
        }) { IsBackground = true }.Start();
    }

    void Web(HttpListenerContext ctx)
    {
        var q = ctx.Request.QueryString;
        string path = ctx.Request.Url.AbsolutePath;
        int status = 200;
        byte[] body = new byte[0];
        string type = "application/json";
        try
        {
            lock (web)
            {
                // This stub ignores appid, secret and grant_type, which WeChat requires, and
                // accepts the same code any number of times, where WeChat takes each code once;
                // the openid and refresh token are built straight from the code.
                if (path == "/sns/oauth2/access_token" && !string.IsNullOrEmpty(q["code"])) body = Token("oid" + q["code"], "rt" + q["code"]);
                else if (path == "/sns/oauth2/refresh_token")
                {
                    string refresh = q["refresh_token"] ?? "";
                    body = openidOf.ContainsKey(refresh) ? Token(openidOf[refresh], refresh) : Json("errcode", 40030, "errmsg", "invalid refresh_token");
                }
                else if (path == "/sns/auth" || path == "/sns/userinfo")
                {
                    string openid = q["openid"] ?? "";
                    bool ok = accessOf.TryGetValue(openid, out var token) && token == q["access_token"];
                    string code = openid.Length > 3 ? openid.Substring(3) : openid;
                    body = !ok ? Json("errcode", 40001, "errmsg", "invalid credential")
                        : path == "/sns/auth" ? Json("errcode", 0, "errmsg", "ok")
                        : Json("openid", openid, "nickname", "WX" + code, "sex", 1, "headimgurl", "http://wx.qlogo.cn/mmopen/" + openid + "/0", "unionid", "uid" + code);
                }
                else if (path.StartsWith("/mmopen/"))
                {
                    type = "image/png";
                    // Every head image is this same PNG, whatever openid the URL names.
                    body = head = head ?? new UnityEngine.Texture2D(96, 96).EncodeToPNG();
                }
                else if (path == "/voice/upload" && ctx.Request.HttpMethod == "POST")
                {
                    var m = new MemoryStream();
                    ctx.Request.InputStream.CopyTo(m);
                    string name = "v" + (voices.Count + 1) + ".wav";
                    voices[name] = m.ToArray();
                    type = "text/plain";
                    body = Encoding.UTF8.GetBytes(name);
                }
                else if (path.StartsWith("/voice/") && voices.ContainsKey(path.Substring(7)))
                {
                    type = "audio/wav";
                    body = voices[path.Substring(7)];
                }
                else if (path == "/log.php") type = "text/plain";
                else
                {
                    status = 404;
                    type = "text/plain";
                }
            }
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
        }
        catch (Exception)
        {
        }
        finally
        {
            ctx.Response.Close();
        }
    }

    /// <summary>A new access token for the openid, answered as the access_token and refresh_token calls do.</summary>
    byte[] Token(string openid, string refresh)
    {
        string access = "at" + openid.Substring(3) + "." + (++issued);
        accessOf[openid] = access;
        openidOf[refresh] = openid;
        // The answer says 7200, but this stub never expires an access token; it stops matching
        // only when a newer one is issued for the same openid.
        return Json("access_token", access, "expires_in", 7200, "refresh_token", refresh, "openid", openid, "scope", "snsapi_userinfo", "unionid", "uid" + openid.Substring(3));
    }

    static byte[] Json(params object[] kv)
    {
        var d = new Dictionary<string, object>();
        for (int i = 0; i < kv.Length; i += 2) d[(string)kv[i]] = kv[i + 1];
        return Encoding.UTF8.GetBytes(JsonMapper.ToJson(d));
    }
}
