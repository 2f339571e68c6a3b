/*
 * Binds component "AinLogoTM" so that its image, its text field and its transition t0 are exposed
 * as fields once ConstructFromXML has run.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class AinLogoTM : GComponent
	{
		public GImage mImgLogo;
		public GTextField mTxtTM;
		public Transition mt0;
		public const string URL = "ui://8cgldi7yk4sw5g";

		public static AinLogoTM CreateInstance()
		{
			return (AinLogoTM)UIPackage.CreateObject("Package1", "AinLogoTM");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mImgLogo = (GImage)GetChild("ImgLogo");
			mTxtTM = (GTextField)GetChild("TxtTM");
			mt0 = GetTransition("t0");
		}
	}
}
