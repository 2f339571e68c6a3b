/*
 * Serializable response holding a numeric code, a message and an AccountToken payload.
 */
using System;

/// <summary>
/// 账号系统相关响应数据
/// </summary>
[Serializable]
public class AccountData
{
    public int code;
    public string message;
    public AccountToken data;
}
