/*
 * Binds a cloud book panel: one background image, a nested book entry and three buttons, cached by
 * name after the base builds them.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class ListCloudBook : GComponent
	{
		public GImage mImgCloudBookBG;
		public ListBookItem mListBook;
		public GButton mBtnDel;
		public GButton mBtnDownload;
		public GButton mBtnUpload;
		public const string URL = "ui://8cgldi7yawf8ca";

		public static ListCloudBook CreateInstance()
		{
			return (ListCloudBook)UIPackage.CreateObject("Package1", "ListCloudBook");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mImgCloudBookBG = (GImage)GetChild("ImgCloudBookBG");
			// The child named ListBook must be built as a ListBookItem, so that item's extension
			// has to be registered too.
			mListBook = (ListBookItem)GetChild("ListBook");
			mBtnDel = (GButton)GetChild("BtnDel");
			mBtnDownload = (GButton)GetChild("BtnDownload");
			mBtnUpload = (GButton)GetChild("BtnUpload");
		}
	}
}
