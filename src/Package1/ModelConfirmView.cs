/*
 * Binds a one-button dialog component: background, title and body text, a Yes button with its own
 * label, and an image. All are cached after the base class builds it.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class ModelConfirmView : GComponent
	{
		public GImage mImgBG;
		public GTextField mTxtTitle;
		public GTextField mTxt;
		public GButton mBtnYes;
		public GTextField mTxtYes;
		public GImage mImgNotice;
		public const string URL = "ui://8cgldi7yawf8c2";

		public static ModelConfirmView CreateInstance()
		{
			return (ModelConfirmView)UIPackage.CreateObject("Package1", "ModelConfirmView");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mImgBG = (GImage)GetChild("ImgBG");
			mTxtTitle = (GTextField)GetChild("TxtTitle");
			mTxt = (GTextField)GetChild("Txt");
			// Only one button is cached here. Any dismiss path other than mBtnYes must come from
			// code outside this class.
			mBtnYes = (GButton)GetChild("BtnYes");
			mTxtYes = (GTextField)GetChild("TxtYes");
			mImgNotice = (GImage)GetChild("ImgNotice");
		}
	}
}
