/*
 * Tests the children's reader on the two-page starter book and on a made book with music. It
 * covers automatic page turning, narration and its progress, buttons and swipes, pause and resume,
 * the completion view and closing. Time moves only through App.Do waits, so each assertion sits at
 * an exact point of the stepped clock. Plays reports whether any source is sounding a clip of the
 * given name.
 */
using System.Linq;
using FairyGUI;
using UnityEngine;
using Xunit;

public class ReadingTests : AppTest
{
    const string Reader = "KidsReadingView";

    static bool Plays(string clip)
    {
        return Engine.FindComponents<AudioSource>().Any(s => s.isPlaying && s.clip.name == clip);
    }

    /// <summary>The first starter book: a silent cover, a narrated page and a silent last page.</summary>
    static void ReadStarterBook(int index)
    {
        App.Start();
        // Unlike App.ParentMode there is no hold on BtnScott, so tapping the book opens it in the
        // reader.
        App.Do("tap NewBookShelfView/BtnStart", "wait 2", "tap NewBookShelfView/ListBookShelf/" + index + "/BtnBook");
    }

    [Fact]
    public void TheReaderShowsTheCoverPlaysNarrationAndTurnsPagesByItself()
    {
        ReadStarterBook(0);
        Assert.Equal("0/2", App.Text("KidsReadingView/TxtPage"));
        Assert.Equal("ending", App.Page(Reader, "CtrlEndingBtn"));

        App.Do("wait 3.2");
        Assert.Equal("1/2", App.Text("KidsReadingView/TxtPage"));
        Assert.Equal("AVoice", App.Page(Reader, "CtrlVoice"));
        Assert.True(Plays("MP3"));
        App.Do("wait 1");
        Assert.Equal("00:01", App.Text("KidsReadingView/TxtTime"));
        Assert.InRange(App.Get<GProgressBar>("KidsReadingView/ProgressVoice").value, 0.8, 1.3);

        // After 3.2 + 1 + 1.3 s the narration is over and the ending countdown runs. 1.5 s into
        // it, its bar is between 10 and 90, and 1.6 s later, 8.6 s after opening, the page turns
        // to 2.
        App.Do("wait 1.3");
        Assert.Equal("ending", App.Page(Reader, "CtrlEndingBtn"));
        App.Do("wait 1.5");
        Assert.InRange(App.Get<GProgressBar>("KidsReadingView/ProgressEnding").value, 10, 90);
        App.Do("wait 1.6");
        Assert.Equal("2/2", App.Text("KidsReadingView/TxtPage"));
    }

    [Fact]
    public void ButtonsAndSwipesTurnOnePageAndPlayPausesAndResumes()
    {
        ReadStarterBook(0);
        App.Do("tap KidsReadingView/BtnPageNext");
        Assert.Equal("1/2", App.Text("KidsReadingView/TxtPage"));
        App.Do("swipe KidsReadingView/ImgSamplePic left");
        Assert.Equal("2/2", App.Text("KidsReadingView/TxtPage"));
        App.Do("swipe KidsReadingView/ImgSamplePic right", "wait 0.5");
        Assert.Equal("1/2", App.Text("KidsReadingView/TxtPage"));

        App.Do("tap KidsReadingView/BtnPlay");
        Assert.False(Plays("MP3"));
        string left = App.Text("KidsReadingView/TxtTime");
        App.Do("wait 3");
        Assert.Equal("1/2", App.Text("KidsReadingView/TxtPage"));
        // While paused, neither the page nor the time text moves over 3 s.
        Assert.Equal(left, App.Text("KidsReadingView/TxtTime"));
        App.Do("tap KidsReadingView/BtnPlay");
        Assert.True(Plays("MP3"));
        App.Do("tap KidsReadingView/BtnPagePrv");
        Assert.Equal("0/2", App.Text("KidsReadingView/TxtPage"));
    }

    [Fact]
    public void PauseStopsTheEndingCountdownAndPlayStartsItAgain()
    {
        ReadStarterBook(0);
        // Paused on the cover, 4 s pass without a turn, longer than the 3.2 s that turns it while
        // playing. After Play, the full 3.2 s is needed again.
        App.Do("tap KidsReadingView/BtnPlay", "wait 4");
        Assert.Equal("0/2", App.Text("KidsReadingView/TxtPage"));
        App.Do("tap KidsReadingView/BtnPlay", "wait 3.2");
        Assert.Equal("1/2", App.Text("KidsReadingView/TxtPage"));
    }

    [Fact]
    public void ATimerMayAddAnotherTimer()
    {
        App.Start();
        bool ran = false;
        // The outer callback adds a second timer while the timers are being run; 0.2 s of steps
        // covers both 0.01 s delays.
        TimerEvent.Add(0.01f, p => TimerEvent.Add(0.01f, q => ran = true) > 0);
        App.Wait(0.2f);
        Assert.True(ran);
    }

    [Fact]
    public void AfterTheLastPageAgainStartsOverShareSharesAndHomeReturnsToTheShelf()
    {
        ReadStarterBook(0);
        // Three Next taps go from the cover to page 1, then page 2, then past the last page to the
        // completion view.
        App.Do("tap KidsReadingView/BtnPageNext", "tap KidsReadingView/BtnPageNext", "tap KidsReadingView/BtnPageNext");
        Assert.Equal("CompleteReadingView", App.Top);

        // Again restarts at the cover, so one Next reaches page 1 and its narration.
        App.Do("tap CompleteReadingView/BtnAgain", "tap KidsReadingView/BtnPageNext");
        Assert.Equal(Reader, App.Top);
        Assert.Equal("1/2", App.Text("KidsReadingView/TxtPage"));
        Assert.True(Plays("MP3"));
        App.Do("tap KidsReadingView/BtnPageNext", "tap KidsReadingView/BtnPageNext");
        GObject share = Player.Find("CompleteReadingView/BtnShareBook");
        Stage.inst.TouchBegin(share);
        Stage.inst.TouchEnd(share);
        Assert.Equal("LoadingView", App.Top);
        App.Until(() => App.Top == "CompleteReadingView");
        // The send command delivers the share-finished message to GameUpdate, as the phone would.
        App.Do("send GameUpdate onShareEnd", "tap CompleteReadingView/BtnHome");
        Assert.Equal("NewBookShelfView", App.Top);
    }

    [Fact]
    public void TheBooksMusicPlaysWhileReadingAndCloseStopsItAndTheNarration()
    {
        App.Start();
        App.Microphone(5);
        App.ParentMode();
        App.MakeBook();
        // The made book gets the first piece of music, M001, and a recorded cover, so opening it
        // plays both clips.
        App.Do("tap NewBookShelfView/ListBookShelf/0/BtnBook", "tap CreateBookView/BtnAddMusic", "tap CreateBookView/ListMusic/0",
            "tap CreateBookView/ListBookPages/0", "tap EditPhotoView/BtnNoSound", "wait 2", "tap EditPhotoView/BtnRecordingOK",
            "tap EditPhotoView/Btnok", "tap CreateBookView/BtnOK", "tap NewBookShelfView/BtnMax",
            "tap NewBookShelfView/ListBookShelf/0/BtnBook", "wait 0.5");
        Assert.Equal(Reader, App.Top);
        Assert.True(Plays("M001"));
        Assert.True(Plays("MP3"));

        App.Do("tap KidsReadingView/BtnClose");
        Assert.Equal("NewBookShelfView", App.Top);
        Assert.False(Plays("M001"));
        Assert.False(Plays("MP3"));
        // The shelf returns on slot 0, the book just read.
        Assert.Equal(0, App.Get<GList>("NewBookShelfView/ListShelfPoint").selectedIndex);
    }
}
