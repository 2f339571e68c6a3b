/*
 * Screen wrapper for the CreateBookView resource. After FairyGUI builds it, it caches five
 * controllers, the page, music and page-point lists, the bottom-button and add-music groups,
 * buttons, tip images and texts, and the MusicOn and MusicOff transitions. Calling code uses these
 * fields to change state and fill the lists; this class only resolves them by name, after the base
 * construction has created them.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class CreateBookView : GComponent
	{
		public Controller mCtrlMusic;
		public Controller mCtrlPage;
		public Controller mCtrlPageNum;
		public Controller mCtrlNew;
		public Controller mCtrlAddMusic;
		public GGraph mImgBG;
		public GGraph mImgBottomBG;
		public GButton mBtnBack;
		public GButton mBtnAddMusic;
		public GButton mBtnOK;
		public GImage mImgTipsNoMusic;
		public GTextField mTxtTipsNoMusic;
		public GGroup mGroupBottomBtn;
		public GList mListBookPages;
		public GGraph mImgDragArea;
		public GImage mImgTipsNewPageInfo;
		public GTextField mTxtNewPageInfo;
		public GButton mImgBlock;
		public GGraph mImgMusicBG;
		public GList mListMusic;
		public GButton mBtnMusicBack;
		public GGroup mGroupAddMusic;
		public GImage mImgMusicIcon;
		public GTextField mTxtMusicName;
		public GList mListPagePoint;
		public Transition mMusicOn;
		public Transition mMusicOff;
		public const string URL = "ui://8cgldi7ycjf4o";

		public static CreateBookView CreateInstance()
		{
			return (CreateBookView)UIPackage.CreateObject("Package1","CreateBookView");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Controllers belong to this component and exist only after the base call. Any of
			// these five lookups gives null if the resource has no controller with that name.
			mCtrlMusic = GetController("CtrlMusic");
			mCtrlPage = GetController("CtrlPage");
			mCtrlPageNum = GetController("CtrlPageNum");
			mCtrlNew = GetController("CtrlNew");
			mCtrlAddMusic = GetController("CtrlAddMusic");
			mImgBG = (GGraph)GetChild("ImgBG");
			mImgBottomBG = (GGraph)GetChild("ImgBottomBG");
			mBtnBack = (GButton)GetChild("BtnBack");
			mBtnAddMusic = (GButton)GetChild("BtnAddMusic");
			mBtnOK = (GButton)GetChild("BtnOK");
			mImgTipsNoMusic = (GImage)GetChild("ImgTipsNoMusic");
			mTxtTipsNoMusic = (GTextField)GetChild("TxtTipsNoMusic");
			mGroupBottomBtn = (GGroup)GetChild("GroupBottomBtn");
			mListBookPages = (GList)GetChild("ListBookPages");
			mImgDragArea = (GGraph)GetChild("ImgDragArea");
			mImgTipsNewPageInfo = (GImage)GetChild("ImgTipsNewPageInfo");
			mTxtNewPageInfo = (GTextField)GetChild("TxtNewPageInfo");
			// ImgBlock is cast to GButton, so the child with that name must be a button despite
			// its prefix.
			mImgBlock = (GButton)GetChild("ImgBlock");
			mImgMusicBG = (GGraph)GetChild("ImgMusicBG");
			mListMusic = (GList)GetChild("ListMusic");
			mBtnMusicBack = (GButton)GetChild("BtnMusicBack");
			mGroupAddMusic = (GGroup)GetChild("GroupAddMusic");
			mImgMusicIcon = (GImage)GetChild("ImgMusicIcon");
			mTxtMusicName = (GTextField)GetChild("TxtMusicName");
			mListPagePoint = (GList)GetChild("ListPagePoint");
			// Both transitions are fetched by exact name. Nothing in this class plays them; that
			// is left to callers.
			mMusicOn = GetTransition("MusicOn");
			mMusicOff = GetTransition("MusicOff");
		}
	}
}
