/*
 * Button wrapper for the FunctionShare resource that caches its text child Txt in mTxt after
 * FairyGUI builds it.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class FunctionShare : GButton
	{
		public GTextField mTxt;
		public const string URL = "ui://8cgldi7yho3q86";

		public static FunctionShare CreateInstance()
		{
			return (FunctionShare)UIPackage.CreateObject("Package1","FunctionShare");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			mTxt = (GTextField)GetChild("Txt");
		}
	}
}
