/*
 * Wraps the eyes resource and caches its transition t0 in mt0. The lowercase class name matches
 * the resource name passed to CreateObject.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class eyes : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7ypunze";

		public static eyes CreateInstance()
		{
			return (eyes)UIPackage.CreateObject("Package1","eyes");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			mt0 = GetTransition("t0");
		}
	}
}
