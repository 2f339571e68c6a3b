namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	/// <summary>
	/// Right leg piece of the running figure.
	/// </summary>
	public class Run_rightleg : GComponent
	{
		public const string URL = "ui://8cgldi7yzz0007";

		public static Run_rightleg CreateInstance()
		{
			return (Run_rightleg)UIPackage.CreateObject("Package1","Run_rightleg");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
		}
	}
}
