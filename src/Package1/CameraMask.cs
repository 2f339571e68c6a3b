/*
 * Component wrapper for the CameraMask resource that caches a graph child, ImgCamera, and an image
 * child, ImgMask, after FairyGUI builds it.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class CameraMask : GComponent
	{
		public GGraph mImgCamera;
		public GImage mImgMask;
		public const string URL = "ui://8cgldi7yhxzh6u";

		public static CameraMask CreateInstance()
		{
			return (CameraMask)UIPackage.CreateObject("Package1","CameraMask");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			mImgCamera = (GGraph)GetChild("ImgCamera");
			mImgMask = (GImage)GetChild("ImgMask");
		}
	}
}
