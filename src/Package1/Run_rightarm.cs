namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	/// <summary>
	/// Right arm piece of the running figure.
	/// </summary>
	public class Run_rightarm : GComponent
	{
		public const string URL = "ui://8cgldi7yzz0005";

		public static Run_rightarm CreateInstance()
		{
			return (Run_rightarm)UIPackage.CreateObject("Package1","Run_rightarm");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
		}
	}
}
