/*
 * Tests sharing, the unlock panel, billing and language choice by driving the app through App's
 * text commands ("tap", "send", "wait", "hold", "drag"), then checking the top view, controller
 * pages, texts and files on the test server. RunPlayer works apart from the in-process app: it
 * starts Player.dll as a child process with fresh data, feeds the same commands over standard
 * input and returns the printed "[phone]" and "[browser]" lines. OpenUnlockPanel is the setup the
 * unlock-panel tests share. SharedObject gives the server-side path of an uploaded book, so tests
 * can check whether an upload happened and when.
 */
using System;
using System.Diagnostics;
using System.IO;
using FairyGUI;
using UnityEngine;
using Xunit;

public class SharingTests : AppTest
{
    /// <summary>Runs the Player as a person does, with these commands on its input; its output.</summary>
    static string RunPlayer(params string[] commands)
    {
        // The directory is deleted first so each run starts as a first install; the path is fixed,
        // so two runs at once would clash.
        string data = Path.Combine(Path.GetTempPath(), "picture-book-tests", "player");
        if (Directory.Exists(data))
            Directory.Delete(data, true);
        // Input carries the commands and output is collected as the result; standard error is not
        // redirected.
        ProcessStartInfo start = new ProcessStartInfo("dotnet")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            WorkingDirectory = AppContext.BaseDirectory
        };
        // ArgumentList passes each element as one argument, so a data path with spaces arrives
        // intact.
        foreach (string arg in new[] { "Player.dll", "--data", data, "--server", App.Server.Url })
            start.ArgumentList.Add(arg);
        using (Process player = Process.Start(start))
        {
            // The trailing "quit" ends the Player's command loop, and closing stdin marks the end
            // of input; stdout is read to the end before WaitForExit so a full pipe cannot block
            // the child.
            player.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
            player.StandardInput.Close();
            string output = player.StandardOutput.ReadToEnd();
            player.WaitForExit();
            return output;
        }
    }

    /// <summary>A parent at the shelf's limit with the unlock panel open.</summary>
    static void OpenUnlockPanel()
    {
        // Two made books on top of the two starters reach the shelf limit, so the add button opens
        // SysAddShelfView instead of the editor.
        App.Start();
        App.ParentMode();
        App.MakeBook();
        App.MakeBook();
        App.Do("tap NewBookShelfView/BtnAddNewBook");
        Assert.Equal("SysAddShelfView", App.Top);
    }

    static string SharedObject(string bookFile)
    {
        // The object is keyed by the SHA-256 of the file's bytes, so re-sharing an unchanged book
        // maps to the same path and an unchanged write time shows no new upload happened.
        return Path.Combine(App.Server.StorageDir, "share", "sharebook", Hash.SHA256FromFile(bookFile));
    }

    [Fact]
    public void ThePhoneShowsTheShareSheetsTheRatePageAndTheBrowser()
    {
        // In order: share the app, end that share, enter kids mode, hold the character 3.2 s into
        // parent mode, share the first book, end that share, then open the rate page and the
        // more-info link.
        string output = RunPlayer("tap NewBookShelfView/BtnShare", "send GameUpdate onShareEnd", "tap NewBookShelfView/BtnStart",
            "wait 2", "hold NewBookShelfView/BtnScott 3.2", "tap NewBookShelfView/ListBookShelf/0/BtnBookShare", "wait 1",
            "send GameUpdate onShareEnd", "tap NewBookShelfView/BtnRate", "tap NewBookShelfView/BtnMoreInfo");

        // Sharing the app sends an empty title and the localized "shareurl" text as the link.
        Assert.Contains("[phone] share sheet: title \"\" url \"" + Texts.inst.GetText("shareurl") + "\"", output);
        string book = Hash.SHA256FromFile(Path.Combine(AppContext.BaseDirectory, "Resources", "InnerBook", "book", "starter-1.pup.bytes"));
        // The book link is the server's admin/share page whose key is the Base64 of the object URL
        // built from the starter book's hash, the same share/sharebook/<hash> path SharedObject
        // uses on disk.
        string key = Hash.Base64Encode(App.Server.Url + "share/sharebook/" + book);
        Assert.Contains("url \"" + App.Server.Url + "admin/share/?key=" + key + "\"", output);
        Assert.Contains("[phone] rate page for app store id " + Config.AppStroe_AppId, output);
        Assert.Contains("[browser] open " + Config.MoreGameURL, output);
    }

    [Fact]
    public void SharingTheAppGrantsTheShareAllowanceOnceAndTheUnlockPanelDropsIt()
    {
        OpenUnlockPanel();
        // While the share allowance is unused, the share button is the first way in the list.
        Assert.IsType<Package1.BtnSysShare>(Player.Find("SysAddShelfView/ListSys/0"));
        App.Do("tap SysAddShelfView/ListSys/0", "send GameUpdate onShareEnd");
        // Ending the share raises the limit once, by ShareAddBookNum over InitBookNum.
        Assert.Equal(Config.InitBookNum + Config.ShareAddBookNum, User.getUnlockBookNum());
        // The used way is removed: three items become two and the account button moves up to index
        // 0.
        Assert.Equal(2, App.Get<GList>("SysAddShelfView/ListSys").numItems);
        Assert.IsType<Package1.BtnSysAccount>(Player.Find("SysAddShelfView/ListSys/0"));
        Assert.False(App.Shows("SysAddShelfView/TxtNotice"));

        // A second app share from the shelf must not add again; with the raised limit the add
        // button now reaches the editor.
        App.Do("tap SysAddShelfView/BtnCloseMask", "tap NewBookShelfView/BtnShare", "send GameUpdate onShareEnd");
        Assert.Equal(Config.InitBookNum + Config.ShareAddBookNum, User.getUnlockBookNum());
        App.Do("tap NewBookShelfView/BtnAddNewBook");
        Assert.Equal("CreateBookView", App.Top);
    }

    [Fact]
    public void ABookIsUploadedTheFirstTimeItIsSharedOnly()
    {
        App.Start();
        App.ParentMode();
        string book = Path.Combine(App.Data, "book", "starter-1.pup");
        // Touching directly rather than through App.Do lets the test see LoadingView while the
        // upload is still running.
        GObject share = Player.Find("NewBookShelfView/ListBookShelf/0/BtnBookShare");
        Stage.inst.TouchBegin(share);
        Stage.inst.TouchEnd(share);
        Assert.Equal("LoadingView", App.Top);
        // Both conditions are awaited, since the loading view closing alone does not prove the
        // upload finished.
        App.Until(() => App.Top == "NewBookShelfView" && File.Exists(SharedObject(book)));
        Assert.Equal(File.ReadAllBytes(book), File.ReadAllBytes(SharedObject(book)));
        // The write time marks this upload; a second upload of the same book would change it.
        DateTime uploaded = File.GetLastWriteTimeUtc(SharedObject(book));
        App.Do("send GameUpdate onShareEnd");

        App.Do("tap NewBookShelfView/ListBookShelf/0/BtnBookShare");
        App.Until(() => App.Top == "NewBookShelfView");
        // The short wait gives any repeated upload time to land before the write time is compared.
        App.Do("wait 0.5", "send GameUpdate onShareEnd");
        Assert.Equal(uploaded, File.GetLastWriteTimeUtc(SharedObject(book)));

        string other = Path.Combine(App.Data, "book", "starter-2.pup");
        // Only the first share of the second book is logged; the split counts occurrences of "GET
        // /api/share", one less than the pieces, and a new book is expected to cause exactly two.
        StringWriter requests = new StringWriter();
        App.Server.Log = requests;
        try
        {
            App.Do("tap NewBookShelfView/ListBookShelf/1/BtnBookShare");
            App.Until(() => App.Top == "NewBookShelfView" && File.Exists(SharedObject(other)));
            App.Do("wait 0.5");
        }
        finally
        {
            // Restored in finally so a timed-out wait does not leave the server writing into this
            // test's log.
            App.Server.Log = TextWriter.Null;
        }
        Assert.Equal(2, requests.ToString().Split("GET /api/share").Length - 1);
    }

    [Fact]
    public void TheReaderPausesWhileABookIsSharedAndResumesWhenTheShareEnds()
    {
        App.Start();
        // BtnPageNext leaves the cover, so the reader stands on page 1 of 2 before sharing.
        App.Do("tap NewBookShelfView/BtnStart", "wait 2", "tap NewBookShelfView/ListBookShelf/0/BtnBook", "tap KidsReadingView/BtnPageNext");
        App.Do("tap KidsReadingView/BtnShareBook");
        // A selected BtnPlay is the paused state the test name refers to.
        Assert.True(App.Get<GButton>("KidsReadingView/BtnPlay").selected);
        App.Until(() => App.Top == "KidsReadingView");
        App.Do("wait 3");
        // Three seconds later the page is still 1/2, so reading did not advance during the share.
        Assert.Equal("1/2", App.Text("KidsReadingView/TxtPage"));
        App.Do("send GameUpdate onShareEnd");
        Assert.False(App.Get<GButton>("KidsReadingView/BtnPlay").selected);
        // Resuming also restarts the page audio, found as a playing source with the clip named
        // "MP3".
        Assert.Contains(Engine.FindComponents<AudioSource>(), s => s.isPlaying && s.clip.name == "MP3");
    }

    [Fact]
    public void WithTheServerStoppedOrAnsweringAnErrorSharingSaysNetworkErrorAndTheReaderResumes()
    {
        App.Start();
        App.Do("tap NewBookShelfView/BtnStart", "wait 2", "tap NewBookShelfView/ListBookShelf/0/BtnBook", "tap KidsReadingView/BtnPageNext");
        // Pointing the Player at an address with no server is the stopped-server case.
        Player.Configure(App.Data, "http://127.0.0.1:1", App.Device);
        App.Do("tap KidsReadingView/BtnShareBook");
        App.Until(() => App.Top == "ModelConfirmView");
        Assert.Equal(Texts.inst.GetText("network error"), App.Confirm());
        // The reader resumes after the failed share too, not only after onShareEnd.
        Assert.False(App.Get<GButton>("KidsReadingView/BtnPlay").selected);

        Player.Configure(App.Data, App.Server.Url, App.Device);
        // The second case keeps the real server but withholds the ShareAddr entry until the
        // confirm view appears.
        App.WithAddressMissing("ShareAddr", () => App.Top == "ModelConfirmView", "tap KidsReadingView/BtnShareBook");
        Assert.Equal(Texts.inst.GetText("network error"), App.Confirm());
        Assert.False(App.Get<GButton>("KidsReadingView/BtnPlay").selected);
    }

    [Fact]
    public void TheUnlockPanelListsTheWaysLeftAndTheBillingDeclinesToPay()
    {
        OpenUnlockPanel();
        // Three ways remain while the share is unused: share, account and pay at index 2.
        Assert.Equal(3, App.Get<GList>("SysAddShelfView/ListSys").numItems);
        Assert.IsType<Package1.BtnSysPay>(Player.Find("SysAddShelfView/ListSys/2"));
        // Billing reports only to Console, so stdout is swapped for a writer and restored in
        // finally so later tests keep the real console.
        StringWriter console = new StringWriter();
        TextWriter saved = Console.Out;
        Console.SetOut(console);
        try
        {
            App.Do("tap SysAddShelfView/ListSys/2", "wait 0.2", "tap SysAddShelfView/BtnRestore");
        }
        finally
        {
            Console.SetOut(saved);
        }
        Assert.Contains("Purchase Failed", console.ToString());
        Assert.Contains("RestorePurchases FAIL. Not supported", console.ToString());
        // A failed purchase and a failed restore leave the limit and the panel as they were.
        Assert.Equal(Config.InitBookNum, User.getUnlockBookNum());
        Assert.Equal("SysAddShelfView", App.Top);

        App.Do("tap SysAddShelfView/ListSys/1");
        Assert.Equal("AccountView", App.Top);
    }

    [Fact]
    public void APurchaseUnlocksTheLimitClosesThePanelAndSaysSoOnce()
    {
        OpenUnlockPanel();
        // The purchase result arrives as a message to the GameUpdate object, the way a store
        // callback would.
        Engine.UnitySendMessage("GameUpdate", "OnPurchaseSuccess", "");
        App.Do("wait 0.1");
        Assert.Equal(Texts.inst.GetText("unlock book limit"), App.Confirm());
        Assert.False(App.Shows("SysAddShelfView"));
        Assert.Equal(Config.UnlockedBookNum, User.getUnlockBookNum());
        // The shelf's CtrlPay moves to NoNeedToBuy once the limit is lifted.
        Assert.Equal("NoNeedToBuy", App.Page("NewBookShelfView", "CtrlPay"));

        // A repeated success must not show the confirm again: the shelf stays on top.
        Engine.UnitySendMessage("GameUpdate", "OnPurchaseSuccess", "");
        App.Do("wait 0.1");
        Assert.Equal("NewBookShelfView", App.Top);
    }

    [Fact]
    public void AChosenLanguageChangesTheTextsAndIsKeptAfterARestart()
    {
        App.Start();
        // Language list index 2 is the one whose texts the next asserts expect.
        App.Do("tap NewBookShelfView/BtnConfig", "tap NewBookShelfView/FunLanguage/ListLanguage/2");
        Assert.Equal("on", App.Page("NewBookShelfView", "CtrlConfig"));
        App.ParentMode();
        App.Do("tap NewBookShelfView/ListBookShelf/0/BtnBookDel");
        // The delete dialog is checked as a sample of on-screen text; Texts is checked directly as
        // well.
        Assert.Equal("Oui", App.Text("ModelDialogView/BtnYes"));
        Assert.Equal("Couverture", Texts.inst.GetText("cover"));

        // A restart with kept data must restore both the language code and the list's selected
        // index.
        App.Start(keepData: true);
        Assert.Equal("FR", Language.inst.GetLan());
        Assert.Equal(2, App.Get<GList>("NewBookShelfView/FunLanguage/ListLanguage").selectedIndex);
        Assert.Equal("Couverture", Texts.inst.GetText("cover"));
    }
}
