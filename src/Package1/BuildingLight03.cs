/*
 * Wraps the BuildingLight03 resource. The instance comes from the package factory, and mt0 is
 * filled in ConstructFromXML after the base builds the component.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class BuildingLight03 : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7ym995bo";

		public static BuildingLight03 CreateInstance()
		{
			return (BuildingLight03)UIPackage.CreateObject("Package1","BuildingLight03");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			mt0 = GetTransition("t0");
		}
	}
}
