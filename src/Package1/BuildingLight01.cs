/*
 * Component wrapper for the BuildingLight01 resource. After FairyGUI builds it, mt0 holds the
 * transition named t0 for callers to play.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class BuildingLight01 : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7ym995bj";

		public static BuildingLight01 CreateInstance()
		{
			return (BuildingLight01)UIPackage.CreateObject("Package1","BuildingLight01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			mt0 = GetTransition("t0");
		}
	}
}
