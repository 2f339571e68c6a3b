/*
 * Serializable pair of a numeric uid and a token string.
 */
using System;

[Serializable]
public class AccountToken
{
	public uint uid;
	public string token;
}
