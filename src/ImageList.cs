/*
 * Wraps a list of byte arrays, each one an image, with its count.
 */
using System.Collections.Generic;
using UnityEngine;

public class ImageList{
    
	public List<byte[]> Images = new List<byte[]>();

    public int Count
    {
        get { return Images.Count; }
        private set { }
    }

}
