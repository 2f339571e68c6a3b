/*
 * A lighter button-based book entry. It caches one controller and five children from the package
 * once the base class has built the component.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class ListBookItem02 : GButton
	{
		public Controller mCtrlPageTotal;
		public BtnBook mBtnBook;
		public GLoader mImgSample;
		public GImage mImgCoverNumBG;
		public GTextField mTxtTotalPage;
		public GGroup mGroupAlpha;
		public const string URL = "ui://8cgldi7yhi57es";

		public static ListBookItem02 CreateInstance()
		{
			return (ListBookItem02)UIPackage.CreateObject("Package1", "ListBookItem02");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mCtrlPageTotal = GetController("CtrlPageTotal");
			// The cast needs BtnBook registered as the extension of this child's component.
			mBtnBook = (BtnBook)GetChild("BtnBook");
			mImgSample = (GLoader)GetChild("ImgSample");
			mImgCoverNumBG = (GImage)GetChild("ImgCoverNumBG");
			mTxtTotalPage = (GTextField)GetChild("TxtTotalPage");
			mGroupAlpha = (GGroup)GetChild("GroupAlpha");
		}
	}
}
