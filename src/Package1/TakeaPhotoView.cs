namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	/// <summary>
	/// Camera screen: a live preview image under the CameraMask frame, with take, album, switch and close buttons.
	/// </summary>
	public class TakeaPhotoView : GComponent
	{
		public GButton mBtnTake;
		public GButton mBtnAlbum;
		public GButton mBtnChangeCamera;
		public GButton mBtnClose;
		public GImage mImgCamera;
		public CameraMask mCameraMask;
		public const string URL = "ui://8cgldi7yzz0001";

		public static TakeaPhotoView CreateInstance()
		{
			return (TakeaPhotoView)UIPackage.CreateObject("Package1","TakeaPhotoView");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// ImgCamera must be an image here (CameraPhoto takes a GImage), unlike the graph of the same name in CameraMask.
			mBtnTake = (GButton)GetChild("BtnTake");
			mBtnAlbum = (GButton)GetChild("BtnAlbum");
			mBtnChangeCamera = (GButton)GetChild("BtnChangeCamera");
			mBtnClose = (GButton)GetChild("BtnClose");
			mImgCamera = (GImage)GetChild("ImgCamera");
			mCameraMask = (CameraMask)GetChild("CameraMask");
		}
	}
}
