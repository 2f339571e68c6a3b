/*
 * Binds a reading-screen component from a FairyGUI package to typed fields, so other code can use
 * its parts without looking them up by name. CreateInstance asks the package for the component.
 * While FairyGUI builds it, ConstructFromXML fills every field. The fields are null until that
 * call has run.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class KidsReadingView : GComponent
	{
		public Controller mCtrlBtnSet;
		public Controller mCtrlEndingBtn;
		public Controller mCtrlVoice;
		public Controller mCtrlSheet;
		public GGraph mImgBG;
		public GGraph mTableBG;
		public GImage mBg01;
		public GImage mBg02;
		public GImage mImgCoverBG;
		public GImage mImgBookBg;
		public GLoader mImgSamplePic;
		public GImage mImgVoiceOnBG;
		public GImage mImgVoiceIcon;
		public GProgressBar mProgressVoice;
		public GTextField mTxtTime;
		public GGroup mGroupVoiceON;
		public GButton mBtnPoint;
		public GButton mBtnClose;
		public GButton mBtnPagePrv;
		public GButton mBtnPlay;
		public GButton mBtnPageNext;
		public GButton mBtnShareBook;
		public GGroup mGroupBtn;
		public GButton mBtnEnding;
		public GProgressBar mProgressEnding;
		public GGroup mGroupEnding;
		public GTextField mTxtPage;
		public Transition mFadeOut;
		public Transition mFadeIn;
		public const string URL = "ui://8cgldi7yf73o1f";

		public static KidsReadingView CreateInstance()
		{
			// The cast succeeds only if the object built for this item is a KidsReadingView. That
			// requires this class to be registered as the item's extension first; otherwise the
			// cast throws InvalidCastException.
			return (KidsReadingView)UIPackage.CreateObject("Package1", "KidsReadingView");
		}

		public override void ConstructFromXML(XML xml)
		{
			// This must run first, because it creates the children, controllers and transitions
			// that the lookups below read.
			base.ConstructFromXML(xml);

			mCtrlBtnSet = GetController("CtrlBtnSet");
			mCtrlEndingBtn = GetController("CtrlEndingBtn");
			mCtrlVoice = GetController("CtrlVoice");
			mCtrlSheet = GetController("CtrlSheet");
			// Each hard cast throws InvalidCastException if a child with this name exists but has
			// another type. A widget type changed in the package therefore fails here, during
			// construction.
			mImgBG = (GGraph)GetChild("ImgBG");
			mTableBG = (GGraph)GetChild("TableBG");
			mBg01 = (GImage)GetChild("Bg01");
			mBg02 = (GImage)GetChild("Bg02");
			mImgCoverBG = (GImage)GetChild("ImgCoverBG");
			mImgBookBg = (GImage)GetChild("ImgBookBg");
			mImgSamplePic = (GLoader)GetChild("ImgSamplePic");
			mImgVoiceOnBG = (GImage)GetChild("ImgVoiceOnBG");
			mImgVoiceIcon = (GImage)GetChild("ImgVoiceIcon");
			mProgressVoice = (GProgressBar)GetChild("ProgressVoice");
			mTxtTime = (GTextField)GetChild("TxtTime");
			mGroupVoiceON = (GGroup)GetChild("GroupVoiceON");
			mBtnPoint = (GButton)GetChild("BtnPoint");
			mBtnClose = (GButton)GetChild("BtnClose");
			mBtnPagePrv = (GButton)GetChild("BtnPagePrv");
			mBtnPlay = (GButton)GetChild("BtnPlay");
			mBtnPageNext = (GButton)GetChild("BtnPageNext");
			mBtnShareBook = (GButton)GetChild("BtnShareBook");
			mGroupBtn = (GGroup)GetChild("GroupBtn");
			mBtnEnding = (GButton)GetChild("BtnEnding");
			mProgressEnding = (GProgressBar)GetChild("ProgressEnding");
			mGroupEnding = (GGroup)GetChild("GroupEnding");
			mTxtPage = (GTextField)GetChild("TxtPage");
			mFadeOut = GetTransition("FadeOut");
			mFadeIn = GetTransition("FadeIn");
		}
	}
}
