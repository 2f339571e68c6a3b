/*
 * Wraps the book list in an object, since JsonUtility cannot serialize a bare list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class BookInfos{
	public List<BookInfo> books = new List<BookInfo>();
    public BookInfos() { }
}
