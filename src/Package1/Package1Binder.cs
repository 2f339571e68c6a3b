/*
 * Registers, for each package item URL, the C# class FairyGUI should instantiate when it builds
 * that item. BindAll must run before any item in this package is created, either directly through
 * a CreateInstance method or as a child of a view. Without it FairyGUI creates plain components,
 * and the casts in CreateInstance and ConstructFromXML throw. The mappings live in the static
 * UIObjectFactory, so one call covers every later construction.
 */
using UnityEngine;
using FairyGUI;
using Package1;

namespace Package1
{
	/// <summary>
	/// Holds no state: the instance constructor does nothing, and all work is in the static
	/// BindAll.
	/// </summary>
	public class Package1Binder
	{
		public Package1Binder()
		{
		}

		/// <summary>
		/// The order of the registrations is irrelevant. Each one only records a URL-to-type pair,
		/// and the construction that reads these pairs happens later. What matters is that the
		/// whole call precedes the first object creation from the package.
		/// </summary>
		public static void BindAll()
		{
			// Each line pairs a class's own URL constant with that class. Key and type stay
			// matched as long as no class's URL constant is changed to another item's value.
			UIObjectFactory.SetPackageItemExtension(ModelConfirmView.URL, typeof(ModelConfirmView));
			UIObjectFactory.SetPackageItemExtension(ListCloudBook.URL, typeof(ListCloudBook));
			UIObjectFactory.SetPackageItemExtension(CloudBookStoreView.URL, typeof(CloudBookStoreView));
			UIObjectFactory.SetPackageItemExtension(ListStoreSort.URL, typeof(ListStoreSort));
			UIObjectFactory.SetPackageItemExtension(CreateBookView.URL, typeof(CreateBookView));
			UIObjectFactory.SetPackageItemExtension(AinStarTiny01.URL, typeof(AinStarTiny01));
			UIObjectFactory.SetPackageItemExtension(KidsReadingView.URL, typeof(KidsReadingView));
			UIObjectFactory.SetPackageItemExtension(TakeaPhotoView.URL, typeof(TakeaPhotoView));
			UIObjectFactory.SetPackageItemExtension(EditPhotoView.URL, typeof(EditPhotoView));
			UIObjectFactory.SetPackageItemExtension(FunLanguageBar.URL, typeof(FunLanguageBar));
			UIObjectFactory.SetPackageItemExtension(ListCloudBookItem.URL, typeof(ListCloudBookItem));
			UIObjectFactory.SetPackageItemExtension(BtnCloudDown.URL, typeof(BtnCloudDown));
			UIObjectFactory.SetPackageItemExtension(AppLogo.URL, typeof(AppLogo));
			UIObjectFactory.SetPackageItemExtension(BtnStart.URL, typeof(BtnStart));
			UIObjectFactory.SetPackageItemExtension(ButtonLight01.URL, typeof(ButtonLight01));
			UIObjectFactory.SetPackageItemExtension(ButtonLight02.URL, typeof(ButtonLight02));
			UIObjectFactory.SetPackageItemExtension(BookPreviewView.URL, typeof(BookPreviewView));
			UIObjectFactory.SetPackageItemExtension(CloudPreviewBtn.URL, typeof(CloudPreviewBtn));
			UIObjectFactory.SetPackageItemExtension(ListBookItem02.URL, typeof(ListBookItem02));
			UIObjectFactory.SetPackageItemExtension(MaxRunJump.URL, typeof(MaxRunJump));
			UIObjectFactory.SetPackageItemExtension(FunctionShare.URL, typeof(FunctionShare));
			UIObjectFactory.SetPackageItemExtension(CompleteReadingView.URL, typeof(CompleteReadingView));
			// OverHome and OverAgain extend GButton rather than GComponent. They are registered
			// the same way; the class only decides which FairyGUI base type handles the item.
			UIObjectFactory.SetPackageItemExtension(OverHome.URL, typeof(OverHome));
			UIObjectFactory.SetPackageItemExtension(OverAgain.URL, typeof(OverAgain));
			UIObjectFactory.SetPackageItemExtension(CameraMask.URL, typeof(CameraMask));
			// NewBookShelfView casts its children to MouseMove, NewBookLight, Cat and other
			// classes registered here. Leaving out any of those entries makes constructing the
			// shelf view throw, even though the view's own entry is present.
			UIObjectFactory.SetPackageItemExtension(NewBookShelfView.URL, typeof(NewBookShelfView));
			UIObjectFactory.SetPackageItemExtension(AinStarBig01.URL, typeof(AinStarBig01));
			UIObjectFactory.SetPackageItemExtension(AinLogoTM.URL, typeof(AinLogoTM));
			UIObjectFactory.SetPackageItemExtension(AinCloud02.URL, typeof(AinCloud02));
			UIObjectFactory.SetPackageItemExtension(AccountView.URL, typeof(AccountView));
			UIObjectFactory.SetPackageItemExtension(CompleteStar.URL, typeof(CompleteStar));
			UIObjectFactory.SetPackageItemExtension(AniCleanerBasic.URL, typeof(AniCleanerBasic));
			UIObjectFactory.SetPackageItemExtension(AniCleanerMove.URL, typeof(AniCleanerMove));
			UIObjectFactory.SetPackageItemExtension(Run_rightarm.URL, typeof(Run_rightarm));
			UIObjectFactory.SetPackageItemExtension(Led.URL, typeof(Led));
			UIObjectFactory.SetPackageItemExtension(BuildingLight01.URL, typeof(BuildingLight01));
			UIObjectFactory.SetPackageItemExtension(BuildingLight02.URL, typeof(BuildingLight02));
			UIObjectFactory.SetPackageItemExtension(BuildingLight03.URL, typeof(BuildingLight03));
			UIObjectFactory.SetPackageItemExtension(BuildingLight04.URL, typeof(BuildingLight04));
			UIObjectFactory.SetPackageItemExtension(BuildingLeft.URL, typeof(BuildingLeft));
			// MouseMove and mouse are separate items with different URLs, so registering one does
			// not cover the other.
			UIObjectFactory.SetPackageItemExtension(MouseMove.URL, typeof(MouseMove));
			UIObjectFactory.SetPackageItemExtension(ET01.URL, typeof(ET01));
			UIObjectFactory.SetPackageItemExtension(AniETMove.URL, typeof(AniETMove));
			UIObjectFactory.SetPackageItemExtension(CloudPreviewBtn02.URL, typeof(CloudPreviewBtn02));
			UIObjectFactory.SetPackageItemExtension(CloudPreviewBtn03.URL, typeof(CloudPreviewBtn03));
			UIObjectFactory.SetPackageItemExtension(BtnCloudDown02.URL, typeof(BtnCloudDown02));
			UIObjectFactory.SetPackageItemExtension(BtnCloudDown03.URL, typeof(BtnCloudDown03));
			UIObjectFactory.SetPackageItemExtension(MaxVoiceHead01.URL, typeof(MaxVoiceHead01));
			UIObjectFactory.SetPackageItemExtension(MaxidleVoice01.URL, typeof(MaxidleVoice01));
			UIObjectFactory.SetPackageItemExtension(MaxVoiceHead02.URL, typeof(MaxVoiceHead02));
			UIObjectFactory.SetPackageItemExtension(MaxidleVoice02.URL, typeof(MaxidleVoice02));
			UIObjectFactory.SetPackageItemExtension(Run_leftleg.URL, typeof(Run_leftleg));
			UIObjectFactory.SetPackageItemExtension(MiniSheetVoiceOn.URL, typeof(MiniSheetVoiceOn));
			UIObjectFactory.SetPackageItemExtension(ListMusic.URL, typeof(ListMusic));
			UIObjectFactory.SetPackageItemExtension(ListBookItem.URL, typeof(ListBookItem));
			UIObjectFactory.SetPackageItemExtension(ListMiniSheetItem.URL, typeof(ListMiniSheetItem));
			UIObjectFactory.SetPackageItemExtension(SysAddShelfView.URL, typeof(SysAddShelfView));
			UIObjectFactory.SetPackageItemExtension(BtnSysShare.URL, typeof(BtnSysShare));
			UIObjectFactory.SetPackageItemExtension(BtnSysAccount.URL, typeof(BtnSysAccount));
			UIObjectFactory.SetPackageItemExtension(BtnSysPay.URL, typeof(BtnSysPay));
			UIObjectFactory.SetPackageItemExtension(Dad01Eyes.URL, typeof(Dad01Eyes));
			UIObjectFactory.SetPackageItemExtension(Dad02Brow.URL, typeof(Dad02Brow));
			UIObjectFactory.SetPackageItemExtension(Dad03Ear.URL, typeof(Dad03Ear));
			UIObjectFactory.SetPackageItemExtension(DadIdle.URL, typeof(DadIdle));
			UIObjectFactory.SetPackageItemExtension(DadBG.URL, typeof(DadBG));
			UIObjectFactory.SetPackageItemExtension(DadMouth.URL, typeof(DadMouth));
			// With NewBookLight registered, its t0 field is set whether it is created alone or as
			// the NewBookLight child of the shelf view.
			UIObjectFactory.SetPackageItemExtension(NewBookLight.URL, typeof(NewBookLight));
			UIObjectFactory.SetPackageItemExtension(LoadingView.URL, typeof(LoadingView));
			UIObjectFactory.SetPackageItemExtension(Maxidle.URL, typeof(Maxidle));
			UIObjectFactory.SetPackageItemExtension(eyes.URL, typeof(eyes));
			UIObjectFactory.SetPackageItemExtension(Idle_ear.URL, typeof(Idle_ear));
			UIObjectFactory.SetPackageItemExtension(Run.URL, typeof(Run));
			UIObjectFactory.SetPackageItemExtension(Run_leftarm.URL, typeof(Run_leftarm));
			UIObjectFactory.SetPackageItemExtension(Run_rightleg.URL, typeof(Run_rightleg));
			UIObjectFactory.SetPackageItemExtension(AccountForgetPWView.URL, typeof(AccountForgetPWView));
			UIObjectFactory.SetPackageItemExtension(AinStarBig02.URL, typeof(AinStarBig02));
			UIObjectFactory.SetPackageItemExtension(AinStarBig03.URL, typeof(AinStarBig03));
			UIObjectFactory.SetPackageItemExtension(AinStarTiny02.URL, typeof(AinStarTiny02));
			UIObjectFactory.SetPackageItemExtension(AinStarTiny03.URL, typeof(AinStarTiny03));
			UIObjectFactory.SetPackageItemExtension(Maxidle02.URL, typeof(Maxidle02));
			UIObjectFactory.SetPackageItemExtension(BtnBook.URL, typeof(BtnBook));
			UIObjectFactory.SetPackageItemExtension(CatEye.URL, typeof(CatEye));
			UIObjectFactory.SetPackageItemExtension(CatBody.URL, typeof(CatBody));
			UIObjectFactory.SetPackageItemExtension(Cat.URL, typeof(Cat));
			// The class name is lower-case, matching the item name mouse that its CreateInstance
			// passes to UIPackage.CreateObject.
			UIObjectFactory.SetPackageItemExtension(mouse.URL, typeof(mouse));
			UIObjectFactory.SetPackageItemExtension(ModelDialogView.URL, typeof(ModelDialogView));
		}
	}
}
