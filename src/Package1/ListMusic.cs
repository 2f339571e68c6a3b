/*
 * Binds a button-based music list entry. After the base class has built it, it caches its images,
 * two text fields and a group.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class ListMusic : GButton
	{
		public GImage mImgMusic;
		public GImage mImgNoSel;
		public GImage mImgSel;
		public GTextField mTxtMusicName;
		public GTextField mTxtAuthor;
		public GGroup mGroupMusic;
		public const string URL = "ui://8cgldi7yo6ze2w";

		public static ListMusic CreateInstance()
		{
			return (ListMusic)UIPackage.CreateObject("Package1", "ListMusic");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// A missing child leaves the field null, and the cast does not fail on null.
			mImgMusic = (GImage)GetChild("ImgMusic");
			mImgNoSel = (GImage)GetChild("ImgNoSel");
			mImgSel = (GImage)GetChild("ImgSel");
			mTxtMusicName = (GTextField)GetChild("TxtMusicName");
			mTxtAuthor = (GTextField)GetChild("TxtAuthor");
			mGroupMusic = (GGroup)GetChild("GroupMusic");
		}
	}
}
