/*
 * Tests the book editor as a parent uses it: making books from the camera, from gallery files or
 * from pictures sent as the phone's picker sends them. It also covers recording and replaying page
 * narration, moving and deleting pages, and choosing music. Most tests start from EditNewBook,
 * which leaves the editor open on a new book whose only page is a camera cover. Checks read both
 * the screens and the book file the editor holds, through EditedFile. App.Start empties the device
 * folder, so each test writes its own pictures and tone after starting.
 */
using System;
using System.IO;
using FairyGUI;
using UnityEngine;
using Xunit;

public class MakingTests : AppTest
{
    /// <summary>
    /// Read again at each use, so it follows whichever book the editor has open at that moment.
    /// </summary>
    static BookFile.PupFile EditedFile
    {
        get { return EditingBook.inst.GetFile(); }
    }

    /// <summary>A parent in the book editor of a new book made of one camera picture.</summary>
    static void EditNewBook()
    {
        App.Start();
        App.ParentMode();
        App.MakeBook();
        // Slot 0 is the book MakeBook just made, and opening it in parent mode lands in
        // CreateBookView.
        App.Do("tap NewBookShelfView/ListBookShelf/0/BtnBook");
    }

    [Fact]
    public void ANewBookStartsInTheEditorBelowTheLimitAndAtTheLimitTheUnlockPanelOpens()
    {
        App.Start();
        App.ParentMode();
        App.Do("tap NewBookShelfView/BtnAddNewBook");
        Assert.Equal("NewFirstPage", App.Page("CreateBookView", "CtrlNew"));
        App.Do("tap CreateBookView/ListBookPages/0");
        Assert.Equal("TakeaPhotoView", App.Top);

        // Closing the camera and going back makes no book, so only the two MakeBook calls add to
        // the shelf. After them, the add button opens the unlock panel instead of the editor.
        App.Do("tap TakeaPhotoView/BtnClose", "tap CreateBookView/BtnBack");
        App.MakeBook();
        App.MakeBook();
        App.Do("tap NewBookShelfView/BtnAddNewBook");
        Assert.Equal("SysAddShelfView", App.Top);
    }

    [Fact]
    public void TheCameraPictureCroppedSquareBecomesTheCoverOfANewEditableBook()
    {
        App.Start();
        App.Picture("camera/back.jpg", 640, 480);
        App.ParentMode();
        App.Do("tap NewBookShelfView/BtnAddNewBook", "tap CreateBookView/ListBookPages/0", "tap TakeaPhotoView/BtnTake", "wait 0.5");
        Assert.Equal("EditPhotoView", App.Top);
        // The 640 x 480 picture is cropped square on its shorter side, giving 480 x 480.
        Assert.Equal(480, App.Get<GLoader>("EditPhotoView/ImgSamplePic").texture.width);
        Assert.Equal(480, App.Get<GLoader>("EditPhotoView/ImgSamplePic").texture.height);

        App.Do("tap EditPhotoView/Btnok", "tap CreateBookView/BtnOK");
        // Three books: the two on the shelf before, plus the new one.
        Assert.Equal(3, BookModel.inst.GetBookCount());
        Book book = BookModel.inst.OpenBook(0);
        Assert.True(book.GetFile().Editable());
        Assert.Equal(1, book.GetFile().GetPageCount());
        Assert.Equal(480, book.MakeNTexture(0).width);
    }

    [Fact]
    public void WithoutACameraTheSimulatorPictureIsTakenAndCloseReturnsToTheEditor()
    {
        App.Start();
        App.ParentMode();
        // The device folder was emptied by App.Start and no camera picture was written, so the
        // camera has no picture file of its own.
        App.Do("tap NewBookShelfView/BtnAddNewBook", "tap CreateBookView/ListBookPages/0", "tap TakeaPhotoView/BtnClose");
        Assert.Equal("CreateBookView", App.Top);

        App.Do("tap CreateBookView/ListBookPages/0", "tap TakeaPhotoView/BtnTake", "wait 0.5");
        Color pixel = ((Texture2D)App.Get<GLoader>("EditPhotoView/ImgSamplePic").texture.nativeTexture).GetPixel(10, 10);
        // The check treats a near-cyan pixel, with red under 0.1 and green and blue over 0.9, as
        // the simulator's picture.
        Assert.True(pixel.r < 0.1f && pixel.g > 0.9f && pixel.b > 0.9f);
    }

    [Fact]
    public void ThreeGalleryPicturesBecomeThreePagesAndAFileThatIsNoPictureIsReported()
    {
        EditNewBook();
        for (int i = 1; i <= 3; i++)
            App.Picture("gallery/photo" + i + ".jpg", 300 + i * 20, 200);
        // The text file sits beside three pictures of 320, 340 and 360 by 200 in the gallery
        // folder.
        File.WriteAllText(Path.Combine(App.Device, "gallery", "notes.txt"), "not a picture");
        App.Do("tap CreateBookView/ListBookPages/1", "tap TakeaPhotoView/BtnAlbum", "wait 0.2");

        Assert.Equal(Texts.inst.GetText("select photos error"), App.Confirm());
        Assert.Equal("CreateBookView", App.Top);
        // The bad file is reported, but the three pictures are still added: 1 cover + 3 = 4 pages.
        // The list shows one item more, which is the add-page item.
        Assert.Equal(4, EditedFile.GetPageCount());
        Assert.Equal(5, App.Get<GList>("CreateBookView/ListBookPages").numItems);
    }

    [Fact]
    public void PicturesPastThePageLimitAreDroppedAndAFullBookTakesNoMorePages()
    {
        // The test plays the phone's picker, which sends more pictures than the page room.
        EditNewBook();
        App.Do("tap CreateBookView/ListBookPages/1", "tap TakeaPhotoView/BtnAlbum");
        Texture2D small = new Texture2D(8, 8);
        string picture = Convert.ToBase64String(small.EncodeToJPG(50));
        for (int i = 0; i < Config.BookPageMaxNum + 3; i++)
            Engine.UnitySendMessage("GameUpdate", "splitImageData", picture);
        Engine.UnitySendMessage("GameUpdate", "selectPhotosEnd", "");
        App.Do("wait 0.2");

        Assert.Equal(Texts.inst.GetText("pages over limit"), App.Confirm());
        // The book already had its cover, so of the BookPageMaxNum + 3 pictures only
        // BookPageMaxNum - 1 fit. The rest are dropped with a single warning.
        Assert.Equal(Config.BookPageMaxNum, EditedFile.GetPageCount());
        // With the book full, pages fill items 0 to BookPageMaxNum - 1, so this index is the
        // add-page item. Tapping it warns again and the editor stays on top.
        App.Do("tap CreateBookView/ListBookPages/" + Config.BookPageMaxNum);
        Assert.Equal(Texts.inst.GetText("pages over limit"), App.Confirm());
        Assert.Equal("CreateBookView", App.Top);
    }

    [Fact]
    public void ARecordingIsSavedAsMp3WithItsLengthAndPlaysBack()
    {
        EditNewBook();
        // Five seconds of tone, so the two-second recording below never runs out of input.
        App.Microphone(5);
        App.Do("tap CreateBookView/ListBookPages/0", "tap EditPhotoView/BtnNoSound");
        Assert.Equal("Recording", App.Page("EditPhotoView", "CtrlVoice"));
        App.Do("wait 2", "tap EditPhotoView/BtnRecordingOK");
        Assert.Equal("AVoice", App.Page("EditPhotoView", "CtrlVoice"));
        Assert.Equal("00:02", App.Text("EditPhotoView/TxtTime"));

        App.Do("tap EditPhotoView/BtnPlayVoice", "wait 1");
        AudioSource voice = Assert.Single(Engine.FindComponents<AudioSource>(), s => s.isPlaying && s.clip.name == "MP3");
        Assert.InRange(voice.clip.length, 1.9f, 2.6f);
        App.Do("tap EditPhotoView/Btnok");
        Assert.True(EditedFile.HasPageVoice(0));
        Assert.InRange(EditedFile.GetPageVoiceTime(0), 1.9f, 2.2f);
        byte[] mp3 = EditedFile.GetPageVoice(0);
        // An MP3 starts either with a frame byte 0xFF or with an "ID3" tag, whose first byte is
        // 'I'.
        Assert.True(mp3[0] == 0xFF || mp3[0] == (byte)'I');
    }

    [Fact]
    public void ARecordingThatRanItsFullLengthIsKeptWhole()
    {
        App.Start();
        App.Microphone(2);
        // Records with a one-second limit while the microphone holds two seconds, then steps half
        // a second past the limit before stopping.
        RecordMic.StartRecord(1);
        App.Wait(1.5f);
        // 22050 samples is one second at the tone's 22050 Hz rate, so the stopped clip keeps the
        // whole limit.
        Assert.Equal(22050, RecordMic.StopRecord().samples);
    }

    [Fact]
    public void RecordingAgainAndGoingBackKeepsTheEarlierRecording()
    {
        EditNewBook();
        App.Microphone(5);
        App.Do("tap CreateBookView/ListBookPages/0", "tap EditPhotoView/BtnNoSound", "wait 2", "tap EditPhotoView/BtnRecordingOK",
            "tap EditPhotoView/BtnAddVoice", "wait 1");
        Assert.Equal("Recording", App.Page("EditPhotoView", "CtrlVoice"));
        // Backing out of the second recording must leave the first one's state and its 00:02
        // length.
        App.Do("tap EditPhotoView/BtnRecordingBack");
        Assert.Equal("AVoice", App.Page("EditPhotoView", "CtrlVoice"));
        Assert.Equal("00:02", App.Text("EditPhotoView/TxtTime"));
    }

    [Fact]
    public void PrevAndNextSaveThePageAndMoveAndBackAndHomeLeaveTheEditor()
    {
        EditNewBook();
        App.Picture("gallery/photo.jpg", 200, 200);
        App.Do("tap CreateBookView/ListBookPages/1", "tap TakeaPhotoView/BtnAlbum", "wait 0.2", "tap EditPhotoView/Btnok",
            "tap CreateBookView/ListBookPages/0");
        App.Microphone(5);
        // Next saves the cover with its new voice before moving to page 1. That is the last page,
        // so Next is hidden there.
        App.Do("tap EditPhotoView/BtnNoSound", "wait 2", "tap EditPhotoView/BtnRecordingOK", "tap EditPhotoView/BtnPageNext", "wait 0.5");
        Assert.True(EditedFile.HasPageVoice(0));
        Assert.Equal(string.Format(Texts.inst.GetText("page"), 1), App.Text("EditPhotoView/TxtPageNumber"));
        Assert.False(App.Get<GButton>("EditPhotoView/BtnPageNext").visible);

        App.Do("tap EditPhotoView/BtnPagePrev", "wait 0.5");
        Assert.Equal(Texts.inst.GetText("cover"), App.Text("EditPhotoView/TxtPageNumber"));
        Assert.Equal("AVoice", App.Page("EditPhotoView", "CtrlVoice"));
        App.Do("tap EditPhotoView/BtnBack");
        Assert.Equal("CreateBookView", App.Top);
        App.Do("tap CreateBookView/ListBookPages/1", "tap EditPhotoView/BtnHome");
        Assert.Equal("NewBookShelfView", App.Top);
    }

    [Fact]
    public void TheEditorListsThePagesAndAThumbnailPlaysItsNarrationUntilTappedAgain()
    {
        EditNewBook();
        App.Microphone(5);
        App.Do("tap CreateBookView/ListBookPages/0", "tap EditPhotoView/BtnNoSound", "wait 2", "tap EditPhotoView/BtnRecordingOK",
            "tap EditPhotoView/Btnok");
        Assert.Equal(Texts.inst.GetText("cover"), App.Text("CreateBookView/ListBookPages/0/TxtMiniSheet"));
        Assert.Equal("VoiceOn", App.Page("CreateBookView/ListBookPages/0", "CtrlVoice"));
        // With one page in the book, item 1 is already the add-page item.
        Assert.Equal("AddNewSheet", App.Page("CreateBookView/ListBookPages/1", "CtrlNewSheet"));

        App.Do("tap CreateBookView/ListBookPages/0/BtnMiniSheetVoiceOn", "wait 0.5");
        Assert.Contains(Engine.FindComponents<AudioSource>(), s => s.isPlaying && s.clip.name == "MP3");
        App.Do("tap CreateBookView/ListBookPages/0/BtnMiniSheetVoiceOn");
        Assert.DoesNotContain(Engine.FindComponents<AudioSource>(), s => s.isPlaying && s.clip.name == "MP3");
        Assert.Equal("CreateBookView", App.Top);
    }

    [Fact]
    public void DeletingAPageAsksFirstAndDeletingTheOnlyPageDeletesTheBook()
    {
        EditNewBook();
        App.Picture("gallery/photo.jpg", 200, 200);
        App.Do("tap CreateBookView/ListBookPages/1", "tap TakeaPhotoView/BtnAlbum", "wait 0.2", "tap EditPhotoView/Btnok");
        Assert.Equal(2, EditedFile.GetPageCount());

        // No in the dialog keeps the page; Yes then removes it and its list item, leaving one page
        // and the add item.
        App.Do("tap CreateBookView/ListBookPages/1/BtnPageDel", "tap ModelDialogView/BtnNo");
        Assert.Equal(2, EditedFile.GetPageCount());
        App.Do("tap CreateBookView/ListBookPages/1/BtnPageDel", "tap ModelDialogView/BtnYes");
        Assert.Equal(1, EditedFile.GetPageCount());
        Assert.Equal(2, App.Get<GList>("CreateBookView/ListBookPages").numItems);

        // The file name is read before the last page goes, because the book and its file are
        // deleted with it.
        string file = EditedFile.GetFileName();
        App.Do("tap CreateBookView/ListBookPages/0/BtnPageDel", "tap ModelDialogView/BtnYes");
        Assert.Equal("NewBookShelfView", App.Top);
        Assert.False(File.Exists(file));
        // Two books remain: the ones on the shelf before this test made its own.
        Assert.Equal(2, BookModel.inst.GetBookCount());
    }

    [Fact]
    public void APageDroppedOnAnotherMovesThereInTheFile()
    {
        EditNewBook();
        App.Picture("gallery/photo.jpg", 200, 200);
        App.Do("tap CreateBookView/ListBookPages/1", "tap TakeaPhotoView/BtnAlbum", "wait 0.2", "tap EditPhotoView/Btnok");
        // Assert.Equal compares the byte arrays element by element, so the cover is found by its
        // content after the move.
        byte[] cover = EditedFile.GetPageImage(0);

        App.Do("drag CreateBookView/ListBookPages/0/ImgSample CreateBookView/ListBookPages/1/ImgSample");
        Assert.Equal(cover, EditedFile.GetPageImage(1));
        App.Do("tap CreateBookView/BtnOK");
        Assert.Equal(cover, BookModel.inst.OpenBook(0).GetFile().GetPageImage(1));
    }

    [Fact]
    public void TheAddPageItemDoesNotDragAndAPageDraggedPastTheRightEdgeTurnsTheScreen()
    {
        EditNewBook();
        App.Do("tap CreateBookView/ListBookPages/1", "tap TakeaPhotoView/BtnAlbum");
        string picture = Convert.ToBase64String(new Texture2D(8, 8).EncodeToJPG(50));
        for (int i = 0; i < 6; i++)
            Engine.UnitySendMessage("GameUpdate", "splitImageData", picture);
        Engine.UnitySendMessage("GameUpdate", "selectPhotosEnd", "");
        App.Do("wait 0.2", "drag CreateBookView/ListBookPages/7/ImgSample CreateBookView/ListBookPages/0/ImgSample");
        // After seven pages, item 7 is the add item. Dragging it onto the cover leaves the page
        // count and the view unchanged.
        Assert.Equal(7, EditedFile.GetPageCount());
        Assert.Equal("CreateBookView", App.Top);

        Stage.inst.TouchBegin(Player.Find("CreateBookView/ListBookPages/0/ImgSample"));
        // Holding past LONG_PRESS_TRIGGER_TIME starts the drag; the extra 0.2 s keeps the step
        // beyond the threshold.
        App.Wait(Config.LONG_PRESS_TRIGGER_TIME + 0.2f);
        Stage.inst.TouchMove(1000, 0);
        // Moving 1000 to the right, past the edge, turns the list to its second screen, which is
        // index 1 of ListPagePoint.
        Assert.Equal(1, App.Get<GList>("CreateBookView/ListPagePoint").selectedIndex);
        Stage.inst.TouchEnd(Player.Find("CreateBookView/ImgDragArea"));
    }

    [Fact]
    public void ChangingTheCameraStopsTheOneThatWasPlaying()
    {
        App.Start();
        App.Picture("camera/back.jpg", 64, 48);
        App.Picture("camera/front.jpg", 64, 48);
        // The app starts again on the same data, now with two cameras.
        Engine.Reset();
        // Player.Start is called directly because App.Start would empty the device folder and
        // remove both camera pictures.
        Player.Start();
        App.Wait(0.5f);
        App.ParentMode();
        App.Do("tap NewBookShelfView/BtnAddNewBook", "tap CreateBookView/ListBookPages/0", "wait 0.2");
        Texture back = App.Get<GImage>("TakeaPhotoView/ImgCamera").texture.nativeTexture;
        Assert.Equal(64, back.width);

        App.Do("tap TakeaPhotoView/BtnChangeCamera", "wait 0.2");
        // The test takes the old texture reporting width 16 instead of 64 as the sign that the
        // back camera was stopped.
        Assert.Equal(16, back.width);
        Assert.Equal(64, App.Get<GImage>("TakeaPhotoView/ImgCamera").texture.width);
    }

    [Fact]
    public void ChoosingMusicSetsItAndChoosingItAgainClearsIt()
    {
        EditNewBook();
        App.Do("tap CreateBookView/BtnAddMusic");
        // Item 2 is the third piece of music, so its name is "music name3" and its id is M003.
        Assert.Equal(9, App.Get<GList>("CreateBookView/ListMusic").numItems);
        Assert.Equal(Texts.inst.GetText("music name3"), App.Text("CreateBookView/ListMusic/2/TxtMusicName"));

        App.Do("tap CreateBookView/ListMusic/2");
        Assert.Equal("M003", EditedFile.GetMusicID());
        Assert.Equal("IsMusic", App.Page("CreateBookView", "CtrlAddMusic"));
        Assert.Equal(Texts.inst.GetText("music name3"), App.Text("CreateBookView/TxtMusicName"));
        Assert.Contains(Engine.FindComponents<AudioSource>(), s => s.isPlaying && s.clip.name == "M003");

        App.Do("tap CreateBookView/ListMusic/2");
        Assert.Equal("", EditedFile.GetMusicID());
        Assert.Equal("NoMusic", App.Page("CreateBookView", "CtrlAddMusic"));
    }

    [Fact]
    public void BackAndOkReturnToTheShelfOnThisBook()
    {
        EditNewBook();
        App.Do("tap CreateBookView/BtnBack");
        Assert.Equal("NewBookShelfView", App.Top);
        App.Do("tap NewBookShelfView/ListBookShelf/0/BtnBook", "tap CreateBookView/BtnOK");
        Assert.Equal("NewBookShelfView", App.Top);
        // The shelf comes back on slot 0, where the edited book stands.
        Assert.Equal(0, App.Get<GList>("NewBookShelfView/ListShelfPoint").selectedIndex);
    }
}
