/*
 * Wraps the BuildingLight04 resource and caches transition t0 in mt0. The field stays null until
 * construction from the package has finished.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class BuildingLight04 : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7ym995bp";

		public static BuildingLight04 CreateInstance()
		{
			return (BuildingLight04)UIPackage.CreateObject("Package1","BuildingLight04");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			mt0 = GetTransition("t0");
		}
	}
}
