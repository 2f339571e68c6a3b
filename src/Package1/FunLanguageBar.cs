/*
 * Component wrapper for the FunLanguageBar resource that caches its single list, ListLanguage, so
 * callers can fill or read its items.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class FunLanguageBar : GComponent
	{
		public GList mListLanguage;
		public const string URL = "ui://8cgldi7yfphcb4";

		public static FunLanguageBar CreateInstance()
		{
			return (FunLanguageBar)UIPackage.CreateObject("Package1","FunLanguageBar");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			mListLanguage = (GList)GetChild("ListLanguage");
		}
	}
}
