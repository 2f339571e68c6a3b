/*
 * Component wrapper for the ButtonLight01 resource that caches the graph child ButtonLight and
 * transition t0 once FairyGUI has built it.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class ButtonLight01 : GComponent
	{
		public GGraph mButtonLight;
		public Transition mt0;
		public const string URL = "ui://8cgldi7ygz1n4o";

		public static ButtonLight01 CreateInstance()
		{
			return (ButtonLight01)UIPackage.CreateObject("Package1","ButtonLight01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// The GGraph cast throws if a child with this name has another type.
			mButtonLight = (GGraph)GetChild("ButtonLight");
			mt0 = GetTransition("t0");
		}
	}
}
