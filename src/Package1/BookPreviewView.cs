/*
 * Binds component "BookPreviewView" to typed fields. CreateInstance builds the component through
 * UIPackage, and ConstructFromXML then stores its controller, its loader, its text fields, its
 * progress bar and its buttons by name. Three of the buttons are typed as their own component
 * classes rather than as GButton, so those classes take part in construction as well.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class BookPreviewView : GComponent
	{
		public Controller mBookStatus;
		public GButton mBtnBGClose;
		public GImage mImgViewBg;
		/// <summary>
		/// A GLoader rather than an image, so its content can be set from a URL at run time.
		/// </summary>
		public GLoader mImgLoaderCover;
		public GTextField mTxt01Title;
		public GTextField mTxt02Title;
		public GTextField mTxt02;
		public GTextField mTxt03Title;
		public GTextField mTxt03;
		public GTextField mTxt04Page;
		public GTextField mTxt04;
		public GTextField mTxt05Age;
		public GTextField mTxt05;
		public GTextField mTxt06IntrTitle;
		public GTextField mTxt07Intr;
		public GProgressBar mProgressDownload;
		public CloudPreviewBtn mBtnDownload;
		public CloudPreviewBtn02 mBtnLoading;
		public CloudPreviewBtn03 mBtnOpen;
		public GButton mBtnClose;
		public const string URL = "ui://8cgldi7yhi57ei";

		public static BookPreviewView CreateInstance()
		{
			return (BookPreviewView)UIPackage.CreateObject("Package1", "BookPreviewView");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The controller is named "BookStatus", without the "Ctrl" prefix that other views
			// use, and the lookup must use that exact string.
			mBookStatus = GetController("BookStatus");
			mBtnBGClose = (GButton)GetChild("BtnBGClose");
			mImgViewBg = (GImage)GetChild("ImgViewBg");
			mImgLoaderCover = (GLoader)GetChild("ImgLoaderCover");
			mTxt01Title = (GTextField)GetChild("Txt01Title");
			mTxt02Title = (GTextField)GetChild("Txt02Title");
			mTxt02 = (GTextField)GetChild("Txt02");
			mTxt03Title = (GTextField)GetChild("Txt03Title");
			mTxt03 = (GTextField)GetChild("Txt03");
			mTxt04Page = (GTextField)GetChild("Txt04Page");
			mTxt04 = (GTextField)GetChild("Txt04");
			mTxt05Age = (GTextField)GetChild("Txt05Age");
			mTxt05 = (GTextField)GetChild("Txt05");
			mTxt06IntrTitle = (GTextField)GetChild("Txt06IntrTitle");
			mTxt07Intr = (GTextField)GetChild("Txt07Intr");
			mProgressDownload = (GProgressBar)GetChild("ProgressDownload");
			// These three casts to custom classes succeed only if each class is bound as the
			// extension for its package item before this view is created; otherwise they throw.
			mBtnDownload = (CloudPreviewBtn)GetChild("BtnDownload");
			mBtnLoading = (CloudPreviewBtn02)GetChild("BtnLoading");
			mBtnOpen = (CloudPreviewBtn03)GetChild("BtnOpen");
			mBtnClose = (GButton)GetChild("BtnClose");
		}
	}
}
