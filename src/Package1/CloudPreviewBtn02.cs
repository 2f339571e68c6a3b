/*
 * Button wrapper for the CloudPreviewBtn02 resource. Once construction finishes, mTxt02loading
 * holds its text child Txt02loading for callers to update.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class CloudPreviewBtn02 : GButton
	{
		public GTextField mTxt02loading;
		public const string URL = "ui://8cgldi7ymemnex";

		public static CloudPreviewBtn02 CreateInstance()
		{
			return (CloudPreviewBtn02)UIPackage.CreateObject("Package1","CloudPreviewBtn02");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			mTxt02loading = (GTextField)GetChild("Txt02loading");
		}
	}
}
