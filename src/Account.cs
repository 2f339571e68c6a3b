/*
 * Keeps the signed-in account in CryptoPrefs and talks to the login server under Config.LoginAddr.
 * Each request method builds an endpoint URL with escaped query values and runs SendRequest as a
 * coroutine on this component, so the component must be active for requests to run. Calls that
 * carry a password send it as a POST form field, and the others use GET. Every outcome, including
 * transport failures, reaches the caller's callback as an AccountData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

public class Account : MonoBehaviour
{
    public Account()
    {
    }

    /// <summary>
    /// The setter discards its value and only Awake assigns _Instance, so inst is null until this
    /// component has awoken.
    /// </summary>
    public static Account inst
    {
        get { return _Instance; }
        private set { }
    }

    void Awake()
    {
        _Instance = this;
    }

    void Start()
    {
    }

    public string GetEmail()
    {
        return CryptoPrefs.GetString("Email", string.Empty);
    }

    public uint GetUID()
    {
        // The stored int is cast unchecked, so an absent key gives 0 and a stored -1 would read as
        // 4294967295.
        return (uint)CryptoPrefs.GetInt("Uid", 0);
    }

    public string GetToken()
    {
        return CryptoPrefs.GetString("Token", string.Empty);
    }

    /// <summary>
    /// Logged in means the Token key exists and holds a non-empty string; a stored empty token
    /// counts as logged out.
    /// </summary>
    public bool IsLogin()
    {
        if (!CryptoPrefs.HasKey("Token"))
        {
            return false;
        }

        if (this.GetToken() == string.Empty)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Register, Login and ModPwd pass a password and so go out as POST; Logout and ForgetPwd go
    /// out as GET.
    /// </summary>
    public void Register(string email, string password, Action<AccountData> act)
    {
        string url = string.Format(Config.LoginAddr + "register/?email={0}", Escape(email));
        StartCoroutine(SendRequest(url, act, password));
    }

    public void Login(string email, string password, Action<AccountData> act)
    {
        string url = string.Format(Config.LoginAddr + "login/?email={0}", Escape(email));
        StartCoroutine(SendRequest(url, act, password));
    }

    public void Logout(uint uid, string token, Action<AccountData> act)
    {
        string url = string.Format(Config.LoginAddr + "logout/?uid={0}&token={1}", uid, Escape(token));
        StartCoroutine(SendRequest(url, act));
    }

    public void ForgetPwd(string email, Action<AccountData> act)
    {
        string lan = Language.inst.GetLan();
        // The language code from Language.inst is inserted without escaping, unlike the email.
        string url = string.Format(Config.LoginAddr + "forgetpwd/?email={0}&lan={1}", Escape(email), lan);
        StartCoroutine(SendRequest(url, act));
    }

    public void ModPwd(string email, string code, string password, Action<AccountData> act)
    {
        string url = string.Format(Config.LoginAddr + "modpwd/?email={0}&code={1}", Escape(email), Escape(code));
        StartCoroutine(SendRequest(url, act, password));
    }

    static string Escape(string value)
    {
        return value == null ? string.Empty : Uri.EscapeDataString(value);
    }

    // A password goes in a POST body, not in the URL, which servers and proxies log.
    IEnumerator SendRequest(string url, Action<AccountData> act, string password = null)
    {
        using (UnityWebRequest request = password == null ? UnityWebRequest.Get(url) : UnityWebRequest.Post(url, new Dictionary<string, string> { { "pwd", password } }))
        {
            yield return request.SendWebRequest();
            // Any status other than 200, e.g. 404 or 500, is handled like a transport failure and
            // the response body is ignored.
            if (request.isNetworkError || request.responseCode != 200)
            {
                Debug.Log(request.error);

                // The callback gets code 1 and a fixed message, so callers can treat a network
                // failure like a server-reported error.
                AccountData data = new AccountData();
                data.code = 1;
                data.message = "network error";

                act(data);
            }
            else
            {
                string json = request.downloadHandler.text;

                byte[] imageBytes = request.downloadHandler.data;
                
                // JSON fields missing from the response keep AccountData's default values.
                AccountData data = JsonUtility.FromJson<AccountData>(json);

                act(data);
            }
        }
    }

    public static Account _Instance = null;
}
