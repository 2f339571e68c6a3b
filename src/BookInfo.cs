/*
 * Serializable listing entry: page file name, thumbnail, and a version that defaults to 1.0.
 */
using System;
using UnityEngine;

[Serializable]
public class BookInfo {
	public string bookFile;
	public string bookThumb;
    public string version = "1.0";
    public BookInfo() { }
}
