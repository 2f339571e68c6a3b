/*
 * Button wrapper for the CloudPreviewBtn resource that caches its text child Txt01Download after
 * FairyGUI builds the button.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class CloudPreviewBtn : GButton
	{
		public GTextField mTxt01Download;
		public const string URL = "ui://8cgldi7yhi57en";

		public static CloudPreviewBtn CreateInstance()
		{
			return (CloudPreviewBtn)UIPackage.CreateObject("Package1","CloudPreviewBtn");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			mTxt01Download = (GTextField)GetChild("Txt01Download");
		}
	}
}
