namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	/// <summary>
	/// The running figure nested in MaxRunJump as AniMaxRun.
	/// </summary>
	public class Run : GComponent
	{
		public const string URL = "ui://8cgldi7yzz0003";

		public static Run CreateInstance()
		{
			return (Run)UIPackage.CreateObject("Package1","Run");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
		}
	}
}
