/*
 * Wraps the Dad03Ear resource, exposing transition t0 through mt0 once FairyGUI has built the
 * component.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class Dad03Ear : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7yp8qk8y";

		public static Dad03Ear CreateInstance()
		{
			return (Dad03Ear)UIPackage.CreateObject("Package1","Dad03Ear");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			mt0 = GetTransition("t0");
		}
	}
}
