/*
 * Binds a cloud book entry to typed fields. ConstructFromXML builds the component through the base
 * class. It then caches two controllers, a nested ListBookItem02, a progress bar and three
 * buttons.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class ListCloudBookItem : GComponent
	{
		public Controller mBookStatus;
		public Controller mNewTips;
		public ListBookItem02 mComponentBook;
		public GImage mImgNewTips;
		public GProgressBar mProgressClouddownload;
		public BtnCloudDown mBtnDownload;
		public BtnCloudDown02 mBtnLoading;
		public BtnCloudDown03 mBtnOpen;
		public const string URL = "ui://8cgldi7ygl3oef";

		public static ListCloudBookItem CreateInstance()
		{
			return (ListCloudBookItem)UIPackage.CreateObject("Package1", "ListCloudBookItem");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mBookStatus = GetController("BookStatus");
			mNewTips = GetController("NewTips");
			mComponentBook = (ListBookItem02)GetChild("ComponentBook");
			mImgNewTips = (GImage)GetChild("ImgNewTips");
			mProgressClouddownload = (GProgressBar)GetChild("ProgressClouddownload");
			// Each of the three buttons is cast to a different class. Each of those classes must
			// be registered for its own component, or construction throws here.
			mBtnDownload = (BtnCloudDown)GetChild("BtnDownload");
			mBtnLoading = (BtnCloudDown02)GetChild("BtnLoading");
			mBtnOpen = (BtnCloudDown03)GetChild("BtnOpen");
		}
	}
}
