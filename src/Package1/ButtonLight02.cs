/*
 * Wraps the ButtonLight02 resource. Unlike ButtonLight01 it caches no graph child, only transition
 * t0 in mt0 after construction.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class ButtonLight02 : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7ygz1n4p";

		public static ButtonLight02 CreateInstance()
		{
			return (ButtonLight02)UIPackage.CreateObject("Package1","ButtonLight02");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			mt0 = GetTransition("t0");
		}
	}
}
