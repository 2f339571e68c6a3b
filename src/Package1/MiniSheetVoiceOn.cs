/*
 * A button component that caches its transition AniPlay after the base class has built it, and is
 * otherwise plain GButton.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class MiniSheetVoiceOn : GButton
	{
		public Transition mAniPlay;
		public const string URL = "ui://8cgldi7yo6ze2u";

		public static MiniSheetVoiceOn CreateInstance()
		{
			return (MiniSheetVoiceOn)UIPackage.CreateObject("Package1", "MiniSheetVoiceOn");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mAniPlay = GetTransition("AniPlay");
		}
	}
}
