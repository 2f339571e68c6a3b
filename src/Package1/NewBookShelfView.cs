/*
 * Gives typed access to a large screen built from the package. After FairyGUI constructs the item,
 * ConstructFromXML looks up each controller, child and transition by its editor name and stores it
 * in a public field. Callers reach the screen's parts only through these fields, so the fields are
 * unusable before construction finishes. Many children are cast to custom component classes, which
 * works only when Package1Binder.BindAll has registered those classes before the view is created.
 * Without that registration FairyGUI builds plain components and the casts throw.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using DG.Tweening;

namespace Package1
{
	/// <summary>
	/// Root component of the screen; every field below stays null until ConstructFromXML has run
	/// for this instance.
	/// </summary>
	public class NewBookShelfView : GComponent
	{
		/// <summary>
		/// Controllers hold the page states of the view. Selecting a page through one of them
		/// applies whatever the package ties to that page, and the page names exist only in the
		/// package data.
		/// </summary>
		public FairyGUI.Controller mCtrlShelfDown;
		public FairyGUI.Controller mCtrlPay;
		public FairyGUI.Controller mCtrlStart;
		public FairyGUI.Controller mCtrlShelfNum;
		public FairyGUI.Controller mCtrlDadCheck;
		public FairyGUI.Controller mCtrlConfig;
		public FairyGUI.Controller mCtrlShelfPoint;
		public FairyGUI.Controller mCtrlMaxVoice01;
		public FairyGUI.Controller mCtrlShelfVoice;
		public FairyGUI.GImage mImgBG;
		public FairyGUI.GImage mImgLobbySkyBG;
		/// <summary>
		/// From here on, fields typed with custom classes hold children whose package items are
		/// bound in Package1Binder. The field type must match the registered class, or the matching
		/// cast in ConstructFromXML throws.
		/// </summary>
		public AinLogoTM mAniLogoTM;
		public AinStarBig01 mAniStarBig01;
		public AinStarTiny01 mAniTiny01;
		public AinStarTiny02 mAniTiny02;
		public AinStarTiny03 mAniTiny03;
		/// <summary>
		/// Field numbers and types don't line up: this field is AinStarTiny02 though numbered 04,
		/// and the tiny stars reuse three classes. Check the type, not the suffix, before changing
		/// a cast.
		/// </summary>
		public AinStarTiny02 mAniTiny04;
		public AinStarTiny01 mAniTiny05;
		public AinStarBig02 mAniBig02;
		public AinStarBig03 mAniBig03;
		public AinStarTiny03 mAniTiny06;
		public AinStarTiny01 mAniTiny07;
		public AinStarTiny02 mAniTiny08;
		public AinStarTiny03 mAniTiny09;
		public FairyGUI.GGroup mGroupStar;
		public AinCloud02 mAniMoon;
		public AniETMove mAniET;
		public BuildingLight04 mAniBuildingLight04;
		public FairyGUI.GImage mImgBuilding03;
		public BuildingLight03 mAniBuildingLight03;
		public FairyGUI.GImage mImgBuilding02;
		public FairyGUI.GImage mImgBuilding01;
		public BuildingLight02 mAniBuildingLight02;
		/// <summary>
		/// Despite the Img prefix this child is a BuildingLeft component. Likewise mImgToys05,
		/// mImgToys04 and mImgToys02 are buttons and mImgDragArea is a graph, so the prefix says
		/// nothing about the type.
		/// </summary>
		public BuildingLeft mImgBuild00Left;
		public Led mAniLed;
		public FairyGUI.GImage mImgBuild00Right;
		public BuildingLight01 mAniBuildingLight01;
		public DadBG mAniScott;
		public NewBookLight mNewBookLight;
		public FairyGUI.GButton mBtnAddNewBook;
		public FairyGUI.GImage mImgLock;
		public FairyGUI.GGroup mGroupAddNewBook;
		public FairyGUI.GImage mImg11;
		public FairyGUI.GImage mImg012;
		public FairyGUI.GImage mImg013;
		public FairyGUI.GImage mImg021;
		public FairyGUI.GImage mImg022;
		public FairyGUI.GImage mImg023;
		public MouseMove mAniMouse;
		public Cat mAniCat;
		public FairyGUI.GImage mImgToys03;
		public FairyGUI.GButton mImgToys05;
		public FairyGUI.GImage mImgToys01;
		public FairyGUI.GButton mImgToys04;
		public FairyGUI.GButton mImgToys02;
		public FairyGUI.GGroup mGroupToys01;
		public FairyGUI.GImage mImgBootShelfBGPoint;
		public Maxidle02 mAniMax;
		public MaxidleVoice02 mAniMaxVoice02;
		public Maxidle02 mAniMaxMirror;
		/// <summary>
		/// This class only resolves the two lists; it sets no item renderer, item count or scroll
		/// position on them.
		/// </summary>
		public FairyGUI.GList mListBookShelf;
		public FairyGUI.GGraph mImgDragArea;
		public FairyGUI.GList mListShelfPoint;
		public FairyGUI.GTextField mTxtShelfTips4Kids;
		public FairyGUI.GTextField mTxtShelfTips4Dad;
		public FairyGUI.GGroup mGroupShelfTips;
		public Maxidle mAniMaxIdleLobby;
		public MaxidleVoice01 mAniMaxVoice01;
		public MaxRunJump mAniMaxRun;
		public AniCleanerMove mAniCleanerMirror;
		public AniCleanerMove mAniCleaner;
		public FairyGUI.GImage mImg00;
		public FairyGUI.GImage mImgHouse;
		public FairyGUI.GGraph mImgDadCheckMask;
		public FairyGUI.GButton mBtnMax;
		public FairyGUI.GGroup mGroupBtnMax;
		public FairyGUI.GButton mBtnScott;
		public FairyGUI.GGroup mGroupBtnScott;
		/// <summary>
		/// Children typed as plain GComponent need no binder entry, because the cast succeeds for
		/// any component. Their own transitions must be fetched from the child itself, not from
		/// this view.
		/// </summary>
		public FairyGUI.GComponent mAniCheckLight;
		public FairyGUI.GProgressBar mProgressDadCheck;
		public FairyGUI.GTextField mTxtCheckInfo;
		public FairyGUI.GGroup mGroupCheck;
		/// <summary>
		/// mBtnAniFast is a GGraph, not a GButton, so it has no button state or title; only the
		/// click event that every FairyGUI object has can be used on it.
		/// </summary>
		public FairyGUI.GGraph mBtnAniFast;
		public FairyGUI.GComponent mAniBtnLight;
		public BtnStart mBtnStart;
		public FairyGUI.GButton mBtnConfig;
		public FairyGUI.GButton mBtnCloud;
		public FairyGUI.GButton mBtnConfigMask;
		public FairyGUI.GGraph mImgFuncitonBG;
		public FunLanguageBar mFunLanguage;
		public FunctionShare mBtnShare;
		public FairyGUI.GButton mBtnMoreInfo;
		public FairyGUI.GButton mBtnRate;
		public BtnSysAccount mSysAccount;
		public BtnSysPay mSysUnlock;
		public FairyGUI.GButton mBtnRestore;
		public FairyGUI.GTextField mTxtRestore;
		public FairyGUI.GComponent mAniClose;
		public AppLogo mAppLogo;
		public FairyGUI.GButton mBtnMaxidle00;
		public FairyGUI.GButton mBtnMaxidle01;
		public FairyGUI.GButton mBtnShelfidle00;
		public FairyGUI.GButton mBtnShelfidle01;
		/// <summary>
		/// These transitions belong to this root component, not to its children, and callers play
		/// them through these handles.
		/// </summary>
		public FairyGUI.Transition mAniDown;
		public FairyGUI.Transition mAniUp;
		public FairyGUI.Transition mAniOpening;
		public FairyGUI.Transition mAniStart;
		public FairyGUI.Transition mAniforKids;
		public FairyGUI.Transition mAniforDaddy;
		public FairyGUI.Transition mDadCheckFadeOut;
		public FairyGUI.Transition mDadCheckFadeIn;
		public FairyGUI.Transition mFunOut;
		public FairyGUI.Transition mFunIn;
		public FairyGUI.Transition mMaxLobbyVoiceIn;
		public FairyGUI.Transition mMaxLobbyVoiceOut;
		public FairyGUI.Transition mMaxShelfVoiceIn;
		public FairyGUI.Transition mMaxShelfVoiceOut;
		/// <summary>
		/// Package item URL; Package1Binder uses it as the key that maps this item to this class.
		/// </summary>
		public const string URL = "ui://8cgldi7yk4sw54";

		public NewBookShelfView()
		{
		}

		/// <summary>
		/// Builds a fresh instance from the Package1 package by item name. If BindAll has not
		/// registered this class for the item, FairyGUI returns a plain component and the cast
		/// throws InvalidCastException.
		/// </summary>
		public static NewBookShelfView CreateInstance()
		{
			return (NewBookShelfView)UIPackage.CreateObject("Package1", "NewBookShelfView");
		}

		/// <summary>
		/// Runs while FairyGUI builds the item, whether through CreateInstance or as a child of
		/// another component. It resolves every named part once per instance.
		/// </summary>
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			// Base setup runs first, so the component is in its constructed state before any of
			// its parts are looked up.
			base.ConstructFromXML(xml);

			// Names must match the editor names exactly. FairyGUI returns null for an unknown
			// name, which leaves the field null instead of failing here.
			mCtrlShelfDown = GetController("CtrlShelfDown");
			mCtrlPay = GetController("CtrlPay");
			mCtrlStart = GetController("CtrlStart");
			mCtrlShelfNum = GetController("CtrlShelfNum");
			mCtrlDadCheck = GetController("CtrlDadCheck");
			mCtrlConfig = GetController("CtrlConfig");
			mCtrlShelfPoint = GetController("CtrlShelfPoint");
			mCtrlMaxVoice01 = GetController("CtrlMaxVoice01");
			mCtrlShelfVoice = GetController("CtrlShelfVoice");
			// Each GetChild result is cast to the expected type. A child of another type throws
			// InvalidCastException and aborts construction of the whole view.
			mImgBG = (FairyGUI.GImage)GetChild("ImgBG");
			mImgLobbySkyBG = (FairyGUI.GImage)GetChild("ImgLobbySkyBG");
			mAniLogoTM = (AinLogoTM)GetChild("AniLogoTM");
			mAniStarBig01 = (AinStarBig01)GetChild("AniStarBig01");
			mAniTiny01 = (AinStarTiny01)GetChild("AniTiny01");
			mAniTiny02 = (AinStarTiny02)GetChild("AniTiny02");
			mAniTiny03 = (AinStarTiny03)GetChild("AniTiny03");
			mAniTiny04 = (AinStarTiny02)GetChild("AniTiny04");
			mAniTiny05 = (AinStarTiny01)GetChild("AniTiny05");
			mAniBig02 = (AinStarBig02)GetChild("AniBig02");
			mAniBig03 = (AinStarBig03)GetChild("AniBig03");
			mAniTiny06 = (AinStarTiny03)GetChild("AniTiny06");
			mAniTiny07 = (AinStarTiny01)GetChild("AniTiny07");
			mAniTiny08 = (AinStarTiny02)GetChild("AniTiny08");
			mAniTiny09 = (AinStarTiny03)GetChild("AniTiny09");
			mGroupStar = (FairyGUI.GGroup)GetChild("GroupStar");
			mAniMoon = (AinCloud02)GetChild("AniMoon");
			mAniET = (AniETMove)GetChild("AniET");
			mAniBuildingLight04 = (BuildingLight04)GetChild("AniBuildingLight04");
			mImgBuilding03 = (FairyGUI.GImage)GetChild("ImgBuilding03");
			mAniBuildingLight03 = (BuildingLight03)GetChild("AniBuildingLight03");
			mImgBuilding02 = (FairyGUI.GImage)GetChild("ImgBuilding02");
			mImgBuilding01 = (FairyGUI.GImage)GetChild("ImgBuilding01");
			mAniBuildingLight02 = (BuildingLight02)GetChild("AniBuildingLight02");
			mImgBuild00Left = (BuildingLeft)GetChild("ImgBuild00Left");
			mAniLed = (Led)GetChild("AniLed");
			mImgBuild00Right = (FairyGUI.GImage)GetChild("ImgBuild00Right");
			mAniBuildingLight01 = (BuildingLight01)GetChild("AniBuildingLight01");
			mAniScott = (DadBG)GetChild("AniScott");
			mNewBookLight = (NewBookLight)GetChild("NewBookLight");
			mBtnAddNewBook = (FairyGUI.GButton)GetChild("BtnAddNewBook");
			mImgLock = (FairyGUI.GImage)GetChild("ImgLock");
			mGroupAddNewBook = (FairyGUI.GGroup)GetChild("GroupAddNewBook");
			mImg11 = (FairyGUI.GImage)GetChild("Img11");
			mImg012 = (FairyGUI.GImage)GetChild("Img012");
			mImg013 = (FairyGUI.GImage)GetChild("Img013");
			mImg021 = (FairyGUI.GImage)GetChild("Img021");
			mImg022 = (FairyGUI.GImage)GetChild("Img022");
			mImg023 = (FairyGUI.GImage)GetChild("Img023");
			// This cast succeeds only if MouseMove is registered. The item named mouse is a
			// separate class with its own URL and is not a substitute.
			mAniMouse = (MouseMove)GetChild("AniMouse");
			mAniCat = (Cat)GetChild("AniCat");
			mImgToys03 = (FairyGUI.GImage)GetChild("ImgToys03");
			mImgToys05 = (FairyGUI.GButton)GetChild("ImgToys05");
			mImgToys01 = (FairyGUI.GImage)GetChild("ImgToys01");
			mImgToys04 = (FairyGUI.GButton)GetChild("ImgToys04");
			mImgToys02 = (FairyGUI.GButton)GetChild("ImgToys02");
			mGroupToys01 = (FairyGUI.GGroup)GetChild("GroupToys01");
			mImgBootShelfBGPoint = (FairyGUI.GImage)GetChild("ImgBootShelfBGPoint");
			mAniMax = (Maxidle02)GetChild("AniMax");
			mAniMaxVoice02 = (MaxidleVoice02)GetChild("AniMaxVoice02");
			mAniMaxMirror = (Maxidle02)GetChild("AniMaxMirror");
			mListBookShelf = (FairyGUI.GList)GetChild("ListBookShelf");
			mImgDragArea = (FairyGUI.GGraph)GetChild("ImgDragArea");
			mListShelfPoint = (FairyGUI.GList)GetChild("ListShelfPoint");
			mTxtShelfTips4Kids = (FairyGUI.GTextField)GetChild("TxtShelfTips4Kids");
			mTxtShelfTips4Dad = (FairyGUI.GTextField)GetChild("TxtShelfTips4Dad");
			mGroupShelfTips = (FairyGUI.GGroup)GetChild("GroupShelfTips");
			mAniMaxIdleLobby = (Maxidle)GetChild("AniMaxIdleLobby");
			mAniMaxVoice01 = (MaxidleVoice01)GetChild("AniMaxVoice01");
			mAniMaxRun = (MaxRunJump)GetChild("AniMaxRun");
			mAniCleanerMirror = (AniCleanerMove)GetChild("AniCleanerMirror");
			mAniCleaner = (AniCleanerMove)GetChild("AniCleaner");
			mImg00 = (FairyGUI.GImage)GetChild("Img00");
			mImgHouse = (FairyGUI.GImage)GetChild("ImgHouse");
			mImgDadCheckMask = (FairyGUI.GGraph)GetChild("ImgDadCheckMask");
			mBtnMax = (FairyGUI.GButton)GetChild("BtnMax");
			mGroupBtnMax = (FairyGUI.GGroup)GetChild("GroupBtnMax");
			mBtnScott = (FairyGUI.GButton)GetChild("BtnScott");
			mGroupBtnScott = (FairyGUI.GGroup)GetChild("GroupBtnScott");
			mAniCheckLight = (FairyGUI.GComponent)GetChild("AniCheckLight");
			mProgressDadCheck = (FairyGUI.GProgressBar)GetChild("ProgressDadCheck");
			mTxtCheckInfo = (FairyGUI.GTextField)GetChild("TxtCheckInfo");
			mGroupCheck = (FairyGUI.GGroup)GetChild("GroupCheck");
			mBtnAniFast = (FairyGUI.GGraph)GetChild("BtnAniFast");
			mAniBtnLight = (FairyGUI.GComponent)GetChild("AniBtnLight");
			mBtnStart = (BtnStart)GetChild("BtnStart");
			mBtnConfig = (FairyGUI.GButton)GetChild("BtnConfig");
			mBtnCloud = (FairyGUI.GButton)GetChild("BtnCloud");
			mBtnConfigMask = (FairyGUI.GButton)GetChild("BtnConfigMask");
			mImgFuncitonBG = (FairyGUI.GGraph)GetChild("ImgFuncitonBG");
			mFunLanguage = (FunLanguageBar)GetChild("FunLanguage");
			mBtnShare = (FunctionShare)GetChild("BtnShare");
			mBtnMoreInfo = (FairyGUI.GButton)GetChild("BtnMoreInfo");
			mBtnRate = (FairyGUI.GButton)GetChild("BtnRate");
			mSysAccount = (BtnSysAccount)GetChild("SysAccount");
			mSysUnlock = (BtnSysPay)GetChild("SysUnlock");
			mBtnRestore = (FairyGUI.GButton)GetChild("BtnRestore");
			mTxtRestore = (FairyGUI.GTextField)GetChild("TxtRestore");
			mAniClose = (FairyGUI.GComponent)GetChild("AniClose");
			mAppLogo = (AppLogo)GetChild("AppLogo");
			mBtnMaxidle00 = (FairyGUI.GButton)GetChild("BtnMaxidle00");
			mBtnMaxidle01 = (FairyGUI.GButton)GetChild("BtnMaxidle01");
			mBtnShelfidle00 = (FairyGUI.GButton)GetChild("BtnShelfidle00");
			mBtnShelfidle01 = (FairyGUI.GButton)GetChild("BtnShelfidle01");
			// Transitions are looked up last. The order of these lookups does not matter, since
			// none depends on another.
			mAniDown = GetTransition("AniDown");
			mAniUp = GetTransition("AniUp");
			mAniOpening = GetTransition("AniOpening");
			mAniStart = GetTransition("AniStart");
			mAniforKids = GetTransition("AniforKids");
			mAniforDaddy = GetTransition("AniforDaddy");
			mDadCheckFadeOut = GetTransition("DadCheckFadeOut");
			mDadCheckFadeIn = GetTransition("DadCheckFadeIn");
			mFunOut = GetTransition("FunOut");
			mFunIn = GetTransition("FunIn");
			mMaxLobbyVoiceIn = GetTransition("MaxLobbyVoiceIn");
			mMaxLobbyVoiceOut = GetTransition("MaxLobbyVoiceOut");
			mMaxShelfVoiceIn = GetTransition("MaxShelfVoiceIn");
			mMaxShelfVoiceOut = GetTransition("MaxShelfVoiceOut");
		}
	}
}
