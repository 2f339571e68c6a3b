/*
 * Button wrapper for the CloudPreviewBtn03 resource. It looks up a child named Txt01Download
 * within its own resource, the same name CloudPreviewBtn uses.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class CloudPreviewBtn03 : GButton
	{
		public GTextField mTxt01Download;
		public const string URL = "ui://8cgldi7ymemnez";

		public static CloudPreviewBtn03 CreateInstance()
		{
			return (CloudPreviewBtn03)UIPackage.CreateObject("Package1","CloudPreviewBtn03");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			mTxt01Download = (GTextField)GetChild("Txt01Download");
		}
	}
}
