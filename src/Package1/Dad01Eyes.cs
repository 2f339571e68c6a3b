/*
 * Wraps the Dad01Eyes resource and, after the base build, caches its transition t0 as mt0 for
 * callers.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class Dad01Eyes : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7yp8qk8w";

		public static Dad01Eyes CreateInstance()
		{
			return (Dad01Eyes)UIPackage.CreateObject("Package1","Dad01Eyes");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			mt0 = GetTransition("t0");
		}
	}
}
