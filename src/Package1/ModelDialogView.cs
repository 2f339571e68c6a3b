/*
 * Binds a two-button dialog component: background, title and body text, and Yes and No buttons.
 * Each button's label is a separate text field, not the button's own title.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class ModelDialogView : GComponent
	{
		public GImage mImgBG;
		public GTextField mTxtTitle;
		public GTextField mTxt;
		public GButton mBtnYes;
		public GButton mBtnNo;
		public GTextField mTxtYes;
		public GTextField mTxtNo;
		public const string URL = "ui://8cgldi7yvane50";

		public static ModelDialogView CreateInstance()
		{
			return (ModelDialogView)UIPackage.CreateObject("Package1", "ModelDialogView");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mImgBG = (GImage)GetChild("ImgBG");
			mTxtTitle = (GTextField)GetChild("TxtTitle");
			mTxt = (GTextField)GetChild("Txt");
			// The button labels are separate text children, so changing the text means setting
			// mTxtYes and mTxtNo rather than the buttons' own text.
			mBtnYes = (GButton)GetChild("BtnYes");
			mBtnNo = (GButton)GetChild("BtnNo");
			mTxtYes = (GTextField)GetChild("TxtYes");
			mTxtNo = (GTextField)GetChild("TxtNo");
		}
	}
}
